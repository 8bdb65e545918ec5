/*
 * Checks once a second and removes itself once ten units past the camera's left edge.
 */
using System.Collections;
using UnityEngine;

public class  bigcoins:foxmovieclip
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
			
			if (wx<g.camxmin-10f)
			{
				die();
			}
			
			
		}
		
	}

}
