/*
 * Flashes the text through six colours, changing every 2 frames. The counter resets to 2 each time
 * it reaches 0, so the loop never exits and runs for as long as the object lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Fox;

public class newbestscore : foxmovieclip {
	public TextMeshPro txt;
	List<Color> colors;
	int idx;

	public newbestscore() {
		colors = new List<Color> ();
		colors.Add (new Color (1f, 0.33f, 0.67f));
		colors.Add (new Color (1, 0.96f, 0));
		colors.Add (new Color (0, 1, 0.2f));
		colors.Add (new Color (0.2f, 0.84f, 1));
		colors.Add (new Color (0.9f, 0.6f, 0.94f));
		colors.Add (new Color (1, 0.4f, 0));
	}
	public override void started () {
		StartCoroutine (begin ());
	}
	IEnumerator begin () {
		idx = 0;
		d = 1;
		while (d > 0) {
			d--;
			if (d == 0) {
				d = 2;
				txt.color = colors [idx];
				idx++;
				if (idx >= colors.Count) {
					idx = 0;
				}
			}
			yield return null;
		}
	}
}
