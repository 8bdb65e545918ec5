/*
 * Startup script for the game. Awake sets device, platform and screen-size globals, then starts
 * init. init loads every sprite atlas, maps each sprite name to its atlas, maps animation clip
 * names to their files, parses the foxani XML files and loads each sound clip, yielding often so
 * loading spreads over many frames. It then loads high scores and opens the first scene, chosen
 * from SceneToLoad and overridden by LoadOtherScene when that string is non-empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RSG;
using Fox;

public class main : MonoBehaviour {

	public scene SceneToLoad;
	public string LoadOtherScene;
	public bool UsePreloader;
	public bool UseCheats;
	public orientation Orientation;
	public bool runAsWEBGL;
	public bool Mute;
	public bool skipTitle;
	string firstscene = "start";
	public enum scene { Start, Titlescreen, Agreement, Endscreen, Shop, Language };
	public enum orientation { Portrait, Landscape };

	void Awake () {
		fox.clearconsole ();
		g.isphone = true;
		Input.multiTouchEnabled = false;
		if (Application.platform == RuntimePlatform.WebGLPlayer || runAsWEBGL) {
			g.WebGL = true;
		}
		// Screens taller than 6 inches are treated as tablets; a dpi of 0 (unknown) stays a phone.
		float screenInches = Screen.height / Screen.dpi;
		if (screenInches > 6 && Screen.dpi > 0) {
			g.isphone = false;
		}
		g.usepreloader = UsePreloader;
		g.usecheats = UseCheats;
		g.mute = Mute;
		g.landscapemode = Orientation == orientation.Landscape;
		// Landscape swaps the logical screen size to 5.68 by 3.2 units; the half sizes are kept
		// for edge maths.
		g.screenwid = g.landscapemode ? 5.68f : 3.2f;
		g.screenhei = g.landscapemode ? 3.2f : 5.68f;
		g.hscreenhei = g.screenhei / 2;
		g.hscreenwid = g.screenwid / 2;
		// Application.targetFrameRate is ignored while vSync is on, so vSync is turned off first.
		QualitySettings.vSyncCount = 0; 
		Application.targetFrameRate = g.targetFPS;
		fox.setplatform (0);
		fox.cekscreenextents ();
		StartCoroutine (init ());
	}
	IEnumerator init () {
		// Loading starts two frames after Awake.
		yield return null;
		yield return null;
		foxgrid.getready ();
		fox.clearprefabs ();
		// load atlas
		fox.cekscreenextents ();
		g.allatlas.Clear();
		foreach(tk2dSpriteCollectionData my_object
			in Resources.LoadAll(g.resourcesdir + "atlas", typeof(tk2dSpriteCollectionData)))
		{
			g.allatlas.Add (my_object.name, my_object);
			yield return null;
		}
		// load sprites
		g.foxpic.Clear ();
		string allpic = "- Pic: ";
		foreach (KeyValuePair<string, tk2dSpriteCollectionData> p in g.allatlas) {
			// Atlases with "@" in their name are loaded but left out of the sprite-name map.
			if (!p.Key.Contains ("@")) {
				foreach (tk2dSpriteDefinition it in p.Value.inst.spriteDefinitions) {
					if (it.name.Length > 0) {
						// The first atlas that defines a sprite name keeps it; later duplicates
						// are only logged.
						if (!g.foxpic.ContainsKey (it.name)) {
							g.foxpic.Add (it.name, p.Key);
						} else {
							fox.trace ("Error! Duplicate found in " + p.Key + ": " + it.name);
						}
						allpic = allpic + it.name + ", ";
						// Yields after the 1st, 6th, 11th and so on distinct sprite, rather than
						// after every one.
						if ((g.foxpic.Count % 5) == 1) {
							yield return null;
						}
					}
				}
			}
		}
		// Cuts the trailing ", "; with no sprites, "- Pic: " shortens to "- Pic".
		allpic = allpic.Substring (0, allpic.Length - 2);
		fox.trace(allpic + " -> Total: " + g.foxpic.Count);
		string allsfx = "- Sfx: ";
		foreach (string it in g.sfxnames) {
			allsfx = allsfx + it + ", ";
		}
		allsfx = allsfx.Substring (0, allsfx.Length - 2);
		fox.trace(allsfx + " -> Total: " + g.sfxnames.Count);
		string allfoxani = "- Foxani: ";
		foreach (string it in g.foxaninames) {
			allfoxani = allfoxani + it + ", ";
		}
		allfoxani = allfoxani.Substring (0, allfoxani.Length - 2);
		fox.trace(allfoxani + " -> Total: " + g.foxaninames.Count);
		// load foxani
		g.foxclips.Clear ();
		ArrayList animationfiles = new ArrayList ();
		Object[] objs = Resources.LoadAll(g.resourcesdir + "animations", typeof(tk2dSpriteAnimation));
		for (int i = 0; i < objs.Length; i++) {
			tk2dSpriteAnimation my_object = (tk2dSpriteAnimation) objs [i];
			animationfiles.Add (my_object);
			yield return null;
		}
		string allclip = "- Clip: ";
		foreach (tk2dSpriteAnimation file in animationfiles) {
			foreach (tk2dSpriteAnimationClip clip in file.clips) {
				if (clip.name.Length > 0) {
					// A clip name found in a later animation file takes the place of the earlier one.
					g.foxclips[clip.name] = file;
					allclip = allclip + clip.name + ", ";
					yield return null;
				}
			}
		}
		allclip = allclip.Substring (0, allclip.Length - 2);
		fox.trace(allclip + " -> Total: " + g.foxclips.Count);
		g.foxani.Clear ();
		fox.clearsortingorders ();
		string allani = "- Ani: ";
		foreach (string name in g.foxaninames) {
			fox.parseXMLfoxanimation (name);
			allani = allani + name + ", ";
			yield return null;
		}
		allani = allani.Substring (0, allani.Length - 2);
		fox.trace(allani + " -> Total: " + g.foxani.Count);
		fox.initfoxanidepth ();
		// instantiate a permanent soundplayer
		g.foxsfx.Clear ();
		// The permanent sound player is made with no parent before any clips are loaded.
		fox.make ("sfx", 0, 0, null, "all", 0);
		foreach (string name in g.sfxnames) {
			AudioClip obj = Resources.Load (g.resourcesdir + "audio/" + name) as AudioClip;
			// A clip missing from Resources is logged and left out of g.foxsfx.
			if (obj != null) {
				g.foxsfx.Add (name, obj);
				yield return null;
			} else {
				fox.trace ("WARNING! Failed to load sound " + name + " from Resources/audio!");
			}
		}
		fox.resetrandom (null);
		commonclass.loadhighscore ();
		Screen.orientation = ScreenOrientation.AutoRotation;
		// The enum maps to lowercase scene names; a non-empty LoadOtherScene below replaces this
		// choice.
		if (SceneToLoad == scene.Start) {
			firstscene = "start";
		}
		if (SceneToLoad == scene.Titlescreen) {
			firstscene = "titlescreen";
		}
		if (SceneToLoad == scene.Agreement) {
			firstscene = "agreement";
		}
		if (SceneToLoad == scene.Endscreen) {
			firstscene = "endscreen";
		}
		if (SceneToLoad == scene.Shop) {
			firstscene = "shop";
		}
		if (SceneToLoad == scene.Language) {
			firstscene = "language";
		}
		if (!string.IsNullOrEmpty (LoadOtherScene)) {
			firstscene = LoadOtherScene;
		}
		// This only ever sets the global flag to true and never clears it.
		if (skipTitle) {
			g.skipTitle = true;
		}
		fox.loadscene(firstscene);
	}
}
