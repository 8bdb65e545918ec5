/*
 * Fires OnAccepted when the stored AgreementAccepted flag is positive, otherwise OnNotAccepted.
 */
using UnityEngine;
using UnityEngine.Events;

public class AgreeementAccepted : MonoBehaviour
{
	public UnityEvent OnAccepted;
	public UnityEvent OnNotAccepted;

	public void Do()
	{
		(PlayerPrefs.GetInt("AgreementAccepted") > 0 ? OnAccepted : OnNotAccepted).Invoke();
	}
}
