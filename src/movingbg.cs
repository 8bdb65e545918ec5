/*
 * A parallax layer whose y follows the camera's y scaled by ydiv and wraps at the screen height;
 * with ydiv 0.5 and the camera at y 2, y becomes -1, because C# % keeps the sign.
 */
using UnityEngine;
using Fox;

public class movingbg : foxmovieclip {
	public float ydiv;
	float ynow;
	float ypos;

	public override void started () {
		y = 0;
		ypos = y;
		ynow = 0;
	}
	public override void loop() {
		if (ynow != ydiv * -g.camera.transform.localPosition.y) {
			ynow = ydiv * -g.camera.transform.localPosition.y;
			y = (ypos + ynow) % g.screenhei;
		}
	}
}
