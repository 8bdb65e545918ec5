/*
 * Coin pickup that checks once a second and removes itself once past the camera's left edge. Any
 * trigger contact pays three times the multiplier in coins, shows them popping, then removes it.
 */
using System.Collections;
using UnityEngine;

public class  bigcoin:foxmovieclip
{
	
	public override void started()
	{
		
		StartCoroutine(begin());

	}

	private IEnumerator begin()
	{
		

		while (true)
		{
			yield return new WaitForSeconds(1);
			
			if (wx<g.camxmin-1.5f)
			{
				die();
			}
			
			
		}
		
	}

	protected void OnTriggerEnter2D(Collider2D other)
	{
	

		int multi=3;
		commonclass.makecoins(go,multi*g.multiplier,-0.8f);
		commonclass.popcoins(multi*g.multiplier,wx,wy+1);
		this.die();

	}
}
