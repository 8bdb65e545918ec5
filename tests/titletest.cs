using System.IO;
using System.Linq;
using Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class titletest : host {
	class ear : MonoBehaviour, IAudioEnabled, IAudioDisabled {
		public string heard = "";
		public void HandleAudioEnabledDelegate() { heard += "on "; }
		public void HandleAudioDisabledDelegate() { heard += "off "; }
	}

	UIstart title() {
		foreach (string n in new[] { "titletext1", "titletext2", "buttonstart", "buttonsound", "buttonleaderboard", "buttonmore", "buttonshop" }) add<tk2dUIItem>(n);
		return add<UIstart>("title");
	}

	// play turns the buttons off, sends the title away one by one, and begin() starts the run.
	[Fact]
	public void playstartstherun() {
		UIstart u = title();
		add<gamecontrol>("start");
		player p = add<player>("player");
		g.paused = 1;
		u.play();
		Assert.False(fox.find("buttonshop").GetComponent<tk2dUIItem>().enabled);
		Engine.Frames(30);
		Assert.Null(fox.find("titletext1"));
		Assert.NotNull(fox.find("buttonshop"));
		Engine.Frames(30);
		Assert.Null(fox.find("buttonshop"));
		Assert.Equal(1, p.state);
		Assert.True(p.x > 0);
	}

	static void until(System.Func<bool> done) {
		int i = 0;
		for (; i < 400 && !done(); i++) Engine.Frame();
		Assert.True(i < 400);
	}

	// the run makes a person at g.nextperson, a bonus once g.nextbonus is passed, a flyer with
	// the person at g.nextline, the scooter at g.nextmovingenemy; pencils above background 10.
	[Fact]
	public void runmakespeopleandthings() {
		foreach (string n in g.persontype.Concat(g.bonustype)) prefab(n).AddComponent<movingenemy>();
		foreach (string n in g.flyertype) prefab(n).AddComponent<helicopter>();
		prefab("movinglarry").AddComponent<movinglarry>();
		prefab("pencil2").AddComponent<pencil2>();
		add<followplayer>("cam");
		add<player>("player");
		gamecontrol c = add<gamecontrol>("start");
		c.begin();
		until(() => g.en.Count == 1 && g.en[0].xmax > 0);
		Assert.Contains(g.en[0].nama, g.persontype);
		Assert.Equal(6, g.en[0].xmin);
		g.nextbonus = 0;
		until(() => g.en.Exists(e => e.nama.StartsWith("bonus")));
		Assert.Equal(1, g.linetotal);
		Assert.True(g.nextbonus > g.bonusspacing);
		g.nextline = 2;
		until(() => g.enfly.Count == 1);
		Assert.Equal(2, g.linetotal);
		g.nextmovingenemy = g.enemycount;
		until(() => g.en.Exists(e => e is movinglarry));
		g.chosenbackground = 11;
		c.begin();
		until(() => Object.FindObjectOfType<pencil2>() != null);
	}

	// shop sends the title away and shows the shop and stats popups.
	[Fact]
	public void shopshowsitspopups() {
		UIstart u = title();
		u.popshop = obj("popshop");
		u.popstats = obj("popstats");
		u.popshop.SetActive(false);
		u.popstats.SetActive(false);
		u.shop();
		Engine.Frames(60);
		Assert.True(u.popshop.activeSelf && u.popstats.activeSelf);
		Assert.Null(fox.find("buttonsound"));
	}

	// the title, settings and pause sound buttons flip g.mute, the picture, the volume, the file
	// and the audio events; a settings tap during its drop is ignored.
	[Fact]
	public void soundbuttonsflipthemute() {
		pics("button_sound_on", "button_sound_off");
		ear e = add<ear>("ear");
		GameObject m = obj("popsettings");
		m.SetActive(false);
		UIsettings s = m.AddComponent<UIsettings>();
		s.buttonsound = add<tk2dUIItem>("buttonsound", m);
		tk2dSprite pic = s.buttonsound.gameObject.AddComponent<tk2dSprite>();
		m.SetActive(true);
		s.buttonsound.Click();
		Assert.False(g.mute);
		Engine.Frames(61);
		s.buttonsound.Click();
		string file = Application.persistentDataPath + "/PlayerPreferenceController.dat";
		Assert.True(g.mute);
		Assert.Equal("button_sound_off", pic.spritename);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("{\"isAudioEnabled\":false}", File.ReadAllText(file));
		add<UIstart>("title").sound();
		Assert.Equal("button_sound_on", pic.spritename);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("{\"isAudioEnabled\":true}", File.ReadAllText(file));
		GameObject ps = obj("pause");
		ps.SetActive(false);
		ps.AddComponent<pausescreen>().sound();
		Assert.True(g.mute);
		Assert.Equal("button_sound_off", pic.spritename);
		Assert.Equal("off on off ", e.heard);
	}

	// home on the title, home and play again in the shop turn the buttons off and load their scene.
	[Fact]
	public void homereloadsthescene() {
		tk2dUIItem b = add<tk2dUIItem>("buttonshop");
		string seen = "";
		SceneManager.sceneLoaded += (s, m) => seen += s.name + b.enabled + " ";
		g.skipTitle = true;
		add<UIstart>("title").home();
		Assert.False(g.skipTitle);
		Engine.Frame();
		b = add<tk2dUIItem>("buttonshop");
		add<UIshop>("shop").home();
		Engine.Frame();
		b = add<tk2dUIItem>("buttonshop");
		add<UIshop>("shop").playagain();
		Engine.Frame();
		Assert.Equal("startFalse titlescreenFalse startFalse ", seen);
	}
}
