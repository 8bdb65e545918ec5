/*
 * Running bonus held in g.tina that moves right along the ground for up to 500 calls. It ends
 * early once d is under 100 and no enemy lies two to five units ahead. After that it slows down,
 * frees g.tina and, 40 calls past the end, waits to leave the camera. Step frames shake the
 * camera, and trigger contact calls hitcar on the touched enemy.
 */
using UnityEngine;
using DG.Tweening;

public class  bonus5run:foxmovieclip
{
	public GameObject coinsource;

	private int state;
	private int framenow;
	private float xs;
	
	public override void started()
	{
		this.sortinglayer="m3";
		this.sortingorder=0;
		g.tina=this;
		state=1;
		xs=0.2f;
		d=500;
		act="bonus5run";

	}

	public override void loop()
	{
		if (state==1)
		{
			move();			
		}
		else if (state==2)
		{
			cekout();
		}

	}

	private void move()
	{
		x+=xs;
		y=g.yland-fox.randomf(0.03f);

		d--;

		if (d>0 && d<100)
		{
			bool ready=true;
			for (int i=0;i<g.en.Count;i++)
			{
				if (g.en[i].x>x+2 && g.en[i].x<x+5)
				{
					ready=false;
					break;
				}
			}

			if (ready) d=0;
		}

		if (d==0)
		{
			act="bonus5runend";
		}
		if (d<0)
		{
			// Speed drops by 10% each call: 0.2 falls to about 0.003 by d=-40.
			xs*=0.9f;

			if (d==-5)
			{
				g.tina=null;
				g.nextbonus=Mathf.Max(g.nextbonus,g.xnow+20);
			}
			
			if (d==-40)
			{
				state=2;
			}
			
		}

		framenow=fox.getcurrentframe(actgo);
		if (state==1 && d>-20)
		{
			if (framenow==16 || framenow==36)
			{
				fox.playsound("zdinostep",1,0);
				g.camera.transform.GetComponent<followplayer>().shakecam(10);
			}
		}

	}

	private void cekout()
	{

		if (x<g.camxmin-7)
		{
			die();
		}

	}

	public override void removed()
	{
		g.tina=null;
	}

	protected void OnTriggerEnter2D(Collider2D other)
	{

		if (other.transform.parent.GetComponent<enemy>()!=null)
		{
			other.transform.parent.GetComponent<enemy>().hitcar();
		}



	}
}
