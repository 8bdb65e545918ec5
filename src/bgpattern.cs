/*
 * Fills nine staggered rows at start, then adds one new row at the top every 120 loop calls.
 */
using UnityEngine;
using DG.Tweening;

public class  bgpattern:foxmovieclip
{
	private int delay;
	private float ystart;
	private float xspacing;
	private float yspacing;

	public override void started()
	{



		xspacing=0.55f;
		yspacing=0.62f;
		ystart=3;

		d=delay=120;
		for(int i=0;i<9;i++)
		{
			fox.make("patternrow",-i*xspacing,ystart-i*yspacing,null);
		}

	}

	public override void loop()
	{
		d--;
		if (d==0)
		{
			d=delay;
			fox.make("patternrow",0,ystart,null);
		}

	}


}
