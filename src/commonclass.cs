/*
 * Static helpers kept in the shared g state: makecoins and popscoremessage add to g.got, while
 * popcoins only shows a rising "+n" label. achievement and addpaiditem store unlocks in
 * PlayerPrefs, and loadhighscore and savehighscore move coins, choices, items, achievements and
 * the best score between g and PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TMPro;

// Calls shared by the game's scripts: coins, popups, achievements, saved progress.
public static class commonclass {
	public static int highscore;

	static bool has(string prefab) {
		// Lets a visual be skipped when its prefab is absent, without going through fox.make and
		// its log.
		return Resources.Load(g.resourcesdir + "prefabs/" + prefab) != null;
	}
	// the run earns the coins
	public static void makecoins(GameObject go, int n, float y) {
		g.got += n;
		if (go != null && has("coin")) {
			Vector3 p = go.transform.position;
			fox.make("coin", p.x, p.y + y);
		}
	}
	public static void popcoins(int n, float x, float y) {
		pop("+" + n, x, y, 0);
	}
	public static void popscoremessage(int n, float x, float y, float delay) {
		g.got += n;
		pop("+" + n, x, y, delay);
	}
	// a "+n" that rises and goes
	static void pop(string s, float x, float y, float delay) {
		// Without the prefab, a bare object with a TextMeshPro stands in.
		GameObject o = has("popcoins") ? fox.make("popcoins", x, y) : new GameObject("popcoins");
		o.transform.position = new Vector3(x, y, 0);
		TextMeshPro t = o.GetComponentInChildren<TextMeshPro>();
		if (t == null) t = o.AddComponent<TextMeshPro>();
		t.text = s;
		// Rises one unit over 0.8 s after the delay, with a negative delay counting as zero, then
		// destroys itself.
		o.transform.DOLocalMoveY(y + 1, 0.8f).SetDelay(Mathf.Max(0, delay)).SetEase(Ease.OutQuad).OnComplete(() => Object.Destroy(o));
	}
	public static void removeobject(string name) {
		removeobject(name, 0);
	}
	// found now, rises away after the delay
	public static void removeobject(string name, float delay) {
		GameObject o = GameObject.Find(name);
		if (o == null) return;
		o.transform.DOLocalMoveY(o.transform.localPosition.y + 8, 0.4f).SetDelay(delay).SetEase(Ease.InBack).OnComplete(() => Object.Destroy(o));
	}
	public static void achievement(int n) {
		// An unlocked achievement is left alone; a new one saves everything at once.
		if (g.achievements[n] != 0) return;
		g.achievements[n] = 1;
		savehighscore();
	}
	public static void loadscene(string name) {
		fox.loadscene(name);
	}
	public static void removepeopleafter(float x) {
		// Walks a copy of g.en, because removed() edits g.en as people are destroyed.
		foreach (enemy e in new List<enemy>(g.en)) {
			if (e != null && e.x > x) e.die();
		}
	}
	// the person furthest right before the newest one, which is placing itself
	public static enemy lastperson() {
		enemy last = null;
		// Stops before the last entry, so with one person in g.en the result is null.
		for (int i = 0; i < g.en.Count - 1; i++) {
			enemy e = g.en[i];
			if (e != null && (last == null || e.x > last.x)) last = e;
		}
		return last;
	}
	public static void setnextperson(float x) {
		g.nextperson = x;
	}
	// marks a bonus
	public static void highlight(enemy e) {
		fox.make("beam", 0, 0, e.tr);
	}
	public static void loadhighscore() {
		// Stored values win; a missing key keeps the value g already holds, except highscore,
		// which falls back to 0.
		g.coins = PlayerPrefs.GetInt("coins", g.coins);
		g.chosencharacter = PlayerPrefs.GetInt("character", g.chosencharacter);
		g.chosenbackground = PlayerPrefs.GetInt("background", g.chosenbackground);
		highscore = PlayerPrefs.GetInt("highscore", 0);
		for (int i = 0; i < g.itempaid.Length; i++) g.itempaid[i] = PlayerPrefs.GetInt("item" + i, g.itempaid[i]);
		for (int i = 0; i < g.achievements.Length; i++) g.achievements[i] = PlayerPrefs.GetInt("achievement" + i, g.achievements[i]);
	}
	public static void savehighscore() {
		// The run's g.got raises the best score before everything is written and flushed.
		if (g.got > highscore) highscore = g.got;
		PlayerPrefs.SetInt("coins", g.coins);
		PlayerPrefs.SetInt("character", g.chosencharacter);
		PlayerPrefs.SetInt("background", g.chosenbackground);
		PlayerPrefs.SetInt("highscore", highscore);
		for (int i = 0; i < g.itempaid.Length; i++) PlayerPrefs.SetInt("item" + i, g.itempaid[i]);
		for (int i = 0; i < g.achievements.Length; i++) PlayerPrefs.SetInt("achievement" + i, g.achievements[i]);
		PlayerPrefs.Save();
	}
	public static void addpaiditem(int idx) {
		// Writes only this item, unlike savehighscore.
		g.itempaid[idx] = 1;
		PlayerPrefs.SetInt("item" + idx, 1);
		PlayerPrefs.Save();
	}
}
