/*
 * A space-invader-style enemy that lives only while g.bgnow is above 10 and dies once it drops to
 * 10 or below. It moves right at 0.3 per frame. At the right edge it snaps back, reverses to -0.05
 * and steps down 0.6. At the left edge it turns right and steps down again. With a leader set, it
 * snaps to one unit beside the leader instead of the edge. A hit pays 20 coins times the
 * multiplier, removes the collider and the act object, and leaves g.en. Clearing the last enemy in
 * g.en pays 100 times that, so a multiplier of 2 gives 4000.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Fox;

public class movinginvader : enemy {
	int state;
	float xs1;
	float xs2;
	public GameObject leader;

	public override void started () {
		StartCoroutine (begin ());
	}
	IEnumerator begin () {
		initenemy ();
		xs1 = 0.3f;
		xs2 = -0.05f;
		xs = xs1;
		yield return null;
		setsize(fox.getwid(tr), fox.gethei(tr));
		while (g.bgnow > 10) {
			if (g.paused == 0) {
				crawl ();
			}
			yield return null;
		}
		die ();
	}
	void crawl() {
		x += xs;
		if (xs > 0 && x > g.camxmax) {
			x = leader == null ? g.camxmax : fox.x(leader) + 1;
			xs = xs2;
			y -= 0.6f;
		} else {
			if (xs < 0 && x < g.camxmin) {
				x = leader == null ? g.camxmin : fox.x(leader) - 1;
				xs = xs1;
				y -= 0.6f;
			}
		}
	}
	public override void hit() {
		int bonus = 20;
		commonclass.makecoins(go, bonus * g.multiplier, 0.3f);
		commonclass.popcoins(bonus * g.multiplier, x, y + hei + 0.3f);
		fox.make("fxexplosion2", x, y);
		fox.playsound ("zinvader");
		Destroy(getchild("headcollider").gameObject);
		Destroy (actgo);
		g.en.Remove (this);
		if (g.en.Count == 0) {
			g.spaceclearbonus = 100 * bonus * g.multiplier;
			fox.make ("popstageclear", 0, 0.4f);
			g.got += g.spaceclearbonus;
			commonclass.achievement (9);
		}
	}
}
