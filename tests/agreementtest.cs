using System;
using System.IO;
using System.Text.RegularExpressions;
using Common;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class agreementtest : host {
	// not accepted → continue stays off until the toggle, which saves; accepted before → continue at once.
	[Fact]
	public void agreementisacceptedonce() {
		AgreeementAccepted a = add<AgreeementAccepted>("check");
		string r = "";
		a.OnAccepted = new UnityEvent();
		a.OnAccepted.AddListener(() => r += "y");
		a.OnNotAccepted = new UnityEvent();
		a.OnNotAccepted.AddListener(() => r += "n");
		for (int i = 0; i < 2; i++) {
			GameObject o = obj("gdpr");
			o.SetActive(false);
			GDPR p = o.AddComponent<GDPR>();
			p.Accepted = o.AddComponent<Toggle>();
			p.Continue = o.AddComponent<Button>();
			p.Continue.onClick.AddListener(() => r += "c");
			o.SetActive(true);
			a.Do();
			Assert.Equal(i == 1, p.Continue.interactable);
			p.Accepted.isOn = true;
			Assert.True(p.Continue.interactable);
		}
		Assert.Equal("ncy", r);
		Assert.Equal(1, PlayerPrefs.GetInt("AgreementAccepted"));
	}

	// offline → bundled page; online → term URL, which stays for that anchor; one web view.
	[Fact]
	public void agreementpageopensonlineoroffline() {
		CNPopupAgreementManager m = add<CNPopupAgreementManager>("agreement");
		CNPopupAgreementManager.ShowAgreement(CNPopupAgreementManager.Anchor.textBox_tou_a);
		Engine.Frame();
		UniWebView w = m.GetComponent<UniWebView>();
		Assert.EndsWith("/StreamingAssets/Agreements/English.html#textBox_tou_a", w.url);
		Assert.True(File.Exists(new Uri(w.url).LocalPath));
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		CNPopupAgreementManager.ShowAgreement(CNPopupAgreementManager.Anchor.textBox_priv_a);
		Application.internetReachability = NetworkReachability.NotReachable;
		CNPopupAgreementManager.ShowAgreement(CNPopupAgreementManager.Anchor.textBox_priv_a);
		Engine.Frame();
		w = Assert.Single(m.GetComponents<UniWebView>());
		Assert.Equal("https://agreements.example/legal/#textBox_priv_a", w.url);
		Assert.True(w.shown);
	}

	// offline → cached copy at the privacy or terms anchor, retried once on a failed load; top
	// inset 20%; back key → title or agreement scene; close → last scene; the user may close it.
	[Fact]
	public void legalpageopensandleaves() {
		g.lastscene = "shop";
		for (int i = 0; i < 3; i++) {
			PlayerPrefsHelper.Instance.SetIsPrivacyPolicy(i == 1);
			PlayerPrefs.SetInt("AgreementAccepted", i);
			DisplayWebView d = add<DisplayWebView>("legal");
			Engine.Frame();
			UniWebView w = d.GetComponent<UniWebView>();
			Assert.Equal(384, w.insets.top);
			Assert.Contains("Cannot load file:///android_asset/priv_tou_cached.html#textBox_" + (i == 1 ? "priv_a\n" : "tou_a\n"), log.ToString());
			Assert.Equal(2 * i + 2, Regex.Matches(log.ToString(), "WebView failed to load").Count);
			if (i < 2) w.PressKey(4);
			else d.CloseWebView();
			Engine.Frame();
			Assert.Equal(new[] { "agreement", "titlescreen", "shop" }[i], SceneManager.GetActiveScene().name);
		}
		DisplayWebView e = add<DisplayWebView>("legal");
		Engine.Frame();
		UniWebView v = e.GetComponent<UniWebView>();
		v.RequestClose();
		Engine.Frame();
		Assert.True(v == null);
	}

	// a bad file → audio on and written; a change and quit save; a good file loads; clearFile resets.
	[Fact]
	public void audiosettingissaved() {
		string f = Application.persistentDataPath + "/PlayerPreferenceController.dat";
		File.WriteAllText(f, "{bad");
		PlayerPreferenceController c = add<PlayerPreferenceController>("prefs");
		Assert.Contains("true", File.ReadAllText(f));
		c.SetIsAudioEnabled(false);
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("false", File.ReadAllText(f));
		AudioListener.volume = 1;
		Assert.False(add<PlayerPreferenceController>("prefs2").playerData.isAudioEnabled);
		Assert.Equal(0, AudioListener.volume);
		GameObject o = obj("prefs3");
		o.SetActive(false);
		c = o.AddComponent<PlayerPreferenceController>();
		c.clearFile = true;
		o.SetActive(true);
		Assert.True(c.playerData.isAudioEnabled);
		Assert.Contains("true", File.ReadAllText(f));
		c.playerData.isAudioEnabled = false;
		Engine.Broadcast("OnApplicationQuit");
		Assert.Contains("false", File.ReadAllText(f));
	}
}
