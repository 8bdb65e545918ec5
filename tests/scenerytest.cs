/*
 * Tests scenery and effect behaviours by building prefabs and objects with the inherited helpers,
 * spawning through fox.make or add, stepping the engine a set number of frames and then checking
 * what is left in the scene. State shared with the game code lives in g, such as the camera
 * bounds, so each test sets those values before stepping frames that depend on them.
 */
using System.Linq;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using Xunit;

public class scenerytest : host {
	// a strip makes its right neighbour once, with the next picture; shows or drops its item (the desert's sign); dies off-screen.
	[Fact]
	public void stripschaincycleanddieoffscreen() {
		pics("street1", "street2", "desertland2a", "desertland2b", "cactus1", "cactus2", "speedsign");
		prefab("street").AddComponent<tk2dSprite>().gameObject.AddComponent<bgslicestreet>();
		GameObject d = prefab("desertland2");
		d.AddComponent<tk2dSprite>().gameObject.AddComponent<bgslicedesertland2>();
		obj("item", d).AddComponent<tk2dSprite>();
		GameObject first = fox.make("street", 0, 0);
		fox.make("desertland2", 0, 2);
		Engine.Frames(5);
		// Re-enabling the first strip must not chain a second neighbour; the three strips asserted
		// below show that it does not.
		first.SetActive(false);
		first.SetActive(true);
		Engine.Frames(5);
		bgslice[] s = Object.FindObjectsOfType<bgslicestreet>().OrderBy(b => b.x).ToArray();
		// Neighbours sit 0.99 apart, so three strips land at 0, 0.99 and 1.98, and their pictures
		// alternate street1, street2, street1.
		Assert.Equal(new[] { 0, 0.99f, 1.98f }, s.Select(b => b.x));
		Assert.Equal(new[] { "street1", "street2", "street1" }, s.Select(b => b.sprite.spritename));
		foreach (bgslice b in Object.FindObjectsOfType<bgslicedesertland2>()) {
			Transform i = b.tr.Find("item");
			// The item may have been dropped, so a missing child passes, but a shown item must
			// carry a cactus picture.
			Assert.True(i == null || i.GetComponent<tk2dSprite>().spritename.StartsWith("cactus"));
		}
		// Raising the left camera edge to 4 pushes the earlier strips off-screen, and after 40
		// frames only one street strip survives.
		g.camxmin = 4;
		Engine.Frames(40);
		Assert.Single(Object.FindObjectsOfType<bgslicestreet>());
		GameObject l = prefab("desertland1");
		l.AddComponent<tk2dSprite>().gameObject.AddComponent<bgslicedesertland1>();
		obj("item", l).AddComponent<tk2dSprite>();
		// The index is set to 2 again before each of the sixty makes, and the speed sign must then
		// appear among all sprites.
		for (int i = 0; i < 60; i++) {
			g.bgslicedesertland1index = 2;
			fox.make("desertland1", 9, 0);
			Engine.Frame();
		}
		Assert.Contains(Object.FindObjectsOfType<tk2dSprite>(), t => t.spritename == "speedsign");
	}

	// houses chain, the first seven pictures in order with a Play between, none more when re-enabled; a planet makes the next and goes.
	[Fact]
	public void housesandplanetschain() {
		pics(g.housetype.Concat(g.planettype).ToArray());
		prefab("house").AddComponent<tk2dSprite>().gameObject.AddComponent<house>();
		prefab("planet").AddComponent<tk2dSprite>().gameObject.AddComponent<planet>();
		// The right edge is 5 before begin() and 20 afterwards, so the houses counted are those
		// chained across the wider view.
		g.camxmax = 5;
		GameObject h = fox.make("house", 0, 0);
		Engine.Frames(5);
		add<gamecontrol>("start").begin();
		g.camxmax = 20;
		Engine.Frames(15);
		h.SetActive(false);
		h.SetActive(true);
		Engine.Frame();
		house[] hs = Object.FindObjectsOfType<house>().OrderBy(b => b.x).ToArray();
		Assert.Equal(g.housecount, hs.Length);
		Assert.Equal(g.housetype.Take(7), hs.Take(7).Select(b => b.sprite.spritename));
		// A planet made at -4.39 must be gone within five frames, leaving a new planet between 3.2
		// and 6.2.
		GameObject pl = fox.make("planet", -4.39f, 2);
		Engine.Frames(5);
		Assert.True(pl == null);
		Assert.InRange(Object.FindObjectOfType<planet>().x, 3.2f, 6.2f);
	}

	// nine pattern rows, one more every 120 frames, dying below -3; parallax wraps the camera's y; the airplane goes.
	[Fact]
	public void patternparallaxandairplane() {
		prefab("patternrow").AddComponent<patternrow>();
		add<bgpattern>("pattern");
		g.camera = add<Camera>("cam");
		// At camera y -14 with ydiv 0.5 the offset is 7, which wraps to 7 % 5.68 = 1.32.
		g.camera.transform.localPosition = new Vector3(0, -14, 0);
		movingbg m = add<movingbg>("bg");
		m.ydiv = 0.5f;
		airplane a = add<airplane>("plane");
		Engine.Frames(10);
		Assert.Equal(-3, a.x, 3);
		Assert.Equal(7 % 5.68f, m.y, 3);
		Assert.Equal(9, Object.FindObjectsOfType<patternrow>().Length);
		Engine.Frames(120);
		// 120 frames add one row, so there are ten; 90 frames later one has fallen below -3, so
		// nine remain.
		Assert.Equal(10, Object.FindObjectsOfType<patternrow>().Length);
		Engine.Frames(90);
		patternrow[] r = Object.FindObjectsOfType<patternrow>();
		Assert.Equal(9, r.Length);
		Assert.True(r.All(p => p.y >= -3 && p.x <= 0));
		g.camxmin = 40;
		Engine.Frame();
		Assert.True(a == null);
	}

	// beam opens, grows, shrinks; pendulum slows, a punch restarts it; Spin; best score colours; fps label; Benchmark03.
	[Fact]
	public void smalleffects() {
		pics("beam2");
		enemy e = add<enemy>("man");
		e.wid = 0.4f;
		beam b = obj("beam", e.go).AddComponent<tk2dSprite>().gameObject.AddComponent<beam>();
		pendulum p = add<pendulum>("pendulum");
		Spin sp = add<Spin>("spin");
		sp.AngularVelocity = 60;
		newbestscore n = add<newbestscore>("best");
		n.txt = n.go.AddComponent<TextMeshPro>();
		add<infodisplay>("fps");
		for (int i = 0; i < 2; i++) {
			Benchmark03 m = add<Benchmark03>("bench");
			m.NumberOfNPC = 2;
			m.SpawnType = i;
			m.TheFont = new Font();
		}
		Engine.Frame();
		Assert.Equal(new Color(1f, 0.33f, 0.67f), n.txt.color);
		Engine.Frames(2);
		Assert.Equal(new Color(1, 0.96f, 0), n.txt.color);
		Engine.Frames(27);
		Assert.Equal(2, b.sprite.scale.x, 3);
		Assert.Equal(1.6f, b.tr.localScale.y, 3);
		// Thirty frames have passed by this point, and at 60 degrees per second that turn reads
		// back as 330.
		Assert.Equal(330, sp.transform.eulerAngles.z, 1);
		b.grow();
		Engine.Frames(40);
		Assert.Equal("beam2", b.sprite.spritename);
		Assert.Equal(1.4f, b.tr.localScale.x, 3);
		Assert.Equal(3, b.tr.localScale.y, 3);
		b.shrink();
		Engine.Frames(270);
		Assert.Equal(0.01f, b.tr.localScale.y, 3);
		Assert.InRange(p.r, -6, 6);
		// A punch with these arguments restarts the pendulum at -90.
		p.punch(1, true);
		Engine.Frame();
		Assert.Equal(-90, p.r, 0);
		Assert.NotNull(GameObject.Find("info display"));
		Assert.Equal("60 fps\n", GUI.shown);
		// Each Benchmark03 spawns two labels, and the two spawn types make TextMeshPro and
		// TextMesh labels respectively.
		Assert.Equal(2, Object.FindObjectsOfType<TextMeshPro>().Count(t => t.text == "@" && t.fontSize == 96));
		Assert.Equal(2, Object.FindObjectsOfType<TextMesh>().Count(t => t.text == "@"));
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
