/*
 * The runner moves right by xs each running frame, scaled by g.timeska. It copies its x to g.xnow,
 * jumps on a mouse press once g.nopress is zero, and falls under gravity back to g.yland. Each
 * frame cekhit tests it against g.en and g.enfly. respawn, which gamecontrol.begin calls, sets
 * state 1. gameover sets state 99, ends the run and adds g.got to g.coins.
 */
using System.Collections.Generic;
using UnityEngine;

// The runner: runs right, jumps on a press, hits what it touches.
public class player : foxmovieclip {
	// 0 waiting, 1 running, 80 dying, 99 game over
	public int state;
	public float xs, ys;
	public float speed = 0.08f, jumpspeed = 0.22f, grav = 0.011f;
	public float rayradius = 0.5f;
	public bool trampolining;
	bool onground = true;
	// what it overlaps now: hit once a touch
	List<enemy> touching = new List<enemy>();

	public override void awaken() {
		g.p = this;
	}
	public override void loop() {
		if (state != 1) return;
		x += xs * g.timeska;
		g.xnow = x;
		if (g.nopress > 0) g.nopress--;
		else if (Input.GetMouseButtonDown(0)) jump();
		if (!onground) {
			y += ys * g.timeska;
			ys -= grav * g.timeska;
			if (y <= g.yland) {
				y = g.yland;
				ys = 0;
				onground = true;
				trampolining = false;
			}
		}
		cekhit();
	}
	public void jump() {
		if (state != 1 || !onground) return;
		onground = false;
		ys = jumpspeed;
		g.jumpcount++;
		g.landingspot = x + xs * 2 * ys / grav;
	}
	void cekhit() {
		touching.RemoveAll(e => e == null);
		for (int i = g.en.Count - 1; i >= 0; i--) {
			// The loop walks backward and rechecks the index, so it stays valid if a hit shortens
			// g.en.
			if (i >= g.en.Count) continue;
			enemy e = g.en[i];
			if (e == null || e.uda) continue;
			if (!over(e)) touching.Remove(e);
			else if (!touching.Contains(e)) {
				touching.Add(e);
				e.hit();
			}
		}
		// a flyer kills the runner; the respawn offer comes
		foreach (flyingenemy f in g.enfly) {
			if (f == null || !over(f)) continue;
			state = 80;
			xs = ys = 0;
			fox.make("adreward");
			break;
		}
	}
	bool over(enemy e) {
		// A box test: the centres must lie within half the enemy's width plus rayradius, and the
		// runner's span from y to y + 2*rayradius must overlap the enemy's span from e.y to e.y +
		// max(hei, 0.5).
		return Mathf.Abs(e.x - x) < e.wid / 2 + rayradius && y < e.y + Mathf.Max(e.hei, 0.5f) && y + 2 * rayradius > e.y;
	}
	public void gameover() {
		if (state == 99) return;
		state = 99;
		xs = ys = 0;
		g.endgame = 1;
		g.coins += g.got;
		commonclass.savehighscore();
		if (Resources.Load(g.resourcesdir + "prefabs/popgameover") != null) fox.make("popgameover");
	}
	public void respawn() {
		state = 1;
		xs = speed;
		ys = 0;
		y = g.yland;
		onground = true;
		trampolining = false;
		g.endgame = 0;
	}
}
