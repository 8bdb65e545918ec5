/*
 * Drifts right 0.015 and up 0.02 each loop on layer "m4" with act "bonus3" and r 20, and dies once
 * g.p.x passes its x by more than 10.
 */
using UnityEngine;

public class alanflyaway : foxmovieclip {

    private float xs;
    private float ys;

    public override void started() {
        sortinglayer = "m4";
        sortingorder = 0;
        act = "bonus3";
        r = 20;
        xs = 0.015f;
        ys = 0.02f;	
    }

    public override void loop()
	{
	    x += xs;
	    y += ys;
	
	    if (g.p.x - x > 10) die();
    }
}
