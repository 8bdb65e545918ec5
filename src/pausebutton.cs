/*
 * Opens the pause screen under g.stats only when the game isn't paused or ended, at least one jump
 * has been made, the player state is neither 99 nor 80, and the player isn't trampolining.
 */
using UnityEngine;
using Fox;

public class pausebutton : foxmovieclip {

	void OnMouseDown() {
		if (g.paused == 0 && g.endgame == 0 && g.jumpcount > 0 && g.p.state != 99 && g.p.state != 80 && !g.p.trampolining) {
			fox.make("pausescreen", 0, 0, g.stats);
			fox.playbuttonsfx ();
		}
	}
}
