/*
 * Letter enemy: on start it joins the shared enemy list, shows a random letter in a random colour
 * and sits at a random height above the ground. Each frame it checks whether to remove itself, and
 * a hit pays coins and, if the word object accepts the letter, grows before removal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
public class  alphabet:enemy
{
	private string letter;
	public TextMeshPro txt1;
	public TextMeshPro txt2;
	public TextMeshPro word;

	public override void started()
	{
		StartCoroutine(begin());
	}

	private IEnumerator begin()
	{
		g.en.Add(this);

		sortinglayer = "m2";
		g.thingcount++;

		if (g.thingcount>20)
		{
			// Example: thingcount 100 gives 1-0.25=0.75, and from 224 on the scale stays at the
			// 0.44 floor.
			float ss=Mathf.Max(0.44f,1-0.0025f*g.thingcount);
			fox.setscale(tr,ss,ss);
		}

		letter=fox.getrandom(g.alphabets,"alphabets");
		txt1.text="<"+fox.getrandom(g.alphabetcolors,"alphabetcolors")+">"+letter;
		txt2.text=letter;

		r=-20+fox.random(40);

		y=g.ylandnormal+0.6f+fox.randomf(2.4f);
		g.nextperson=x+1.5f+fox.randomf(2.5f);

		yield return null;

		while (true)
		{
			cekout();
			yield return null;
		}

		
	}

	private void cekout()
	{

		if (g.bgnow<=10 || wx<g.camxmin-2)
		{
			die();
			return;	
		}

	}

	public override void hit()
	{

		// uda stops a second hit from paying coins twice.
		if (!uda) 
		{
			uda=true;
			int multi=3;
			
			fox.make("fxexplosion3",x,y,null,"all",0);
			commonclass.makecoins(go,multi*g.multiplier,0.3f);



			if (GameObject.Find("word").GetComponent<word>().cekgot(letter))
			{
				fox.make("fxletter",x,y,null,"all",0);
				y=Mathf.Max(y,g.ylandnormal+1.2f);
				tr.DOScale(new Vector2(2,2),1).SetEase(Ease.OutElastic).OnComplete(die);
	
			}
			else
			{
				die();
			}
			


		
		}
	}

}
