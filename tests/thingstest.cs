using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

public class thingstest : host {
	// invaders sweep, step down; a hit pays 20, the last the stage bonus and achievement 9; gone at bgnow 10.
	[Fact]
	public void invaderssweepandpaythestagebonus() {
		g.bgnow = 11;
		g.multiplier = 2;
		prefab("popstageclear");
		var v = new movinginvader[2];
		for (int i = 0; i < 2; i++) {
			v[i] = add<movinginvader>("invader");
			obj("headcollider", v[i].go);
			obj("act", v[i].go);
		}
		v[0].x = 1.5f;
		Engine.Frames(3);
		Assert.Equal(-0.05f, v[0].xs);
		Assert.Equal(-0.6f, v[0].y, 3);
		v[1].xs = -0.05f;
		v[1].x = g.camxmin;
		Engine.Frame();
		Assert.Equal(-0.6f, v[1].y, 3);
		v[0].hit();
		Assert.Equal(40, g.got);
		Assert.Equal(0, g.achievements[9]);
		v[1].hit();
		Assert.Equal(4080, g.got);
		Assert.Equal(1, g.achievements[9]);
		Assert.NotNull(GameObject.Find("popstageclear(Clone)"));
		Engine.Frame();
		Assert.Null(v[0].getchild("headcollider"));
		g.bgnow = 10;
		Engine.Frames(2);
		Assert.True(v[0] == null);
	}

	// a chopper holds off-screen, eases in and leaves; a second flyer goes at once; three avoided give achievement 7.
	[Fact]
	public void threechoppersavoidedgiveachievement7() {
		add<player>("p");
		helicopter w = null;
		for (int i = 0; i < 3; i++) {
			helicopter c = add<helicopter>("chopper");
			for (int f = 0; f < 400; f++) {
				g.camxmin += 0.1f;
				g.camxmax += 0.1f;
				Engine.Frame();
				if (f == 90) Assert.Equal(g.camxmax + 3, c.x, 3);
				if (i == 0 && f == 183) Assert.True(w == null && c != null);
				if (i == 0 && f == 180) {
					Assert.InRange(c.x, g.camxmax, g.camxmax + 3);
					Assert.Equal(15, g.linetotal);
					w = add<helicopter>("witch");
				}
			}
			Assert.True(c == null);
			Assert.Equal(i == 2 ? 1 : 0, g.achievements[7]);
		}
		Assert.Equal(3, g.avoidcount);
	}

	static word makeword(string w) {
		g.words4 = new List<string> { w };
		add<player>("p");
		GameObject o = obj("word");
		o.SetActive(false);
		o.AddComponent<word>().txt = o.AddComponent<TextMeshPro>();
		o.SetActive(true);
		return o.GetComponent<word>();
	}

	// a letter pays 3 once; one of the word grows, is marked; the full word flashes in slow time, scores, hits all.
	[Fact]
	public void fullwordslowstimeandhitseveryenemy() {
		word w = makeword("AB");
		enemy man = add<enemy>("man");
		g.en.Add(man);
		g.bgnow = 11;
		var l = new alphabet[2];
		for (int i = 0; i < 2; i++) {
			g.alphabets = new List<string> { i == 0 ? "A" : "B" };
			l[i] = add<alphabet>("letter");
			l[i].txt1 = l[i].txt2 = l[i].go.AddComponent<TextMeshPro>();
			Engine.Frame();
		}
		l[0].hit();
		l[0].hit();
		Engine.Frames(20);
		Assert.Equal(3, g.got);
		Assert.True(l[0].tr.localScale.x > 1);
		Assert.Equal("<#FF8080>A</color>B", w.txt.text);
		l[1].hit();
		Engine.Frames(15);
		Assert.Equal(0.2f, Time.timeScale);
		Assert.StartsWith("<#FF", w.txt.text);
		Engine.Frames(200);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("", w.txt.text);
		Assert.True(l[0] == null && man.uda);
		Assert.Equal(18, g.got);
	}

	// a row 0.64 apart with partners, then singles that sway after 20 things; a hit pays 4 once; all leave at a stop.
	[Fact]
	public void pencilsmakerowsandleavewhentherunstops() {
		add<player>("p").xs = 0.08f;
		g.bgnow = 11;
		g.linetotal = 2;
		g.thingcount = 19;
		prefab("pencil1").AddComponent<pencil1>();
		var p = new pencil2[3];
		for (int i = 0; i < 3; i++) {
			p[i] = add<pencil2>("pencil2");
			p[i].x = g.nextperson;
			Engine.Frame();
			if (i == 0) Assert.Equal(p[0].x + 0.64f, g.nextperson, 3);
		}
		Assert.InRange(g.nextperson - p[2].x, 2.5f, 6.5f);
		Assert.NotEqual(0, p[2].r);
		Assert.Equal(0, p[1].r);
		Assert.NotNull(GameObject.Find("pencil1(Clone)"));
		p[0].hit();
		p[0].hit();
		Assert.Equal(4, g.got);
		g.p.xs = 0;
		Engine.Frames(70);
		Assert.True(p[0] == null && p[2] == null);
		Assert.Null(GameObject.Find("pencil1(Clone)"));
	}

	// a big coin touched by the player pays 3 × multiplier, one touching a coin nothing; big coins go only past their off-screen margin.
	[Fact]
	public void bigcoinpaysandcoinsgooffscreen() {
		g.multiplier = 2;
		bigcoin c = add<bigcoin>("bigcoin"), c2 = add<bigcoin>("bigcoin");
		c.go.AddComponent<BoxCollider2D>();
		c2.go.AddComponent<BoxCollider2D>();
		c2.x = 0.5f;
		bigcoin far = add<bigcoin>("bigcoin");
		far.x = -3.2f;
		bigcoins s = add<bigcoins>("bigcoins"), s2 = add<bigcoins>("bigcoins");
		s.x = -11;
		s2.x = -12;
		Engine.Frame();
		Assert.Equal(0, g.got);
		add<Rigidbody2D>("p").gameObject.AddComponent<BoxCollider2D>().transform.position = new Vector3(0.5f, 0, 0);
		Engine.Frames(2);
		Assert.Equal(12, g.got);
		Assert.True(c == null && c2 == null && far != null);
		Engine.Frames(60);
		Assert.True(far == null && s != null && s2 == null);
	}

	// Rule: a repeated letter takes one catch per occurrence, other letters are refused, none while the word flashes.
	[Fact]
	public void wordtakeseachoccurrenceonce() {
		word w = makeword("ABA");
		Assert.True(w.cekgot("A"));
		Assert.True(w.cekgot("A"));
		Assert.False(w.cekgot("A"));
		Assert.False(w.cekgot("C"));
		Assert.Equal("<#FF8080>A</color>B<#FF8080>A</color>", w.txt.text);
		Assert.True(w.cekgot("B"));
		Assert.False(w.cekgot("B"));
		Engine.Frames(100);
		Assert.Equal(1, g.wordcount);
		Assert.Equal(15, g.got);
	}
}
