/*
 * A shop tile for one item, indexed by the digits in its object name. On enable it sets its
 * picture and position from the g.item arrays and reads whether the item is paid. It then runs a
 * per-frame coroutine that keeps the price button colour, the selection scale, the alert icon, the
 * purchase effect and the equip button in step with global shop state. updatebutton is the single
 * place that decides which button shows, and clicks on either button go to UIshop.itemclick with
 * the index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RSG;
using System.Text.RegularExpressions;
using Fox;

public class itembox : foxmovieclip {
	int idx;
	int chnow;
	int bgnow;
	tk2dSprite pic;
	TMPro.TextMeshPro txt;
	bool paid;
	bool uda;
	bool greyed;
	GameObject buttonprice;
	GameObject buttonequipt;
	GameObject exclamation;

	UIshop UI;

	public override void awaken() {
		pic = tr.Find ("pic").GetComponent<tk2dSprite> ();
		txt = tr.Find ("buttonprice/text").GetComponent<TMPro.TextMeshPro> ();
		buttonprice = tr.Find ("buttonprice").gameObject;
		buttonequipt = tr.Find ("buttonequipt").gameObject;
		exclamation = tr.Find ("exclamation").gameObject;
		UI = GameObject.Find ("UIshop").GetComponent<UIshop> ();
		buttonprice.GetComponent<tk2dUIItem> ().OnClick += clicked;
		buttonequipt.GetComponent<tk2dUIItem> ().OnClick += clicked;
	}
	protected void OnEnable() {
		// Strips every character except digits, spaces and underscores, so "item12" gives 12.
		idx = int.Parse(Regex.Replace(tr.name, "[^0-9 _]", string.Empty));
		// Tiles whose index falls outside g.itempaid hide themselves and start no coroutine.
		if (idx < g.itempaid.Length) {
			fox.setpic(pic, g.itempic[idx]);
			pic.transform.localPosition = g.itempos[idx];
			uda = false;
			paid = g.itempaid [idx] == 1;
			updatebutton ();
			StartCoroutine (begin ());
		} else {
			go.SetActive (false);
		}
	}
	IEnumerator begin() {
		while (true) {
			yield return null;
			cekcanbuy ();
			cekcentered ();
			cekexclamation ();
			cekpaidstatus ();
			cekequiptstatus ();
		}
	}
	void cekexclamation () {
		// The alert shows only for unpaid items the player can currently afford.
		if (!paid && g.coins >= g.itemprice [idx]) {
			exclamation.SetActive (true);
		} else {
			exclamation.SetActive (false);
		}
	}
	void cekcanbuy() {
		if (g.coins >= g.itemprice [idx]) {
			// The greyed flag makes the sprite swap only when affordability changes, not every
			// frame.
			if (greyed) {
				fox.setpic (buttonprice.GetComponent<tk2dSlicedSprite> (), "buttongreen");
				greyed = false;
			}
		} else {
			if (!greyed) {
				fox.setpic (buttonprice.GetComponent<tk2dSlicedSprite> (), "buttongrey");
				greyed = true;
			}
		}
	}
	void cekequiptstatus () {
		// Only categories above 1 have an equip state: category 2 tracks g.chosencharacter and
		// category 3 tracks g.chosenbackground, as updatebutton shows.
		if (g.shopcategory > 1) {
			if (chnow != g.chosencharacter) {
				chnow = g.chosencharacter;
				updatebutton ();
			}
			if (bgnow != g.chosenbackground) {
				bgnow = g.chosenbackground;
				updatebutton ();
			}
		}
	}
	void cekpaidstatus () {
		// Picks up a purchase made elsewhere, where g.itempaid flips to 1, and plays the jiggle
		// and glow just once.
		if (!paid && g.itempaid [idx] == 1) {
			paid = true;
			fox.jiggle (tr, 1.25f, 1, 0.8f, 1);
			fox.make ("fxglow", 0, 0, tr, "all", 0);
			updatebutton ();
		}
	}
	void cekcentered () {
		if (g.selecteditem == idx) {
			if (!uda) {
				fox.setscale (tr, 1.1f, 1.1f);
				updatebutton ();
				uda = true;
				// g.menuscrollingcount grows each time item 3 becomes the selected tile.
				if (idx == 3) {
					g.menuscrollingcount++;
				}
			}
		} else {
			if (uda) {
				fox.setscale (tr, 0.85f, 0.85f);
				updatebutton ();
				uda = false;
			}
		}
	}
	void updatebutton () {
		if (paid) {
			if (g.shopcategory > 1) {
				// A paid item that isn't currently chosen shows "button_equipt2", and the chosen
				// one shows "button_equipt"; paid items in categories 0 and 1 show no button.
				if ((g.shopcategory == 2 && g.chosencharacter != idx) || (g.shopcategory == 3 && g.chosenbackground != idx)) {
					buttonprice.SetActive (false);
					buttonequipt.SetActive (true);
					fox.setpic (buttonequipt.GetComponent<tk2dSprite> (), "button_equipt2");
				} else {
					buttonprice.SetActive (false);
					buttonequipt.SetActive (true);
					fox.setpic (buttonequipt.GetComponent<tk2dSprite> (), "button_equipt");
				}
			} else {
				buttonprice.SetActive (false);
				buttonequipt.SetActive (false);
			}
		} else {
			// The price is prefixed with sprite 3 from the TextMeshPro sprite asset.
			txt.text = "<sprite=3>" + g.itemprice [idx];
			buttonprice.SetActive (true);
			buttonequipt.SetActive (false);
		}
	}
	void clicked() {
		UI.itemclick (idx);
	}
}
