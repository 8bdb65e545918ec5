/*
 * Gates a Continue button on an agreement toggle stored in PlayerPrefs, and skips straight through
 * by invoking Continue's click when already accepted.
 */
using UnityEngine;
using UnityEngine.UI;

public class GDPR : MonoBehaviour
{
	public Toggle Accepted;
	public Button Continue;

	private void Awake()
	{
		var accepted = PlayerPrefs.GetInt("AgreementAccepted") > 0;
		if(accepted)
		{
			Continue.onClick.Invoke();
		}
		else
		{
			// Otherwise each toggle change saves the choice and enables or disables Continue.
			Accepted.onValueChanged.AddListener(OnAccepted);
			Accepted.isOn = accepted;
			Continue.interactable = accepted;
		}
	}

	public void OnAccepted(bool accepted)
	{
		PlayerPrefs.SetInt("AgreementAccepted", accepted ? 1 : 0);
		Continue.interactable = accepted;
	}
}
