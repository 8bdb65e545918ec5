/*
 * Endless background strips. Once a slice's left edge comes into view, it spawns the next slice of
 * the same prefab right after its own width. After that it checks every half second whether it has
 * scrolled off to the left and removes itself. Objects tagged sky use the screen half-width
 * instead of the camera bounds. Subclasses set the prefab name and take pictures from shared lists
 * in turn through a global index that wraps, so the sequence carries on from slice to slice; some
 * also keep or drop an optional item child.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class  bgslice:foxmovieclip
{
	public string prefabname;

	/// <summary>
	/// uda stays true once the next slice exists, so re-enabling this object does not spawn a
	/// second one.
	/// </summary>
	private bool uda=false;
	
	/// <summary>
	/// The coroutines start in OnEnable, so they start again each time the object is re-enabled.
	/// </summary>
	void OnEnable ()
	{
	
		if (go.tag=="sky")
		{
			StartCoroutine(cekout2());
		}
		else
		{
			StartCoroutine(cekout1());
		}

	}

	private IEnumerator cekout1()
	{

		if (!uda)
		{
			yield return null;

			wid=fox.getwid(tr);

			while (true)
			{
				yield return null;

				if (wx<g.camxmax)
				{
					// The new slice starts at x plus width, minus 0.01, so neighbouring slices
					// overlap slightly instead of leaving a gap.
					fox.make(prefabname,fox.round(x+wid,2)-0.01f,y,tr.parent);
	
					uda=true;
					
					break;
				}
			}
		}

	
		
		while (true)
		{
			yield return new WaitForSeconds(0.5f);

			// Same as wx+wid < camxmin-2: removal waits until the right edge is two units past the
			// camera's left edge.
			if (wx+wid+1<g.camxmin-1)
			{
				die();
			}
		}
		
	}

	private IEnumerator cekout2()
	{
		
		if (!uda)
		{
			yield return null;

			wid=fox.getwid(tr);

			while (true)
			{
				yield return null;


				// A sky slice spawns its successor once its left edge is inside the right screen
				// edge.
				if (wx<g.hscreenwid)
				{
				
					fox.make(prefabname,fox.round(x+wid,2)-0.01f,y,tr.parent);
	
					uda=true;
					
					break;
				}
			}
		}

	
		
		while (true)
		{
			yield return new WaitForSeconds(0.5f);


			// Removed once its right edge passes the left screen edge.
			if (wx+wid<-g.hscreenwid)
			{
				die();
			}
		}
		
	}
	
}
public class  bgslicedeserthills:bgslice
{
	public override void started()
	{

		prefabname="deserthills";
		fox.setpic(go,g.bgslicedeserthills[g.bgslicedeserthillsindex]);
		// Modulo wraps the shared index: with 4 pictures it runs 0,1,2,3,0, and the next slice
		// carries on from there.
		g.bgslicedeserthillsindex=(g.bgslicedeserthillsindex+1)%g.bgslicedeserthills.Count;
	}


}
public class  bgslicedesertland1:bgslice
{
	public override void started()
	{



		prefabname="desertland1";
		fox.setpic(go,g.bgslicedesertland1[g.bgslicedesertland1index]);
		g.bgslicedesertland1index=(g.bgslicedesertland1index+1)%g.bgslicedesertland1.Count;

		if (tr.Find("item"))
		{
			// The index tested here has already been stepped. The speed sign needs index 3 and
			// fox.random(100) above 80; in every other case the item child is destroyed.
			if (g.bgslicedesertland1index==3 && fox.random(100)>80)
			{
				fox.setpic(tr.Find("item").GetComponent<tk2dSprite>(),"speedsign");
			}
			else
			{
				Destroy(tr.Find("item").gameObject);
			}
		}
		

	}
}
public class  bgslicedesertland2:bgslice
{
	public override void started()
	{
		

		prefabname="desertland2";
		fox.setpic(go,g.bgslicedesertland2[g.bgslicedesertland2index]);
		g.bgslicedesertland2index=(g.bgslicedesertland2index+1)%g.bgslicedesertland2.Count;

		if (tr.Find("item"))
		{
			// Above 50 the item gets a random picture from the list; otherwise it is destroyed.
			if (fox.random(100)>50)
			{
				fox.setpic(tr.Find("item").GetComponent<tk2dSprite>(),fox.getrandom(g.bgslicedesertland2item,"bgslicedesertland2item"));
			}
			else
			{
				Destroy(tr.Find("item").gameObject);
			}
		}
		
		
	}
}
public class  bgslicedesertroad:bgslice
{
	public override void started()
	{


		prefabname="desertroad";
		fox.setpic(go,g.bgslicedesertroad[g.bgslicedesertroadindex]);
		g.bgslicedesertroadindex=(g.bgslicedesertroadindex+1)%g.bgslicedesertroad.Count;
	}

}
public class  bgslicedrawing:bgslice
{
	public override void started()
	{



		prefabname="bgdrawing";
		fox.setpic(go,g.bgslicedrawing[g.bgslicedrawingindex]);
		g.bgslicedrawingindex=(g.bgslicedrawingindex+1)%g.bgslicedrawing.Count;
	}
}
public class  bgslicefair1:bgslice
{
	public override void started()
	{


		prefabname="fair1";
		fox.setpic(go,g.bgslicefair1[g.bgslicefair1index]);
		g.bgslicefair1index=(g.bgslicefair1index+1)%g.bgslicefair1.Count;
	}
}
public class  bgslicefair2:bgslice
{
	public override void started()
	{


		prefabname="fair2";
		fox.setpic(go,g.bgslicefair2[g.bgslicefair2index]);
		g.bgslicefair2index=(g.bgslicefair2index+1)%g.bgslicefair2.Count;
	}
}
public class  bgslicefence:bgslice
{
	public override void started()
	{

		
		prefabname="fence";
		fox.setpic(go,g.bgslicefence[g.bgslicefenceindex]);
		g.bgslicefenceindex=(g.bgslicefenceindex+1)%g.bgslicefence.Count;
	}
}
public class  bgsliceparkgrass1:bgslice
{
	public override void started()
	{



		prefabname="parkgrass1";
		fox.setpic(go,g.bgsliceparkgrass1[g.bgsliceparkgrass1index]);
		g.bgsliceparkgrass1index=(g.bgsliceparkgrass1index+1)%g.bgsliceparkgrass1.Count;

		if (tr.Find("item"))
		{
			
			if (fox.random(100)>50)
			{
				fox.setpic(tr.Find("item").GetComponent<tk2dSprite>(),fox.getrandom(g.parkgrass1item,"parkgrass1item"));
			}
			else
			{
				Destroy(tr.Find("item").gameObject);
			}
			

		}
		
	}
}
public class  bgsliceparkgrass2:bgslice
{
	public override void started()
	{

		
		prefabname="parkgrass2";
		fox.setpic(go,g.bgsliceparkgrass2[g.bgsliceparkgrass2index]);
		g.bgsliceparkgrass2index=(g.bgsliceparkgrass2index+1)%g.bgsliceparkgrass2.Count;
	}
}
public class  bgsliceparkpath:bgslice
{
	public override void started()
	{


		prefabname="parkpath";
		fox.setpic(go,g.bgsliceparkpath[g.bgsliceparkpathindex]);
		g.bgsliceparkpathindex=(g.bgsliceparkpathindex+1)%g.bgsliceparkpath.Count;
	}
}
public class  bgsliceparktrees1:bgslice
{
	public override void started()
	{


		prefabname="parktrees1";
		fox.setpic(go,g.bgsliceparktrees1[g.bgsliceparktrees1index]);
		g.bgsliceparktrees1index=(g.bgsliceparktrees1index+1)%g.bgsliceparktrees1.Count;
	}
}
public class  bgsliceparktrees2:bgslice
{
	public override void started()
	{


		prefabname="parktrees2";
		fox.setpic(go,g.bgsliceparktrees2[g.bgsliceparktrees2index]);
		g.bgsliceparktrees2index=(g.bgsliceparktrees2index+1)%g.bgsliceparktrees2.Count;
	}
}
public class  bgslicespace:bgslice
{
	public override void started()
	{

		prefabname="space";
		fox.setpic(go,g.bgslicespace[g.bgslicespaceindex]);
		g.bgslicespaceindex=(g.bgslicespaceindex+1)%g.bgslicespace.Count;
	}
}
public class  bgslicestreet:bgslice
{
	public override void started()
	{



		prefabname="street";
		fox.setpic(go,g.bgslicestreet[g.bgslicestreetindex]);
		g.bgslicestreetindex=(g.bgslicestreetindex+1)%g.bgslicestreet.Count;
	}
}
public class  bgslicevoid:bgslice
{
	public override void started()
	{


		prefabname="void";
		fox.setpic(go,g.bgslicevoid[g.bgslicevoidindex]);
		g.bgslicevoidindex=(g.bgslicevoidindex+1)%g.bgslicevoid.Count;
	}
}
public class  bgslicewhitewall:bgslice
{
	public override void started()
	{


		prefabname="whitewall";
		fox.setpic(go,g.bgslicewhitewall[g.bgslicewhitewallindex]);
		g.bgslicewhitewallindex=(g.bgslicewhitewallindex+1)%g.bgslicewhitewall.Count;
	}
}
