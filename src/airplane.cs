/*
 * Moves left 0.3 units each loop and dies once it is more than 42 units left of g.camxmin.
 */
using UnityEngine;

public class airplane : foxmovieclip {
    private float xs;

    public override void started() {
        xs = -0.3f;
    }

    public override void loop() {
        move();
    }

    private void move() {
        x = x + xs;

        if (x < g.camxmin - 42) die();
    }
}
