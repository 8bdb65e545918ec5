using UnityEngine;

// On the start scene's "start" object: begin() starts the run, loop() makes its people and things.
public class gamecontrol : foxmovieclip {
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
		g.bgnow = g.chosenbackground;
		g.xnow = g.p != null ? g.p.x : 0;
		g.nextperson = g.xnow + 6;
		g.nextbonus = g.xnow + g.bonusspacing;
		fox.pausegame(false);
		if (g.p != null) g.p.respawn();
	}
	// each frame of the run: the next person or thing when g.nextperson nears the screen
	public override void loop() {
		if (g.p == null || g.p.state != 1 || g.endgame > 0) return;
		string thing = g.bgnow > 10 ? g.bgthingtype[(g.bgnow - 11) % g.bgthingtype.Count] : null;
		if (thing == "movinginvader") {
			if (g.en.Count == 0) makeinvaders();
			return;
		}
		if (g.nextperson > g.camxmax + 1) return;
		float nx = g.nextperson;
		g.nextperson = Mathf.Infinity;
		if (thing == null) {
			if (g.enemycount >= g.nextmovingenemy) thing = "movinglarry";
			else if (nx > g.nextbonus) {
				thing = fox.getrandom(g.bonustype, "bonustype");
				g.nextbonus = nx + g.bonusspacing;
			} else {
				thing = fox.getrandom(g.persontype, "persontype");
				g.linetotal++;
				if (g.linetotal == g.nextline) fox.make(fox.getrandom(g.flyertype, "flyertype"), g.camxmax + 3, g.yland);
			}
		}
		fox.make(thing, nx, g.yland);
	}
	// a row of five, each following the one before it
	void makeinvaders() {
		GameObject leader = null;
		for (int i = 0; i < 5; i++) {
			GameObject o = fox.make("movinginvader", g.camxmin + i, g.yland + 3);
			if (o == null) return;
			o.GetComponent<movinginvader>().leader = leader;
			leader = o;
		}
	}
}
