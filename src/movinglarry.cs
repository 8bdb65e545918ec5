/*
 * A scooter rider that chases the player through a state machine run by cekstate. It starts at
 * camxmax + 3 and drifts right at 0.03 in state 0 until the player passes it by 1 unit. It then
 * alternates between state 1, which speeds up 20% a frame to maxspeed until it is offset ahead of
 * the player or past xmax, and state 2, which slows by 10% a frame. Speed stays positive
 * throughout, so state 2 only falls back relative to the player. A hit sends it to state 4, dizzy
 * for d frames, and state 3 runs away. It gives up at once if bonus4fly or bonus3 exist or the
 * player is in state 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RSG;
using DG.Tweening;
using Fox;

public class movinglarry : enemy {
	int state;
	float offset;
	float maxspeed;
	float range;

	public override void started () {
		StartCoroutine (begin ());
	}
	IEnumerator begin () {
		if (GameObject.Find ("bonus4fly(Clone)") != null || GameObject.Find ("bonus3(Clone)") != null || g.p.state == 4) {
			commonclass.setnextperson (x + 1);
			die ();
		} else {
			initenemy ();
			state = 0;
			g.nextperson = Mathf.Infinity;
			// The sentinel 8888888 means no limit yet; the first hit replaces it with x + range,
			// 45 units on.
			xmax = 8888888f;
			yield return null;
			x = g.camxmax + 3;
			xs = 0.03f;
			range = 45;
			flipX = -1;
			yield return null;
			wid = fox.getwid (tr);
			hei = fox.gethei (tr);
			while (true) {
				if (g.paused == 0) {
					cekstate ();
				}
				yield return null;
			}
		}
	}
	void cekstate () {
		if (state == 0) {
			wait ();
		} else {
			if (state == 1) {
				forward ();
				cekplayerdie ();
			} else {
				if (state == 2) {
					backward ();
					cekplayerdie ();
				} else {
					if (state == 3) {
						runaway ();
					} else {
						if (state == 4) {
							dizzy ();
						}
					}
				}
			}
		}
	}
	void lunge() {
		fox.playsound ("zscooter");
		// During the endgame the offset of 999 means it never brakes on passing the player.
		offset = g.endgame > 0 ? 999 : 3 + fox.randomf (1.5f);
		maxspeed = 0.15f + fox.randomf (0.05f);
		state = 1;
	}
	void brake() {
		// Once past xmax, the offset of -99999 stops state 2 from ever lunging again.
		offset = x > xmax ? -99999 : -2 + fox.randomf (1.5f);
		state = 2;
	}
	void wait() {
		x += xs;
		if (x < g.p.x + 1) {
			lunge ();
		}
	}
	void forward() {
		x += g.timeska * xs;
		if (xs < maxspeed) {
			xs *= 1.2f;
		}
		if (x > g.p.x + offset || x > xmax) {
			brake ();
		}
	}
	void backward() {
		x += g.timeska * xs;
		if (xs > 0.01f) {
			xs *= 0.9f;
		}
		if (x < g.p.x + offset && x < xmax) {
			lunge ();
		}
	}
	void runaway() {
		x += g.timeska * xs;
		if (xs < 0.15f) {
			xs = Mathf.Max(0.04f, xs * 1.02f);
		}
	}
	void cekplayerdie () {
		if (g.endgame > 0 || g.p.state == 80 || g.nextperson - x < 8) {
			// State 9 matches no branch in cekstate, so a rider beyond xmax stops updating.
			state = x < xmax ? 3 : 9;
		} else {
			if (g.uphigh && g.p.y > 10) {
				die ();
			}
		}
	}
	void dizzy () {
		d--;
		if (d == 0) {
			lunge ();
		}
		// Dies once the player is more than 10 units ahead.
		if(g.p.x - x > 10) {
			die ();
		}
	}
	public override void hit() {
		actgo.transform.DORotateQuaternion (fox.quaternion (40), 0.2f);
		actgo.transform.DORotateQuaternion (fox.quaternion (0), 0.5f).SetDelay (0.2f).SetEase (Ease.OutBounce);
		if (xmax == 8888888f) {
			xmax = x + range;
		}
		// With under 15 units of range left, it schedules the next enemy and bonus, pins xmax to
		// the next person, and takes d = 99999 so the daze lasts for good.
		if (xmax - x < 15) {
			g.nextmovingenemy = g.enemycount + g.movingenemyspacing + fox.random (10);
			g.nextbonus = Mathf.Max (g.nextbonus, g.xnow + 15);
			commonclass.setnextperson (g.camxmax + 0.5f);
			xmax = g.nextperson;
		}
		int bonus = 50;
		commonclass.makecoins(go, bonus * g.multiplier, 0.3f);
		// Otherwise the daze lasts 1 plus fox.random(20) frames before it lunges again.
		d = xmax == g.nextperson ? 99999 : 1 + fox.random (20);
		state = 4;
	}
}
