using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class settingstest : host {
	// settings drops in with only its buttons on and the cover hidden; credits and achievements
	// open once each; language, rate (Play or Amazon), privacy, terms; close rises away, cover back.
	[Fact]
	public void settingsmenuworks() {
		tk2dUIItem other = add<tk2dUIItem>("buttonshop");
		GameObject cover = obj("cover");
		add<CNPopupAgreementManager>("agreement");
		prefab("popcredits");
		prefab("popallbadges");
		GameObject m = obj("popsettings");
		m.SetActive(false);
		UIsettings s = m.AddComponent<UIsettings>();
		var b = new Dictionary<string, tk2dUIItem>();
		foreach (string n in new[] { "language", "achievements", "rate", "info", "sound", "close", "privacy", "terms" })
			typeof(UIsettings).GetField("button" + n).SetValue(s, b[n] = add<tk2dUIItem>("button" + n, m));
		s.languagemenu = obj("languagemenu");
		s.languagemenu.SetActive(false);
		m.SetActive(true);
		Assert.False(other.enabled);
		Assert.True(b["close"].enabled);
		Assert.False(cover.activeSelf);
		Assert.Equal(5, m.transform.position.y);
		b["info"].Click();
		Engine.Frames(61);
		Assert.Equal(0, m.transform.position.y, 3);
		Assert.Null(fox.find("popcredits(Clone)"));
		foreach (string n in new[] { "info", "info", "achievements", "achievements", "language", "rate", "privacy", "terms" }) b[n].Click();
		Application.installerName = "com.amazon.venezia";
		b["rate"].Click();
		Assert.Single(Object.FindObjectsOfType<GameObject>(), o => o.name == "popcredits(Clone)");
		Assert.Single(Object.FindObjectsOfType<GameObject>(), o => o.name == "popallbadges(Clone)");
		Assert.True(s.languagemenu.activeSelf);
		Assert.Contains("OpenURL: market://details?id=com.example.runnergame\n", log.ToString());
		Assert.Contains("OpenURL: amzn://apps/android?p=com.example.runnergame\n", log.ToString());
		Assert.Contains("Agreements/English.html#textBox_priv_a\n", log.ToString());
		Assert.Contains("Agreements/English.html#textBox_tou_a\n", log.ToString());
		Assert.Equal("titlescreen", g.lastscene);
		b["close"].Click();
		Engine.Frames(30);
		Assert.False(m.activeSelf);
		Assert.Equal(0, m.transform.position.y);
		Assert.True(cover.activeSelf);
		Assert.True(other.enabled);
	}

	// a badge shows its a or b picture by g.achievements and grows while selected.
	[Fact]
	public void badgeshowsandgrows() {
		g.achievements[3] = 1;
		badgebox won = add<badgebox>("badge3(Clone)"), not = add<badgebox>("badge4");
		g.selecteditem = 3;
		Engine.Frames(60);
		Assert.NotNull(won.transform.Find("badge3b"));
		Assert.NotNull(not.transform.Find("badge4a"));
		Assert.Equal(1.15f, won.transform.localScale.x, 3);
		Assert.Equal(1, not.transform.localScale.x);
		g.selecteditem = 4;
		Engine.Frames(60);
		Assert.Equal(1, won.transform.localScale.x, 3);
		Assert.Equal(1.15f, not.transform.localScale.x, 3);
	}

	// a popup drops in with only its close button on; close rises, dies, turns the buttons and
	// the cover back on; credits closed over settings leave the cover alone.
	[Fact]
	public void popupopensandcloses() {
		tk2dUIItem other = add<tk2dUIItem>("buttonshop");
		tk2dSprite cover = add<tk2dSprite>("cover");
		foreach (string n in new[] { "popquit", "popcredits" }) {
			GameObject p = prefab(n);
			p.AddComponent<UIpopup>().buttonclose = add<tk2dUIItem>("buttonclose", p);
		}
		GameObject q = fox.make("popquit", 0, 0);
		Engine.Frame();
		Assert.True(q.transform.position.y > 4);
		Assert.False(other.enabled);
		Engine.Frames(60);
		Assert.Equal(0, q.transform.position.y, 3);
		q.GetComponent<UIpopup>().buttonclose.Click();
		Assert.Equal(0, cover.color.a);
		Engine.Frames(30);
		Assert.True(!q && other.enabled);
		Assert.Equal(1, cover.color.a);
		obj("popsettings");
		GameObject c = fox.make("popcredits", 0, 0);
		Engine.Frames(61);
		c.GetComponent<UIpopup>().buttonclose.Click();
		Assert.Equal(1, cover.color.a);
		Engine.Frames(30);
		Assert.True(!c && other.enabled);
	}
}
