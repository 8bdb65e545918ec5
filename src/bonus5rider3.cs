/*
 * Sets its animation to the player name followed by "rider3".
 */
using UnityEngine;
using DG.Tweening;

public class  bonus5rider3:foxmovieclip
{
	
	public override void started()
	{
		
		this.act=g.playername+"rider3";

	}
}
