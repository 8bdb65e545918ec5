using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class runtest : host {
	public runtest() {
		tk2dSpriteAnimation l = ((GameObject)Resources.Load("animations/anim1")).GetComponent<tk2dSpriteAnimation>();
		foreach (tk2dSpriteAnimationClip c in l.clips) g.foxclips[c.name] = l;
	}

	static movingenemy man(string n, float x = 0, float w = 1) {
		movingenemy e = add<movingenemy>(n);
		e.x = x;
		tk2dSprite s = e.gameObject.AddComponent<tk2dSprite>();
		s.SetSprite(boot.atlas("a", "p"), "p");
		s.scale = new Vector3(w, 1, 1);
		Engine.Frames(2);
		return e;
	}

	// speed, spacing and facing by name, bonuses beamed; hits: bonus1 lands, bonus5 turns into the dinosaur run, bonus8 calls the bus, bonus9 pays; a lost bonus pulls the next one closer; en29 stays away while bonus3 flies.
	[Fact]
	public void groundpeopleandbonuses() {
		g.paused = 1;
		prefab("beam");
		prefab("bonus5run");
		prefab("bus");
		movingenemy a = man("en11"), b1 = man("bonus1"), b5 = man("bonus5"), b8 = man("bonus8"), b9 = man("bonus9");
		Assert.Equal(-0.05f, a.xs);
		Assert.Equal(-1, a.flipX);
		Assert.Equal(-1, b1.flipX);
		Assert.Equal(0, b9.xs);
		Assert.NotNull(b9.transform.Find("beam(Clone)"));
		Assert.Null(a.transform.Find("beam(Clone)"));
		b1.y = 1;
		foreach (movingenemy e in new[] { a, b1, b5, b8, b9 }) e.hit();
		Assert.Equal(g.yland, b1.y);
		Assert.Equal(12, g.got);
		Assert.Equal(g.camxmin - 2, GameObject.Find("bus(Clone)").transform.position.x);
		Engine.Frames(g.tinaroarframes - 2);
		Assert.Null(GameObject.Find("bonus5run(Clone)"));
		Engine.Frames(2);
		Assert.NotNull(GameObject.Find("bonus5run(Clone)"));
		Assert.False(b5);
		Assert.Equal(0.4f * g.bonusspacing, g.nextbonus);
		obj("bonus3(Clone)");
		Assert.False(man("en29"));
		Assert.Equal(g.camxmax + 1, g.nextperson);
	}

	// the dinosaur shakes the camera on its stomps, knocks a person it touches, ends early with nobody ahead; riders play the player's rider act.
	[Fact]
	public void dinosaurrun() {
		Transform cam = add<followplayer>("cam").transform;
		movingenemy e = man("en1");
		e.y = g.yland;
		GameObject car = obj("car", e.gameObject);
		car.transform.localPosition = Vector3.zero;
		car.AddComponent<BoxCollider2D>();
		bonus5run t = add<bonus5run>("bonus5run");
		t.gameObject.AddComponent<BoxCollider2D>();
		t.gameObject.AddComponent<Rigidbody2D>();
		g.playername = "bob";
		foxmovieclip[] r = { add<bonus5rider1>("r"), add<bonus5rider2>("r"), add<bonus5rider3>("r") };
		Engine.Frames(32);
		Assert.Equal(0, cam.position.y);
		Engine.Frames(2);
		Assert.NotEqual(0, cam.position.y);
		Engine.Frames(60);
		Assert.True(e.uda);
		Assert.Equal(2, g.got);
		Assert.Equal("bobrider3", r[2].act);
		Engine.Frames(306);
		Assert.Same(t, g.tina);
		Engine.Frames(10);
		Assert.Null(g.tina);
	}

	// the bus drives, gets the player's roof animation after 35 frames and leaves after 135.
	[Fact]
	public void schoolbus() {
		g.foxclips["alanroof"] = g.foxclips["bonus3"];
		bus b = add<bus>("bus");
		Engine.Frames(34);
		Assert.Null(b.transform.Find("alanroof"));
		Engine.Frame();
		Assert.Equal(new Vector3(-2.4f, 2.44f, 0), b.transform.Find("alanroof").localPosition);
		Assert.Equal(14, b.x, 3);
		Engine.Frames(100);
		Assert.True(b);
		Engine.Frame();
		Assert.False(b);
	}

	// the helper follows the player, marks the bonus 2-5 ahead with the red box and a laser, outstays its time until the player jumps, then leaves; alanflyaway drifts off and dies 10 behind.
	[Fact]
	public void flyinghelper() {
		player p = add<player>("player");
		p.state = 1;
		g.boberttime = 20;
		for (int i = 0; i < 3; i++) {
			enemy e = add<enemy>(new[] { "en1", "bonus7", "bonus6" }[i]);
			e.initenemy();
			e.x = 3.5f + i;
			e.setsize(1, 1);
		}
		alanflyaway a = add<alanflyaway>("a");
		bonus4fly f = add<bonus4fly>("bonus4fly");
		f.laser = obj("laser", f.gameObject);
		f.lasersprite = f.laser.AddComponent<tk2dSprite>();
		f.redbox = obj("redbox", f.gameObject);
		f.redboxsprite = f.redbox.AddComponent<tk2dSlicedSprite>();
		f.redboxcoll = f.redbox.AddComponent<BoxCollider2D>();
		f.redboxcorner1 = f.redboxcorner2 = f.redboxcorner3 = f.redboxcorner4 = obj("c", f.gameObject);
		Engine.Frames(15);
		Assert.Same(g.en[1], g.targeted);
		Assert.Equal(4.5f, f.redbox.transform.position.x);
		Assert.Equal(110, f.redboxsprite.dimensions.x);
		Assert.True(f.laser.activeSelf);
		Assert.InRange(f.lasersprite.scale.x, 10, 40);
		p.x = 1;
		Engine.Frames(40);
		Assert.InRange(f.x, 3.5f, 5.5f);
		Assert.Same(g.en[1], g.targeted);
		p.jump();
		Engine.Frame();
		Assert.Null(g.targeted);
		Assert.False(f.redbox.activeSelf);
		Engine.Frames(30);
		Assert.False(f);
		Assert.True(a.x > 1 && a.y > 1 && a.r == 20);
		p.x = 12;
		Engine.Frame();
		Assert.False(a);
	}

	// the scooter stays away while the helper flies; else it waits, lunges when the player is near, brakes ahead of him, turns dizzy when the running player touches it (50 coins, once a touch).
	[Fact]
	public void scooterchaser() {
		player p = add<player>("player");
		GameObject fly = obj("bonus4fly(Clone)");
		movinglarry m = add<movinglarry>("larry");
		Engine.Frames(2);
		Assert.False(m);
		fly.SetActive(false);
		m = add<movinglarry>("larry");
		obj("act", m.gameObject);
		Engine.Frames(5);
		Assert.Equal(0.03f, m.xs);
		p.x = m.x - 0.5f;
		Engine.Frames(10);
		Assert.True(m.xs > 0.15f);
		Engine.Frames(60);
		Assert.True(m.xs < 0.02f && m.x > p.x + 3);
		p.state = 1;
		p.x = m.x;
		Engine.Frames(12);
		Assert.Equal(50, g.got);
		Assert.Equal(40, m.actgo.transform.eulerAngles.z, 0);
	}

	// Rule: a new person sits edge to edge after the furthest person placed, or at its own x when none.
	[Fact]
	public void personsitsafterthefurthest() {
		g.paused = 1;
		movingenemy a = man("en1", 5);
		Assert.Equal(5, a.xmin);
		Assert.Equal(17, man("en2", 0, 2).xmin);
		a.x = 40;
		Assert.Equal(41, man("en3").xmin);
	}

	// Rule: each key draws the whole list before any repeat.
	[Fact]
	public void randomdecksperkey() {
		List<int> l = new List<int> { 0, 1, 2, 3 }, a = new List<int>(), b = new List<int>();
		for (int i = 0; i < 8; i++) {
			a.Add(fox.getrandom(l, "a"));
			if (i % 2 == 0) b.Add(fox.getrandom(l, "b"));
		}
		Assert.Equal(l, a.Take(4).OrderBy(v => v));
		Assert.Equal(l, a.Skip(4).OrderBy(v => v));
		Assert.Equal(l, b.OrderBy(v => v));
	}
}
