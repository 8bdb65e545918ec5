/*
 * Mirrors a Text component's horizontal alignment to follow the active language's reading
 * direction, once on Awake, while keeping its vertical position (lower, middle or upper)
 * unchanged.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
[RequireComponent(typeof(Localize))]
public class AlignText : MonoBehaviour
{
	private void Awake()
	{
		// Centered alignments match no case and are left alone; for example, UpperLeft under a
		// right-to-left language becomes UpperRight.
		switch(GetComponent<Text>().alignment)
		{
			case TextAnchor.LowerLeft:
			case TextAnchor.LowerRight:
				GetComponent<Text>().alignment = LocalizationManager.IsRight2Left ? TextAnchor.LowerRight : TextAnchor.LowerLeft;
				break;
			case TextAnchor.MiddleLeft:
			case TextAnchor.MiddleRight:
				GetComponent<Text>().alignment = LocalizationManager.IsRight2Left ? TextAnchor.MiddleRight : TextAnchor.MiddleLeft;
				break;
			case TextAnchor.UpperLeft:
			case TextAnchor.UpperRight:
				GetComponent<Text>().alignment = LocalizationManager.IsRight2Left ? TextAnchor.UpperRight : TextAnchor.UpperLeft;
				break;
		}
	}
}
