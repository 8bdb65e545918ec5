/*
 * Static helpers over Unity, tk2d and DOTween that game scripts call instead of the engine
 * directly. Objects come from prefabs under g.resourcesdir, with a trace logged when a prefab is
 * absent. Pictures are looked up by name through g.foxpic and g.allatlas, and animations are
 * either foxanimation data in g.foxani or tk2d clips in g.foxclips. Static fields hold the sound
 * player, the cached cover, running music loops, disabled buttons per group, random decks and part
 * depths; clearprefabs, clearsortingorders and resetrandom reset them. Delays are DOTween tweens
 * used as timers.
 */
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// The framework's static calls: objects, pictures, positions, random, sound, buttons, screen.
public static class fox {
	public static int platform;
	/// <summary>
	/// The AudioSource holder every one-shot plays through; it is kept across scenes.
	/// </summary>
	static GameObject sfxgo;
	static GameObject cover;
	/// <summary>
	/// Stays -1 until the cover is first found, then holds the cover's own alpha to restore.
	/// </summary>
	static float coveralpha = -1;
	/// <summary>
	/// Destroyed entries turn null and are pruned on the next playloop.
	/// </summary>
	static List<music> loops = new List<music>();
	/// <summary>
	/// Per group, exactly the items one disableallbuttons call switched off, so enabling that group
	/// leaves the others alone.
	/// </summary>
	static Dictionary<int, List<tk2dUIItem>> buttons = new Dictionary<int, List<tk2dUIItem>>();
	/// <summary>
	/// Per key, the shuffled indices getrandom has not handed out yet.
	/// </summary>
	static Dictionary<string, List<int>> decks = new Dictionary<string, List<int>>();
	/// <summary>
	/// Keyed "anim/part" and filled by initfoxanidepth.
	/// </summary>
	static Dictionary<string, int> depths = new Dictionary<string, int>();

	// objects
	public static GameObject make(string name) {
		GameObject p = prefab(name);
		if (p == null) return null;
		return made(name, Object.Instantiate(p));
	}
	public static GameObject make(string name, float x, float y, Transform parent = null, string layer = null, int order = 0) {
		GameObject p = prefab(name);
		if (p == null) return null;
		// With a parent, x and y are local to it; the prefab's z is kept.
		GameObject o = parent != null ? Object.Instantiate(p, parent) : Object.Instantiate(p);
		Vector3 v = o.transform.localPosition;
		o.transform.localPosition = new Vector3(x, y, v.z);
		if (layer != null) sortit(o, layer, order);
		return made(name, o);
	}
	static GameObject prefab(string name) {
		GameObject p = Resources.Load(g.resourcesdir + "prefabs/" + name) as GameObject;
		if (p == null) trace("make: no prefab " + name);
		return p;
	}
	static GameObject made(string name, GameObject o) {
		// the permanent sound player
		if (name == "sfx") {
			sfxgo = o;
			Object.DontDestroyOnLoad(o);
		}
		return o;
	}
	public static void kill(GameObject o, float delay) {
		if (o == null) return;
		// A delayed kill rechecks o, which may be gone by then.
		if (delay <= 0) Object.Destroy(o);
		else later(delay, () => { if (o != null) Object.Destroy(o); });
	}
	public static GameObject find(string name) {
		return GameObject.Find(name);
	}
	static GameObject child(string name, float x, float y, Transform parent) {
		GameObject o = new GameObject(name);
		// worldPositionStays false keeps the given values local to the parent; a null parent puts
		// the object at the root.
		o.transform.SetParent(parent, false);
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}
	// a child showing a sprite (with the renderer a sprite has)
	public static GameObject spriteobj(string name, float x, float y, Transform parent) {
		GameObject o = child(name, x, y, parent);
		o.AddComponent<tk2dSprite>();
		o.AddComponent<Renderer>();
		return o;
	}
	public static GameObject attachani(string name, float x, float y, Transform parent, string layer, int order = 0) {
		object data;
		// foxanimation data is tried before tk2d clips, so a name found in both plays as a
		// foxanimation.
		if (g.foxani.TryGetValue(name, out data)) {
			GameObject o = child(name, x, y, parent);
			o.AddComponent<foxanimation>().setup((foxanimation.anim)data, layer, order);
			return o;
		}
		if (g.foxclips.ContainsKey(name)) {
			GameObject o = spriteobj(name, x, y, parent);
			o.AddComponent<tk2dSpriteAnimator>();
			playclip(o, name);
			sortit(o, layer, order);
			return o;
		}
		trace("attachani: no animation " + name);
		return null;
	}
	public static void playclip(GameObject o, string name) {
		tk2dSpriteAnimation lib = g.foxclips[name];
		tk2dSpriteAnimationClip clip = lib.GetClipByName(name);
		// The name must be a key of g.foxclips, as the indexer throws otherwise; the first frame's
		// picture is set directly before the animator plays.
		if (clip != null && clip.frames != null && clip.frames.Length > 0) setpic(o.GetComponent<tk2dBaseSprite>(), clip.frames[0]);
		tk2dSpriteAnimator an = o.GetComponent<tk2dSpriteAnimator>();
		an.Library = lib;
		an.Play(name);
	}
	public static GameObject attachpic(string name, float x, float y, Transform parent, string layer, int order, float flipx = 0, float flipy = 0) {
		GameObject o = spriteobj(name, x, y, parent);
		setpic(o, name);
		// Any nonzero flip value mirrors that axis; otherwise the scale is reset to 1.
		o.transform.localScale = new Vector3(flipx != 0 ? -1 : 1, flipy != 0 ? -1 : 1, 1);
		sortit(o, layer, order);
		return o;
	}
	public static foxanimation getfoxani(GameObject o) {
		return o == null ? null : o.GetComponentInChildren<foxanimation>();
	}
	public static int getcurrentframe(GameObject o) {
		if (o == null) return 0;
		foxanimation fa = o.GetComponentInChildren<foxanimation>();
		// A foxanimation frame is preferred to a tk2d animator frame; with neither, the result is
		// 0.
		if (fa != null) return fa.currentframe;
		tk2dSpriteAnimator an = o.GetComponentInChildren<tk2dSpriteAnimator>();
		return an != null ? an.CurrentFrame : 0;
	}
	// layer on every renderer of the object, order on its own ones and on its animations' parts
	public static void sortit(GameObject o, string layer, int order) {
		if (o == null) return;
		// Inactive children count too; a null layer leaves layer names as they are, while orders
		// are still set.
		if (layer != null) foreach (Renderer r in o.GetComponentsInChildren<Renderer>(true)) r.sortingLayerName = layer;
		foreach (Renderer r in o.GetComponents<Renderer>()) r.sortingOrder = order;
		foreach (foxanimation fa in o.GetComponentsInChildren<foxanimation>(true)) fa.sort(layer, order);
	}

	// pictures
	public static void setpic(tk2dBaseSprite s, string name) {
		if (s == null) return;
		string atlas;
		tk2dSpriteCollectionData col;
		// Two lookups: the picture's atlas name in g.foxpic, then that atlas in g.allatlas; if
		// either fails, it only logs.
		if (name != null && g.foxpic.TryGetValue(name, out atlas) && g.allatlas.TryGetValue(atlas, out col)) s.SetSprite(col, name);
		else trace("setpic: no pic " + name);
	}
	public static void setpic(GameObject o, string name) {
		if (o != null) setpic(o.GetComponent<tk2dBaseSprite>(), name);
	}
	public static void setpicmulti(Transform t, string name) {
		foreach (tk2dBaseSprite s in t.GetComponentsInChildren<tk2dBaseSprite>(true)) setpic(s, name);
	}
	public static void setalpha(tk2dBaseSprite s, float a) {
		if (s == null) return;
		Color c = s.color;
		c.a = a;
		s.color = c;
	}
	public static float getwid(Transform t) {
		return size(t).x;
	}
	public static float gethei(Transform t) {
		return size(t).y;
	}
	// world size of the sprites of an object and its active children
	static Vector2 size(Transform t) {
		if (t == null) return Vector2.zero;
		bool any = false;
		Vector2 min = Vector2.zero, max = Vector2.zero;
		foreach (tk2dBaseSprite s in t.GetComponentsInChildren<tk2dBaseSprite>()) {
			Bounds b = s.GetBounds();
			Vector3 sc = s.transform.lossyScale, p = s.transform.position;
			// Bounds are local, so the centre offset and extents are scaled by lossyScale: a
			// sprite at x 2 with centre 0.5, extent 0.5 and scale 2 spans 2 to 4.
			Vector2 c = new Vector2(p.x + b.center.x * sc.x, p.y + b.center.y * sc.y);
			Vector2 e = new Vector2(Mathf.Abs(b.extents.x * sc.x), Mathf.Abs(b.extents.y * sc.y));
			if (!any) {
				min = c - e;
				max = c + e;
				any = true;
			}
			min = new Vector2(Mathf.Min(min.x, c.x - e.x), Mathf.Min(min.y, c.y - e.y));
			max = new Vector2(Mathf.Max(max.x, c.x + e.x), Mathf.Max(max.y, c.y + e.y));
		}
		// Only active sprites are measured; with none, the size is zero.
		return max - min;
	}

	// positions
	public static float x(GameObject o) {
		return o.transform.localPosition.x;
	}
	public static float y(GameObject o) {
		return o.transform.localPosition.y;
	}
	public static float wx(GameObject o) {
		return o.transform.position.x;
	}
	public static void setx(GameObject o, float v) {
		Vector3 p = o.transform.localPosition;
		p.x = v;
		o.transform.localPosition = p;
	}
	public static void setpos(GameObject o, float px, float py) {
		o.transform.localPosition = new Vector3(px, py, o.transform.localPosition.z);
	}
	public static void setscale(Transform t, float sx, float sy) {
		t.localScale = new Vector3(sx, sy, t.localScale.z);
	}
	public static void setscale(GameObject o, float sx, float sy) {
		setscale(o.transform, sx, sy);
	}
	public static void setro(GameObject o, float angle) {
		o.transform.localEulerAngles = new Vector3(0, 0, angle);
	}
	public static void setlayer(GameObject o, string layer) {
		Renderer r = o == null ? null : o.GetComponent<Renderer>();
		if (r != null) r.sortingLayerName = layer;
	}
	public static Quaternion quaternion(float angle) {
		return Quaternion.Euler(0, 0, angle);
	}
	public static float findang(float x1, float y1, float x2, float y2) {
		return Mathf.Atan2(y2 - y1, x2 - x1) * Mathf.Rad2Deg;
	}
	public static float round(float v, int digits) {
		return (float)System.Math.Round(v, digits);
	}

	// random
	public static int random(int n) {
		// Gives 0 to n-1; an n of zero or less gives 0 rather than an empty range.
		return n <= 0 ? 0 : Random.Range(0, n);
	}
	public static float randomf(float f) {
		// Gives 0 to f inclusive, as Random.value can return 1.
		return Random.value * f;
	}
	// a shuffled deck per key: no repeat until the list is used up
	public static T getrandom<T>(List<T> list, string key) {
		List<int> deck;
		// A deck is rebuilt when missing or used up: a list of 3 gives three draws of distinct
		// indices, and the fourth draw reshuffles.
		if (!decks.TryGetValue(key, out deck) || deck.Count == 0) {
			deck = new List<int>();
			for (int i = 0; i < list.Count; i++) deck.Add(i);
			randomize(deck);
			decks[key] = deck;
		}
		int k = shift(deck);
		// If the list shrank since the deck was dealt, an index past its end falls back to a plain
		// random pick; an empty list leaves the deck empty, and shift then throws.
		return k < list.Count ? list[k] : list[random(list.Count)];
	}
	public static void resetrandom(object key = null) {
		// A string clears that one deck; any other value, null included, clears them all.
		if (key is string) decks.Remove((string)key);
		else decks.Clear();
	}
	public static void randomize<T>(List<T> list) {
		// Fisher-Yates: each slot from the end swaps with a random slot at or before it.
		for (int i = list.Count - 1; i > 0; i--) {
			int j = Random.Range(0, i + 1);
			T t = list[i];
			list[i] = list[j];
			list[j] = t;
		}
	}
	public static T shift<T>(List<T> list) {
		// Takes the front item; an empty list throws.
		T t = list[0];
		list.RemoveAt(0);
		return t;
	}

	// sound
	public static void playsound(string name, float vol = 1, float delay = 0) {
		// Mute is checked again when a delayed sound comes due, since the delayed call goes
		// through here too.
		if (g.mute || name == null || !g.foxsfx.ContainsKey(name)) return;
		if (delay > 0) {
			later(delay, () => playsound(name, vol));
			return;
		}
		// Falls back to the object named "sfx(Clone)" when none was recorded.
		if (sfxgo == null) sfxgo = GameObject.Find("sfx(Clone)");
		AudioSource src = sfxgo == null ? null : sfxgo.GetComponent<AudioSource>();
		if (src != null) src.PlayOneShot(g.foxsfx[name], vol);
	}
	public static music playloop(string name, float vol, bool loop, float fadein) {
		AudioClip clip;
		if (!g.foxsfx.TryGetValue(name, out clip)) {
			trace("playloop: no sound " + name);
			return null;
		}
		GameObject o = new GameObject("music " + name);
		music m = o.AddComponent<music>();
		m.play(clip, vol, loop, fadein);
		loops.RemoveAll(l => l == null);
		loops.Add(m);
		return m;
	}
	public static void stoploop(string name) {
		// Every loop with that clip name fades out over 0.3 s.
		foreach (music m in loops) if (m != null && m.clipname == name) m.fadeoutmusic(0.3f);
	}
	public static void playbuttonsfx() {
		playsound("zbutton");
	}
	public static void mute(bool b) {
		g.mute = b;
		foreach (music m in loops) if (m != null && m.src != null) m.src.mute = b;
		// The preference controller gets the opposite flag: audio enabled means not muted.
		Common.PlayerPreferenceController.Instance.SetIsAudioEnabled(!b);
	}
	public static void showsoundbutton() {
		GameObject b = GameObject.Find("buttonsound");
		if (b != null) setpic(b, g.mute ? "button_sound_off" : "button_sound_on");
	}

	// buttons, by group
	public static void disableallbuttons(int group) {
		List<tk2dUIItem> l;
		// Calling again for the same group appends; items already off are not recorded, so
		// enableallbuttons will not turn them on.
		if (!buttons.TryGetValue(group, out l)) buttons[group] = l = new List<tk2dUIItem>();
		foreach (tk2dUIItem it in Object.FindObjectsOfType<tk2dUIItem>()) {
			if (it.enabled) {
				it.enabled = false;
				l.Add(it);
			}
		}
	}
	public static void enableallbuttons(int group) {
		List<tk2dUIItem> l;
		if (!buttons.TryGetValue(group, out l)) return;
		// The group is forgotten, so a second enable does nothing.
		buttons.Remove(group);
		foreach (tk2dUIItem it in l) if (it != null) it.enabled = true;
	}
	public static void enablebutton(tk2dUIItem it) {
		if (it != null) it.enabled = true;
	}
	public static void enablebuttonsinchildren(GameObject o) {
		foreach (tk2dUIItem it in o.GetComponentsInChildren<tk2dUIItem>(true)) it.enabled = true;
	}
	public static void disablebuttonsinchildren(GameObject o) {
		foreach (tk2dUIItem it in o.GetComponentsInChildren<tk2dUIItem>(true)) it.enabled = false;
	}

	// screen
	public static void fadescreen(float speed, string colour) {
		Color c;
		// An unreadable colour string falls back to white.
		if (!ColorUtility.TryParseHtmlString(colour, out c)) c = Color.white;
		GameObject o = Resources.Load(g.resourcesdir + "prefabs/fadescreen") != null ? make("fadescreen", 0, 0) : null;
		if (o == null) {
			o = spriteobj("fadescreen", 0, 0, null);
			// The fallback is a sprite twice the screen size on layer "all" at order 9999; either
			// way, it is then centred on the camera.
			o.GetComponent<tk2dSprite>().scale = new Vector3(g.screenwid * 2, g.screenhei * 2, 1);
			sortit(o, "all", 9999);
		}
		Transform cam = camtr();
		if (cam != null) o.transform.position = new Vector3(cam.position.x, cam.position.y, 0);
		tk2dBaseSprite[] ss = o.GetComponentsInChildren<tk2dBaseSprite>();
		foreach (tk2dBaseSprite s in ss) s.color = c;
		// The duration is 1/speed/60 seconds, as if speed were alpha per frame at 60 fps: speed
		// 0.05 takes 20 frames, about 0.33 s. Speed is floored at 0.0001.
		float a = 1;
		// alpha 1 to 0 by speed a frame
		DOTween.To(() => a, v => {
			a = v;
			foreach (tk2dBaseSprite s in ss) if (s != null) s.color = new Color(c.r, c.g, c.b, v);
		}, 0f, 1f / Mathf.Max(0.0001f, speed) / 60f).SetEase(Ease.Linear).OnComplete(() => { if (o != null) Object.Destroy(o); });
	}
	public static void fadecover(bool show) {
		// The cover is found once and cached with its starting alpha, so every show fades back up
		// to that alpha.
		if (cover == null) {
			cover = GameObject.Find("cover");
			if (cover == null) return;
			tk2dBaseSprite s0 = cover.GetComponent<tk2dBaseSprite>();
			coveralpha = s0 != null ? s0.color.a : 1;
		}
		tk2dBaseSprite s = cover.GetComponent<tk2dBaseSprite>();
		// Stops a fade that is still running, so a hide mid-fade is not overwritten.
		DOTween.Kill("fadecover");
		if (!show) {
			cover.SetActive(false);
			setalpha(s, coveralpha);
			return;
		}
		cover.SetActive(true);
		if (s == null) return;
		float a = 0;
		setalpha(s, 0);
		DOTween.To(() => a, v => { a = v; setalpha(s, v); }, coveralpha, 0.3f).SetId("fadecover");
	}
	public static void pausegame(bool b) {
		// Stored as 1 or 0; foxmovieclip runs loop only at 0.
		g.paused = b ? 1 : 0;
	}
	public static void loadscene(string name) {
		SceneManager.LoadScene(name);
	}
	public static string currentscene() {
		return SceneManager.GetActiveScene().name;
	}
	static Transform camtr() {
		if (g.camera != null) return g.camera.transform;
		return Camera.main != null ? Camera.main.transform : null;
	}
	public static void cekscreenextents() {
		Transform cam = camtr();
		float cx = cam != null ? cam.position.x : 0;
		// Half a screen width on each side of the camera's x, or of 0 when there is no camera.
		g.camxmin = cx - g.hscreenwid;
		g.camxmax = cx + g.hscreenwid;
	}
	// frames the touch has been held
	public static void cekinput() {
		// Counts the consecutive frames button 0 is held and resets on release, so it must run
		// once per frame.
		g.mousepress = Input.GetMouseButton(0) ? g.mousepress + 1 : 0;
	}

	// effects
	public static void jiggle(Transform t, float power, float speed, float duration, int times, bool squash = true, float delay = 0) {
		if (t == null) return;
		Vector3 s0 = t.localScale;
		float k = 0;
		int n = Mathf.Max(1, times);
		DOTween.To(() => k, v => {
			k = v;
			if (t == null) return;
			// squash and stretch that dies down to the scale it had
			float w = (power - 1) * (1 - k) * Mathf.Cos(k * Mathf.PI * 2 * n * Mathf.Max(0.1f, speed));
			t.localScale = new Vector3(s0.x * (1 + w), squash ? s0.y / Mathf.Max(0.1f, 1 + w) : s0.y * (1 + w), s0.z);
		}, 1f, duration).SetEase(Ease.Linear).SetDelay(delay);
	}
	public static void popmessage(string text, float x, float y, Transform parent, string layer, int order, float rise, float duration) {
		GameObject o = Resources.Load(g.resourcesdir + "prefabs/popmessage") != null ? make("popmessage", x, y, parent, layer, order) : null;
		if (o == null) {
			o = child("popmessage", x, y, parent);
			o.AddComponent<TextMeshPro>();
			sortit(o, layer, order);
		}
		TMP_Text txt = o.GetComponentInChildren<TMP_Text>();
		if (txt != null) txt.text = text;
		if (rise != 0) o.transform.DOLocalMoveY(y + rise, duration);
		// Destroyed after duration whether or not it rises.
		kill(o, duration);
	}
	public static RaycastHit2D Raycast(Collider2D c, Vector2 origin, Vector2 dir, float distance) {
		// Only hits on the given collider count; with none, the result is a default hit whose
		// collider is null.
		foreach (RaycastHit2D h in Physics2D.RaycastAll(origin, dir, distance)) if (h.collider == c) return h;
		return default(RaycastHit2D);
	}
	static void later(float t, TweenCallback f) {
		float k = 0;
		// A tween from 0 to 1 serves as the timer, so delays follow DOTween's clock.
		DOTween.To(() => k, v => k = v, 1f, t).OnComplete(f);
	}

	// set-up
	public static void trace(string s) {
		Debug.Log(s);
	}
	public static void clearconsole() {
		try {
			// Clears only an interactive console; an IOException from Clear is ignored.
			if (!System.Console.IsOutputRedirected) System.Console.Clear();
		} catch (System.IO.IOException) {
		}
	}
	public static void setplatform(int p) {
		platform = p;
	}
	// forgets the objects remembered from an earlier boot
	public static void clearprefabs() {
		// Decks and depths are left as they are; resetrandom and clearsortingorders handle those.
		sfxgo = null;
		cover = null;
		loops.Clear();
		buttons.Clear();
	}
	public static void clearsortingorders() {
		depths.Clear();
	}
	public static void parseXMLfoxanimation(string name) {
		TextAsset ta = Resources.Load(g.resourcesdir + "foxani/" + name) as TextAsset;
		if (ta == null) {
			trace("parseXMLfoxanimation: no foxani " + name);
			return;
		}
		// XDocument.Parse throws on malformed XML, and nothing here catches it.
		g.foxani[name] = foxanimation.parse(name, ta.text);
	}
	// sorting order of every part: its depth, or its place in the animation
	public static void initfoxanidepth() {
		foreach (KeyValuePair<string, object> kv in g.foxani) {
			foxanimation.anim a = kv.Value as foxanimation.anim;
			if (a == null) continue;
			// For example, part a with depth 5 and part b with no depth at index 1 get 5 and 1.
			for (int i = 0; i < a.parts.Count; i++) depths[a.name + "/" + a.parts[i].name] = a.parts[i].depth >= 0 ? a.parts[i].depth : i;
		}
	}
	public static int depthof(string ani, string part, int index) {
		int v;
		// Falls back to the part's index when its depth was never registered.
		return depths.TryGetValue(ani + "/" + part, out v) ? v : index;
	}
}
