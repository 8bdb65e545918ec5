/*
 * A detail popup for the item in g.selecteditem. It disables the other buttons through
 * fox.disableallbuttons(1) and fills in the picture "item" plus the index, the localized name and
 * description, and the price. Owned items hide the yes and no buttons and keep back, while unowned
 * items hide back. OnDestroy resets the selection to -1.
 */
using UnityEngine;
using TMPro;
using I2.Loc;
using Fox;

public class itemscreen : foxmovieclip {
	int idx;
	int multiplier;

	public TMPro.TextMeshPro name;
	public TMPro.TextMeshPro description;
	public TMPro.TextMeshPro price;
	public GameObject pic;
	public GameObject ribbon;
	public GameObject buttonyes;
	public GameObject buttonno;
	public GameObject buttonback; 

	public override void started () {
		idx = g.selecteditem;
		fox.disableallbuttons (1);
		sprite = pic.GetComponent<tk2dSprite> ();
		fox.setpic (sprite, "item" + idx);
		name.text = LocalizationManager.GetTermTranslation (g.itemname [idx]);
		description.text = LocalizationManager.GetTermTranslation (g.itemdescription [idx]);
		price.text = g.itemprice [idx].ToString();
		if (g.itempaid [idx] == 1) {
			buttonyes.SetActive (false);
			buttonno.SetActive (false);
		} else {
			buttonback.SetActive (false);
		}
	}
	protected void OnDestroy() {
		g.selecteditem = -1;
	}
}
