/*
 * Street houses lay themselves out in a chain. On its first enable, a house takes the next of the
 * first seven g.housetype pictures, or a random one after that. Once its position comes within 3
 * units of the right camera edge, it spawns the next house 1 to 2 units past its width. The uda
 * flag stops a re-enabled house from spawning again. After that, every half second it checks
 * whether it has scrolled past the left edge and dies if so.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Fox;

public class house : foxmovieclip {
	tk2dSprite solid;
	tk2dSprite transparent;
	bool uda;

	void OnEnable() {
		StartCoroutine (cekout ());
	}
	IEnumerator cekout(){
		if (!uda) {
			if (g.housecount < 7) {
				fox.setpicmulti(tr, g.housetype [g.housecount]);
			} else {
				fox.setpicmulti(tr, fox.getrandom (g.housetype, "housetype"));
			}
			g.housecount++;
			yield return null;
			wid = fox.getwid (tr);
			while (true) {
				if (wx < g.camxmax + 3) {
					fox.make("house", x + wid + 1 + fox.randomf(1), y, tr.parent, "all", 0);
					uda = true;
					break;
				}
				yield return null;
			}
		}
		while (true) {
			yield return new WaitForSeconds(0.5f);
			if (wx + wid + 1 < g.camxmin) {
				die ();
			}
		}
	}
}
