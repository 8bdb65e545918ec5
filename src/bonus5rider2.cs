/*
 * Sets its animation to the player name followed by "rider2".
 */
using UnityEngine;
using DG.Tweening;

public class  bonus5rider2:foxmovieclip
{
	
	public override void started()
	{
		
		this.act=g.playername+"rider2";

	}
}
