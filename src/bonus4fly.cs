/*
 * Flying helper that eases toward a swaying spot ahead of and above the player. After a ten-call
 * lead-in it starts aiming: it picks enemies two to five units ahead of the player, stores the
 * pick in g.targeted and frames it with a red box and corner markers. A coroutine casts a ray
 * toward the box each frame and stretches a flickering laser to the hit point. Once the player's
 * state passes 3, or bd runs out while the player is in state 1 with ys above 0.14, everything is
 * hidden, g.targeted is cleared, and the helper flies off right and removes itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Brirozo;
using DG.Tweening;
using UnityEngine;

public class  bonus4fly:foxmovieclip
{
	public GameObject laser;
	public tk2dSprite lasersprite;
	public GameObject redbox;
	public GameObject redboxcorner1;
	public GameObject redboxcorner2;
	public GameObject redboxcorner3;
	public GameObject redboxcorner4;
	public tk2dSlicedSprite redboxsprite;
	public Collider2D redboxcoll;

	private Vector2 dir;
	private RaycastHit2D hitinfo;
	private float xs;
	private float nx;
	private float ny;
	private float distance;
	private float radius;
	private float alpa;
	private float xspace;
	private float yspace;

	private List<enemy> targets=new List<enemy>();
	private enemy oldtarget;
	/// <summary>
	/// state 0 is the lead-in, 1 is following and aiming, and 2 is flying away.
	/// </summary>
	private int state;
	/// <summary>
	/// Countdown copied from g.boberttime when aiming starts; once it drops below 80 the closing
	/// sound plays once.
	/// </summary>
	private int bd;
	private bool udabye;
	
	public override void started()
	{
		this.sortinglayer="m3";
		this.sortingorder=0;
		act="bonus4fly";

		radius=g.p.rayradius*3;

		state=0;
		xs=0.5f;

		d=10;

		sway();

		fox.playsound("zbobert",1,0);
		fox.playsound("zbonus4",1,0.2f);

		StartCoroutine(drawlaser());
		

	}

	public override void loop()
	{
		
		if (state==0)
		{
			follow();
			d--;
			if (d<0)
			{
				bd=g.boberttime;
				d=0;
				state=1;
			}
		}
		else if (state==1)
		{
			follow();
			aim();
			cekout();
		}
		else if (state==2)
		{
			move();
		}
	}

	private void cekout()
	{
		bd--;
		if (bd<80 && !udabye && g.p.state<=3)
		{
			fox.playsound("zbonus4end",1,0);
			udabye=true;
		}
		if (g.p.state>3 || ((bd<0) && (g.p.state==1) && (g.p.ys>0.14f)))
		{
			laser.SetActive(false);
			redbox.SetActive(false);
			redboxcorner1.SetActive(false);
			redboxcorner2.SetActive(false);
			redboxcorner3.SetActive(false);
			redboxcorner4.SetActive(false);
			fox.playsound("zbobert",1,0);
			g.targeted=null;
			state=2;
		}

	}

	private void move()
	{
		
		x+=xs;

		if (x>g.camxmax+10)
		{
			die();
		}

	}

	private void follow()
	{

		nx=g.p.x+2.5f+xspace;
		ny=g.ylandnormal+3f+yspace;

		// Each call covers a tenth of the remaining distance, so the helper slows as it nears the
		// spot.
		x=x+(nx-x)/10;
		y=y+(ny-y)/10;

		// While following, g.nextbonus stays at least 20 units past g.xnow.
		g.nextbonus=Mathf.Max(g.nextbonus,g.xnow+20);

	}

	private void findtarget()
	{
		g.targeted=null;
		targets.Clear();

		for (int i=0;i<g.en.Count;i++)
		{
			if (g.en[i].x>g.p.x+2f && g.en[i].x<g.p.x+5f)
			{
				targets.Add(g.en[i]);
			}
		}

		if (targets.Count>0)
		{
			for (int i=0;i<targets.Count;i++)
			{
				// A bonus object, or nama en36 or en37, is picked ahead of any other candidate.
				if (targets[i].name.Contains("bonus") || targets[i].nama=="en36" || targets[i].nama=="en37")
				{
					g.targeted=targets[i];
					break;
				}
	
			}

			if (g.targeted==null)
			{
				fox.randomize(targets);

				// After shuffling, the first candidate is taken only if its nama differs from the
				// last target's; otherwise g.targeted stays null until the next search.
				if (oldtarget==null || targets[0].nama!=oldtarget.nama)
				{
					g.targeted=fox.shift(targets);

				}
			}
			

			fox.playsound("zaim",1,0);
			// d sets the time to the next search, and the box shows only while d>10, so it hides
			// for the last ten calls.
			d=20;

		}
		
	}

	private void aim()
	{
		

		if (g.p.state!=1)
		{
			laser.SetActive(false);
			redbox.SetActive(false);
			redboxcorner1.SetActive(false);
			redboxcorner2.SetActive(false);
			redboxcorner3.SetActive(false);
			redboxcorner4.SetActive(false);
		}
		else
		{
			d--;
			

			// A target that has fallen behind the player forces a new search at once.
			if (g.targeted!=null && g.targeted.x<g.p.x+1f)
			{
				d=0;
			}
			
			if (d<=0)
			{
				oldtarget=g.targeted;
				findtarget();
			}

			if (g.targeted!=null && d>10)
			{
				redbox.transform.position=new Vector2(g.targeted.tr.position.x,g.targeted.tr.position.y+0.1f);
				redboxsprite.dimensions=new Vector2(g.targeted.wid*100+10,g.targeted.hei*100+10);
					fox.setpos(redboxcorner1,fox.x(redbox)-0.5f*g.targeted.wid,fox.y(redbox)+g.targeted.hei);
					fox.setpos(redboxcorner2,fox.x(redbox)+0.5f*g.targeted.wid,fox.y(redbox)+g.targeted.hei);
					fox.setpos(redboxcorner3,fox.x(redbox)-0.5f*g.targeted.wid,fox.y(redbox));
					fox.setpos(redboxcorner4,fox.x(redbox)+0.5f*g.targeted.wid,fox.y(redbox));
				

				redbox.SetActive(true);
				redboxcorner1.SetActive(true);
				redboxcorner2.SetActive(true);
				redboxcorner3.SetActive(true);
				redboxcorner4.SetActive(true);
	
				
				
				
			}
			else
			{
				redbox.SetActive(false);
				redboxcorner1.SetActive(false);
				redboxcorner2.SetActive(false);
				redboxcorner3.SetActive(false);
				redboxcorner4.SetActive(false);
			
			}

			
		}


		
	}

	private IEnumerator drawlaser()
	{
		while (true)
		{

			if (redbox.active)
			{
				// Aims at the box position, raised by a small share of its height.
				dir=new Vector3(redbox.transform.position.x,redbox.transform.position.y+0.005f*redboxsprite.dimensions.y,1)-tr.position;
				dir=dir.normalized;

				hitinfo=fox.Raycast(redboxcoll,tr.position,dir,Mathf.Infinity);
				
				if (hitinfo)
				{
					laser.SetActive(true);

					fox.setro(laser,fox.findang(wx,wy,hitinfo.point.x,hitinfo.point.y));

					lasersprite.scale=new Vector3((hitinfo.distance+0.01f)*10,1,1);
					// Alpha is one of 0, 0.2, 0.4, 0.6 or 0.8, picked again each frame, so laser
					// and box flicker.
					alpa=fox.random(5)*0.2f;
					fox.setalpha(lasersprite,alpa);
					fox.setalpha(redboxsprite,alpa);
				}
				else
				{
					laser.SetActive(false);
				}
			}
			else
			{
				laser.SetActive(false);
			}

			


			
			// The laser loop ends once the helper is flying away.
			if (state==2) 
			{
				yield break;
			}

			yield return null;

		}

	}


	private void sway()
	{
		DOTween.Kill("bobxspace");
		DOTween.Kill("bobyspace");


		// xspace and yspace yoyo forever up to 1.8 and 1.2. Their ids let sway and removed kill
		// them by name.
		DOTween.To(()=> xspace,x=> xspace=x,1.8f,0.8f).SetLoops(-1,LoopType.Yoyo).SetId("bobxspace");
		DOTween.To(()=> yspace,x=> yspace=x,1.2f,1.2f).SetLoops(-1,LoopType.Yoyo).SetId("bobyspace");

	}

	public override void removed()
	{

		// Clears the shared target so it does not outlive this helper.
		g.targeted=null;
		DOTween.Kill("bobxspace");
		DOTween.Kill("bobyspace");
		base.removed();
	}
}
