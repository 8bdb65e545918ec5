/*
 * Bus that drives right along the ground and attaches a roof animation after 35 loop calls. It
 * removes itself when g.bgnow exceeds 10 or d drops below -100.
 */
using UnityEngine;
using DG.Tweening;
using Assets.Brirozo;

public class  bus:foxmovieclip
{
	
	private float xs;
	public override void started()
	{
		d=35;
		xs=0.4f;

		fox.playsound("zbus",1,0);

	}

	public override void loop()
	{
		d--;
		move();

		if (d==0)
		{
			fox.attachani(g.playername+"roof",-2.4f,2.44f,tr,"all");
		}
	}

	private void move()
	{
		x+=xs;
		y=g.yland-fox.randomf(0.03f);

		if (g.bgnow>10 || (d<-100))
		{
			die();


		}
	}
}
