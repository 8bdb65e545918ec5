using UnityEngine;
using Xunit;

public class boottest : host {
	// main sets g from its fields, registers pictures (first atlas wins), sounds (a missing one
	// is skipped), animations (a later file's clip wins), and opens LoadOtherScene over SceneToLoad.
	[Fact]
	public void bootregistersassetsandopensthefirstscene() {
		GameObject go = new GameObject("main");
		go.SetActive(false);
		main m = go.AddComponent<main>();
		m.Mute = true;
		m.SceneToLoad = main.scene.Shop;
		m.LoadOtherScene = "language";
		go.SetActive(true);
		g.sfxnames.Add("zmissing");
		tk2dSpriteAnimation lib = Resources.Add("animations/anim2", new GameObject("anim2")).AddComponent<tk2dSpriteAnimation>();
		lib.clips = new[] { new tk2dSpriteAnimationClip { name = "bonus3" } };

		Assert.Equal("language", boot.run(m));
		Assert.True(g.mute);
		Assert.Equal(3.2f, g.screenwid);
		Assert.Equal(2.84f, g.hscreenhei);
		Assert.Equal("atlas1", g.foxpic["buttongreen"]);
		Assert.Contains("Duplicate found in atlas2: buttongreen", log.ToString());
		Assert.Contains("Failed to load sound zmissing", log.ToString());
		Assert.True(g.foxsfx.ContainsKey("zbuy"));
		Assert.False(g.foxsfx.ContainsKey("zmissing"));
		Assert.Equal(2, g.foxani.Count);
		Assert.Same(lib, g.foxclips["bonus3"]);
	}
}
