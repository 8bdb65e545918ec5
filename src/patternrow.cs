/*
 * Drifts down and to the left by 0.005 per frame on each axis and dies once y falls below -3.
 */
using UnityEngine;
using Fox;

public class patternrow : foxmovieclip {
	float xs;
	float ys;

	public override void started () {
		xs = -0.005f;
		ys = -0.005f;
	}
	public override void loop() {
		x += xs;
		y += ys;
		if (y < -3) {
			die ();
		}
	}
}
