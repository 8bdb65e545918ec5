using DG.Tweening;
using UnityEngine;
using Xunit;

public class pausetest : host {
	// pause only after the first jump and once, under the scene's stats; only its buttons stay on; the background drops in; quit and help pop; resume raises it and frees the game after 60 frames, a suspend meanwhile pauses anew.
	[Fact]
	public void pausefreezesandresumes() {
		add<player>("player");
		obj("stats");
		add<gamecontrol>("start");
		tk2dUIItem jump = add<tk2dUIItem>("jump");
		GameObject pb = obj("pausebutton");
		pb.AddComponent<pausebutton>();
		prefab("popquit");
		prefab("instructions");
		GameObject ps = prefab("pausescreen");
		obj("titlepause", ps);
		tk2dUIItem[] b = new tk2dUIItem[4];
		for (int i = 0; i < 4; i++) b[i] = add<tk2dUIItem>(new[] { "buttonsound", "buttonresume", "buttonquit", "buttonhelp" }[i], ps);
		pausescreen s = ps.AddComponent<pausescreen>();
		(s.buttonsound, s.buttonresume, s.buttonquit, s.buttonhelp, s.bg) = (b[0], b[1], b[2], b[3], add<DOTweenAnimation>("bg", ps));
		s.bg.transform.localPosition = new Vector3(0, 5, 0);
		pb.SendMessage("OnMouseDown");
		Assert.Equal(0, g.stats.childCount);
		g.jumpcount = 1;
		pb.SendMessage("OnMouseDown");
		Engine.Frame();
		pb.SendMessage("OnMouseDown");
		Engine.Frame();
		Transform t = g.stats.GetChild(0);
		Assert.Equal(1, g.stats.childCount);
		Assert.Equal(1, g.paused);
		Assert.False(jump.enabled);
		Engine.Frames(60);
		Assert.Equal(0, t.Find("bg").position.y, 3);
		tk2dUIItem quit = t.Find("buttonquit").GetComponent<tk2dUIItem>();
		quit.Click();
		t.Find("buttonhelp").GetComponent<tk2dUIItem>().Click();
		Assert.NotNull(GameObject.Find("popquit(Clone)"));
		Assert.NotNull(GameObject.Find("instructions(Clone)"));
		t.Find("buttonresume").GetComponent<tk2dUIItem>().Click();
		Assert.False(quit.enabled);
		Engine.Frames(59);
		Assert.False(quit);
		Assert.InRange(t.Find("bg").position.y, 4, 5);
		Assert.Equal(1, g.paused);
		Engine.Broadcast("OnApplicationPause", true);
		Engine.Frame();
		Assert.Equal(0, g.paused);
		Assert.True(jump.enabled);
		Engine.Frame();
		Assert.Equal(1, g.paused);
		Assert.NotEqual(t, g.stats.GetChild(0));
		Assert.Equal(1, g.stats.childCount);
	}

	// a flyer touching the running player kills it (no pause then) and makes the offer: a watched ad respawns it after 0.5 s, other buttons off meanwhile; with no ad the game ends and the run's coins are banked.
	[Fact]
	public void flyerkillsandadrespawnsorends() {
		player p = add<player>("player");
		tk2dUIItem b = add<tk2dUIItem>("home");
		GameObject ad = prefab("adreward");
		ad.AddComponent<adreward>().bg = obj("bg", ad);
		prefab("pausescreen");
		(g.got, g.coins, g.jumpcount) = (7, 100, 1);
		AdMob.isReady = true;
		p.respawn();
		helicopter h = add<helicopter>("chopper");
		h.y = p.y;
		Engine.Frame();
		p.x = h.x;
		Engine.Frame();
		Assert.Equal(80, p.state);
		add<pausebutton>("pausebutton").SendMessage("OnMouseDown");
		Engine.Frame();
		Assert.Null(GameObject.Find("pausescreen(Clone)"));
		Assert.False(b.enabled);
		Assert.Null(GameObject.Find("bg"));
		Engine.Frames(25);
		Assert.Equal(80, p.state);
		Engine.Frames(10);
		Assert.Equal(1, p.state);
		Assert.True(b.enabled);
		Assert.Null(GameObject.Find("adreward(Clone)"));
		AdMob.isReady = false;
		add<helicopter>("chopper").y = p.y;
		Engine.Frame();
		p.x = g.enfly[0].x;
		Engine.Frames(2);
		Assert.Equal(99, p.state);
		Assert.Equal(1, g.endgame);
		Assert.Equal(107, PlayerPrefs.GetInt("coins"));
	}
}
