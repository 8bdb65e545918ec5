/*
 * Plays one clip through an AudioSource, adding one if none is set. Fades run over unscaled time,
 * so a pause with timeScale 0 does not stall them. fadeoutmusic fades the volume to zero and then
 * destroys the object; with no source or a time of zero, it destroys the object at once.
 */
using UnityEngine;

// A looping sound on its own object; fades in and out.
public class music : MonoBehaviour {
	public AudioSource src;
	public string clipname;
	float from, to, dur, t;
	bool kill;

	public void play(AudioClip clip, float vol, bool loop, float fadein) {
		if (src == null) src = gameObject.AddComponent<AudioSource>();
		clipname = clip.name;
		src.clip = clip;
		src.loop = loop;
		src.mute = g.mute;
		src.volume = fadein > 0 ? 0 : vol;
		src.Play();
		if (fadein > 0) fade(0, vol, fadein, false);
	}
	public void fadeoutmusic(float time) {
		if (src == null || time <= 0) {
			Destroy(gameObject);
			return;
		}
		fade(src.volume, 0, time, true);
	}
	void fade(float a, float b, float time, bool andkill) {
		from = a;
		to = b;
		dur = time;
		t = 0;
		kill = andkill;
	}
	void Update() {
		if (dur <= 0 || src == null) return;
		t += Time.unscaledDeltaTime;
		src.volume = Mathf.Lerp(from, to, t / dur);
		if (t >= dur) {
			dur = 0;
			if (kill) {
				src.Stop();
				Destroy(gameObject);
			}
		}
	}
}
