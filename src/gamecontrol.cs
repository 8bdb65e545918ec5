using UnityEngine;

// On the start scene's "start" object: begin() starts the run.
public class gamecontrol : foxmovieclip {
	public gamecontrol() {
	}
	// the scene's part that moves with the camera
	public override void awaken() {
		GameObject s = GameObject.Find("stats");
		g.stats = s != null ? s.transform : null;
	}
	public void begin() {
		g.got = g.jumpcount = g.endgame = 0;
		g.enemycount = g.thingcount = g.wordcount = g.avoidcount = 0;
		g.linetotal = 0;
		g.nextline = 5;
		g.nextmovingenemy = 10;
		g.timeska = 1;
		g.targeted = null;
		g.tina = null;
		g.en.Clear();
		g.enfly.Clear();
		g.xnow = g.p != null ? g.p.x : 0;
		g.nextperson = g.xnow + 6;
		g.nextbonus = g.xnow + g.bonusspacing;
		fox.pausegame(false);
		if (g.p != null) g.p.respawn();
	}
}
