/*
 * A ground enemy or bonus character placed right after the last person in line. begin works out
 * xmin and xmax from that person, then sets the start position, speed, facing and the next
 * person's spawn point by name. After that it runs move and cekout on each unpaused frame. hit
 * adds name-specific effects before the base hit, and removed pulls the next bonus closer for
 * bonus names and takes the enemy out of g.en.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RSG;
using Fox;

public class movingenemy : enemy {
	int state;

	public override void started () {
		StartCoroutine (begin ());
	}
	IEnumerator begin () {
		initenemy ();
		state = 0;
		// Spawning of the next person is held off until the size is known and setnextperson is
		// called below.
		g.nextperson = Mathf.Infinity;
		yield return null;
		wid = fox.getwid (tr);
		hei = fox.gethei (tr);
		enemy last = commonclass.lastperson ();
		// Sits flush against the last person: with that person at x 10 and width 2 and this one of
		// width 1, xmin is 11.5.
		xmin = last != null ? last.x + last.wid / 2 + wid / 2 : x;
		// The range runs at least 8 units past xmin, or out to g.landingspot if that is further.
		xmax = Mathf.Max(xmin + 8, g.landingspot);
		xs = -0.025f;
		// These bonuses start 3 to 4 units past xmin, face the other way and are highlighted; they
		// keep the default slow leftward drift.
		if (nama == "bonus1" || nama == "bonus2" || nama == "bonus3" || nama == "bonus4" || nama == "bonus8") {
			xmax = xmin + 3 + fox.randomf (1);
			x = xmax;
			commonclass.setnextperson (x + 3);
			flipX = -flipX;
			if (nama == "bonus3") {
				// bonus3 pushes the next moving enemy at least 5 enemies later.
				g.nextmovingenemy = Mathf.Max (g.nextmovingenemy, g.enemycount + 5);
			}
			commonclass.highlight (this);
		} else {
			if (nama == "bonus5" || nama == "bonus6" || nama == "bonus7" || nama == "bonus9") {
				// These bonuses stand still, 2.5 to 3.5 units past xmin.
				xs = 0;
				x = xmin + 2.5f + fox.randomf (1);
				commonclass.setnextperson (x + 4.5f + fox.randomf (1));
				commonclass.highlight (this);
				if (nama == "bonus9") {
					x -= 1.5f;
					fox.make ("en9", x + 1.6f, g.yland);
				}
				if (nama == "bonus5") {
					x -= 1.5f;
				}
			} else {
				// Ordinary enemies enter from 2 units past xmax and walk left; en11 and en31 walk
				// at -0.05 and put the next person 1 unit behind, other names walk at -0.035 with
				// a 3-unit gap, and en58 enters from 7 past at -0.08.
				x = xmax + 2;
				if (nama == "en58") {
					xs = -0.08f;
					x = xmax + 7;
					commonclass.setnextperson (x + 0.5f);
				} else {
					xs = nama == "en11" || nama == "en31" ? -0.05f : -0.035f;
					if (xs == -0.035f) {
						commonclass.setnextperson (x + 3);
					}
					if (xs == -0.05f) {
						commonclass.setnextperson (x + 1);
					}
				}
				if (nama == "bonus8" || nama == "en11" || nama == "en31" || nama == "en35" || nama == "en58" || nama == "en59") {
					flipX = -flipX;
				}
				// en29 removes itself while a bonus3 is on screen, handing its slot to a point
				// just past the camera.
				if (nama == "en29" && GameObject.Find ("bonus3(Clone)") != null) {
					commonclass.setnextperson (g.camxmax + 1);
					die ();
				}
			}
		}
		// Offsets by half the width.
		x = x + hwid;
		while (true) {
			if (g.paused == 0) {
				move ();
				cekout ();
			}
			yield return null;
		}
	}
	public override void hit() {
		if (nama == "bonus1") {
			ys = grav = 0;
			y = g.yland;
		}
		if (nama == "bonus5") {
			StartCoroutine (tina ());
		}
		if (nama == "bonus8") {
			StartCoroutine (schoolbus ());
		}
		if (nama == "bonus9") {
			int bonus = 10;
			commonclass.makecoins(go, bonus * g.multiplier, 0.3f);
			commonclass.popcoins(bonus * g.multiplier, x, y + hei + 0.3f);
			fox.playsound ("zbonuscoins");
		}
		if (nama == "bonus3" || nama == "bonus4") {
			Destroy(go);
		}
		base.hit ();
	}
	IEnumerator tina() {
		// Waits g.tinaroarframes - 1 frames, then replaces itself with a bonus5run.
		d = g.tinaroarframes - 1;
		while (d > 0) {
			d--;
			yield return null;
		}
		fox.make ("bonus5run", x, y);
		yield return null;
		Destroy (go);
	}
	IEnumerator schoolbus() {
		fox.make ("bus", g.camxmin - 2, g.yland);
		// Keeps the coroutine running without doing anything until the object is destroyed.
		while (true) {
			yield return null;
		}
	}
	public override void removed() {
		if (nama.Contains ("bonus")) {
			// Brings the next bonus to no later than 0.4 bonus spacings past the current position.
			g.nextbonus = Mathf.Min (g.xnow + 0.4f * g.bonusspacing, g.nextbonus);
		}
		g.en.Remove (this);
	}
}
