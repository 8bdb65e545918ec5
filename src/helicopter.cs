/*
 * A flying enemy waits just past the camera's right edge, moves in and hovers, then speeds left
 * across the screen and leaves. started registers it in g.enfly and runs begin, which moves
 * through four phases: a 100-frame wait off screen, a slow drift in, a hover of 100 or more
 * frames, and a leftward run that ends once it passes the left edge. Every name except "witch"
 * counts as a chopper, which gets a looping sound, a wider hover offset and a steeper tilt.
 * removed fades that sound and takes the enemy out of g.enfly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Fox;

public class helicopter : flyingenemy {
	private float forwardangle;
	private bool ischopper;
	private music sfx;

	public override void started() {
		g.enfly.Add(this);
		sortinglayer = "m2";
		nama = name.Replace("(Clone)", string.Empty);
		act = nama;
		StartCoroutine(begin());
	}
	public override void loop() {
	}

	IEnumerator begin() {
		ischopper = nama != "witch";
		forwardangle = ischopper ? 20 : 5;
		d = 100;
		while (d > 0) {
			x = g.camxmax + 3;
			// While waiting, it dies if the player state is above 3, the background index is above
			// 10, or another flyer is already registered.
			if (g.p.state > 3 || g.bgnow > 10 || g.enfly.Count > 1) {
				die();
			}
			// The countdown starts at 100, so the loop sound begins 20 frames into the wait.
			if (ischopper && d == 80) {
				sfx = fox.playloop("zhelicopter", 1, true, 0.15f);
			}
			d--;
			yield return null;
		}
		tr.DOLocalMoveY(y + 0.8f, 1.2f, false).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
		xs = 0.05f;
		while (x > g.camxmax) {
			if (g.paused == 0) {
				x += xs;
			}
			yield return null;
		}
		float offset = ischopper ? 3 : 1.5f;
		float xdiv = 20;
		bool waiting = true;
		g.nextperson = g.camxmax + 1;
		fox.trace("Helicopter set nextperson at " + g.nextperson);
		commonclass.removepeopleafter (g.camxmax);
		g.linetotal = 15;
		g.nextline = g.linetotal + 20 + fox.random(8);
		if (!ischopper) {
			fox.playsound("zwitch", 1, 0);
		}
		d = 100 + fox.random(40);
		while (waiting) {
			if (g.paused == 0) {
				d--;
				// Each frame closes a twentieth of the gap to the hover point, so the approach
				// slows as it nears: a gap of 2 gives a step of 0.1.
				x = x + ((g.camxmax + offset) - x) / xdiv;
				if (d < 30) {
					r = r + (forwardangle - r) / 20;
				}
				// The hover ends when the countdown drops below zero, or early when the player
				// state is above 3 and this is the only flyer.
				if (d < 0 || (g.p.state > 3 && g.enfly.Count == 1)) {
					waiting = false;
				}
			}
			yield return null;
		}
		xs = 0;
		if (!ischopper) {
			fox.playsound("zwitchfly", 1, 0);
		}
		while (x > g.camxmin - 6) {
			if (g.paused == 0) {
				x += xs;
				// Leftward speed grows by 0.008 per frame and is capped at -0.7; the branches
				// below add 0.01 more while the player is in state 2 and close behind.
				xs = Mathf.Max(-0.7f, xs - 0.008f);
				if (ischopper) {
					r = r + ((forwardangle + 10) - r) / 30;
					if (g.p.state == 2 && g.p.x > x - 4) {
						xs = Mathf.Max(-0.7f, xs - 0.01f);
					}
				} else {
					y = y + (Mathf.Max(g.yland + 3, g.p.y + 0.2f) - y) / 20;
					if (g.p.state == 2 && g.p.x > x - 2) {
						xs = Mathf.Max(-0.7f, xs - 0.01f);
					}
				}
			}
			yield return null;
		}
		// Only choppers count toward g.avoidcount, and achievement 7 fires once the count reaches
		// 3.
		if (ischopper) {
			g.avoidcount++;
			if (g.avoidcount >= 3) {
				commonclass.achievement(7);
			}
		}
		die();
	}
	public override void removed() {
		if(sfx != null){
			sfx.fadeoutmusic(0.2f);
		}
		g.enfly.Remove (this);
	}
}
