// The start: does the engine's part for the boot (blank placeholder art and sounds, the boot
// object), runs frames until main has opened its first scene, and prints main's log.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class boot {
	// Blank placeholder art: sprite names and sizes in two atlases (the second repeats a name),
	// animation clips of 40 blank frames, a clip for each sound, and the sfx prefab that becomes
	// the permanent sound player.
	public static void registerassets() {
		atlas("atlas1", "buttongreen", "buttongrey", "button_equipt", "button_equipt2", "button_sound_on", "button_sound_off", "beam2", "speedsign");
		atlas("atlas2", "buttongreen", "item0", "item1", "item2", "item3", "item4", "item5", "item6", "item7", "item8", "item9", "item10", "item11", "item12", "item13", "item14");
		tk2dSpriteAnimation lib = Resources.Add("animations/anim1", new GameObject("anim1")).AddComponent<tk2dSpriteAnimation>();
		lib.clips = Array.ConvertAll(new[] { "bonus3", "bonus4fly", "bonus5run", "bonus5runend" }, c => new tk2dSpriteAnimationClip { name = c, frames = new string[40] });
		foreach (string name in g.sfxnames) Resources.Add("audio/" + name, new AudioClip { name = name });
		Resources.Add("prefabs/sfx", new GameObject("sfx")).AddComponent<AudioSource>();
	}

	public static tk2dSpriteCollectionData atlas(string name, params string[] pics) {
		tk2dSpriteCollectionData data = Resources.Add("atlas/" + name, new GameObject(name)).AddComponent<tk2dSpriteCollectionData>();
		data.spriteDefinitions = Array.ConvertAll(pics, p => new tk2dSpriteDefinition { name = p, size = new Vector2(1, 1) });
		return data;
	}

	// Runs frames until main has loaded a scene; returns its name, or "" after ten seconds.
	public static string run(main m) {
		for (int i = 0; i < 600 && SceneManager.GetActiveScene().name == ""; i++) Engine.Frame();
		return SceneManager.GetActiveScene().name;
	}

	static int Main() {
		registerassets();
		string scene = run(new GameObject("main").AddComponent<main>());
		Console.WriteLine("Scene: " + scene);
		return scene == "" ? 1 : 0;
	}
}
