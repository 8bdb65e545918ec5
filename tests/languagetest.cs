/*
 * Each test builds a screen's objects in code, runs time with Engine.Frame and Engine.Frames, and
 * checks the result. Objects whose components read wired-in fields stay inactive until every field
 * is set, so the components start with those fields in place. The language menu is tapped through
 * tk2dUIItem.Click, first with no confirm dialog and then with one. AlignText is checked for each
 * language, and the instructions overlay is stepped with next() in two scenes.
 * LocalizationManager.CurrentLanguage and the sceneLoaded handler carry over between a test's
 * steps, so each step depends on the one before it.
 */
using DG.Tweening;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class languagetest : host {
	// a tap changes the language at once, or through the dialog (cancel keeps it, a tap on the
	// current one opens nothing, OK applies it); the current one is coloured; play tracks, rises, OnPlay.
	[Fact]
	public void languagemenuchangesthelanguage() {
		GameObject m = obj("language"), d = obj("confirm");
		m.SetActive(false);
		d.SetActive(false);
		UIlanguage l = m.AddComponent<UIlanguage>();
		UIlanguageConfirm c = d.AddComponent<UIlanguageConfirm>();
		c.uilanguage = l;
		c.buttonok = add<tk2dUIItem>("ok", d);
		c.buttoncancel = add<tk2dUIItem>("cancel", d);
		string[] n = { "English", "Spanish", "Arabic" };
		var b = l.buttonlanguages = new tk2dUIItem[3];
		// Each language button is named after its language and gets a TextMeshPro child, which the
		// colour checks below reach through GetComponentInChildren.
		for (int i = 0; i < 3; i++) add<TextMeshPro>("t", (b[i] = add<tk2dUIItem>(n[i], m)).gameObject);
		l.selected = Color.red;
		int played = 0;
		l.OnPlay = new UnityEvent();
		l.OnPlay.AddListener(() => played++);
		m.SetActive(true);
		Engine.Frames(61);
		// No confirm dialog is wired yet, so this tap is expected to switch to Spanish at once.
		b[1].Click();
		Assert.Equal("Spanish", LocalizationManager.CurrentLanguage);
		Assert.Equal(Color.red, b[1].GetComponentInChildren<TextMeshPro>().color);
		Assert.Equal(l.normal, b[0].GetComponentInChildren<TextMeshPro>().color);
		l.uilanguageConfirm = c;
		// With the dialog wired, tapping Spanish, which is already current, must leave the dialog
		// closed.
		b[1].Click();
		Assert.False(d.activeSelf);
		// Cancel runs first and keeps Spanish; OK runs second and applies Arabic. Each pass starts
		// by tapping Arabic and waiting for the dialog.
		foreach (tk2dUIItem k in new[] { c.buttoncancel, c.buttonok }) {
			b[2].Click();
			Engine.Frames(61);
			k.Click();
			Engine.Frames(20);
			Assert.False(d.activeSelf);
			Assert.Equal(k == c.buttonok ? "Arabic" : "Spanish", LocalizationManager.CurrentLanguage);
		}
		Assert.False(m.activeSelf);
		Assert.Equal(1, played);
		// log collects all Console output during the test, so these checks read the game's output
		// as text.
		Assert.Contains("TrackLanguage: default", log.ToString());
		Assert.DoesNotContain("Exception", log.ToString());
	}

	// right-to-left languages mirror left/right anchors; centred ones stay.
	[Fact]
	public void aligntextmirrorsforarabic() {
		// Each tuple is a language, a starting anchor and the expected anchor. No frame runs, so
		// the mirroring must happen as the components are added.
		foreach (var (lang, a, want) in new[] { ("Arabic", TextAnchor.LowerLeft, TextAnchor.LowerRight), ("Arabic", TextAnchor.MiddleCenter, TextAnchor.MiddleCenter), ("English", TextAnchor.UpperRight, TextAnchor.UpperLeft) }) {
			LocalizationManager.CurrentLanguage = lang;
			Text t = add<Text>("t");
			t.alignment = a;
			t.gameObject.AddComponent<Localize>();
			t.gameObject.AddComponent<AlignText>();
			Assert.Equal(want, t.alignment);
		}
	}

	// three steps with animation, trail and texts; the third press removes the overlay, or
	// goes to start from the "insscreen" scene, whose buttons stay on.
	[Fact]
	public void instructionsshowthreesteps() {
		fox.parseXMLfoxanimation("instruction1");
		fox.parseXMLfoxanimation("instruction2");
		prefab("trailinstruction").AddComponent<TrailRenderer>();
		// Plays the part of the start scene: each load of "start" creates buttonstart, which is
		// checked at the end of the second pass.
		SceneManager.sceneLoaded += (s, m) => { if (s.name == "start") add<tk2dUIItem>("buttonstart"); };
		foreach (string scene in new[] { "game", "insscreen" }) {
			SceneManager.LoadScene(scene);
			Engine.Frame();
			tk2dUIItem home = add<tk2dUIItem>("home");
			GameObject o = obj("overlay"), s = obj("ins", o);
			s.SetActive(false);
			UIinstructions u = s.AddComponent<UIinstructions>();
			(u.txt = add<Localize>("txt", s)).gameObject.AddComponent<TextMeshPro>();
			u.txt2 = obj("txt2", s);
			u.txt2.AddComponent<TextMeshPro>();
			u.txt2.AddComponent<Localize>();
			u.txt2.SetActive(false);
			(u.avoids = obj("avoids", s)).SetActive(false);
			u.energybar = obj("energybar", s);
			u.title = add<DOTweenAnimation>("title", s);
			u.bg = add<DOTweenAnimation>("bg", s);
			u.button = add<DOTweenAnimation>("button", s);
			// With autoPlay off, the title can reach endValueV3 below only if the overlay starts
			// it.
			u.title.autoPlay = u.bg.autoPlay = u.button.autoPlay = false;
			u.title.endValueV3 = Vector3.up;
			u.holdToRun = "holdtorun";
			u.thingsToAvoid = "thingstoavoid";
			s.SetActive(true);
			Engine.Frames(70);
			Assert.False(home.enabled);
			Assert.Equal(Vector3.up, u.title.transform.localPosition);
			Assert.NotNull(s.transform.Find("instruction1/instrail/trailinstruction(Clone)").GetComponent<TrailRenderer>());
			u.next();
			Engine.Frames(2);
			Assert.Equal("Hold to run", u.txt.GetComponent<TextMeshPro>().text);
			Assert.True(u.txt2.activeSelf);
			Assert.Null(s.transform.Find("instruction1"));
			Assert.NotNull(s.transform.Find("instruction2/instrail/trailinstruction(Clone)"));
			u.next();
			Engine.Frames(2);
			Assert.Equal("", u.txt.GetComponent<TextMeshPro>().text);
			Assert.Equal("Things to avoid", u.txt2.GetComponent<TextMeshPro>().text);
			Assert.True(u.avoids.activeSelf);
			Assert.Null(s.transform.Find("instruction2"));
			Assert.Null(fox.find("energybar"));
			u.next();
			Engine.Frame();
			// In the game pass the scene stays and home is enabled again. In the insscreen pass,
			// start loads and its buttonstart is enabled.
			Assert.Equal(scene == "game" ? "game" : "start", fox.currentscene());
			Assert.Null(fox.find("overlay"));
			Assert.Equal(scene == "game", home != null && home.enabled);
			Assert.Equal(scene != "game", fox.find("buttonstart")?.GetComponent<tk2dUIItem>().enabled == true);
		}
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
