/*
 * Sets its animation to the player name followed by "rider1".
 */
using UnityEngine;
using DG.Tweening;

public class  bonus5rider1:foxmovieclip
{
	
	public override void started()
	{
		
		this.act=g.playername+"rider1";

	}
}
