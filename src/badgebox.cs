/*
 * Badge that takes its index from the digits in its object name and shows picture "a" when that
 * achievement value is zero, or "b" otherwise. Each loop it tweens to 1.15 or back to 1.0 as
 * g.selecteditem matches or leaves it.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Text.RegularExpressions;

public class  badgebox:foxmovieclip
{
	
	private GameObject pic;
	private GameObject fx;
	private GameObject checkmark;

	TMPro.TextMeshPro text1;

	private float sizebig;
	private float sizenormal;
	private int idx;
	/// <summary>
	/// uda holds the current size, 1 for big and 0 for normal, so each tween starts only once per
	/// change.
	/// </summary>
	private int uda;

	public override void started()
	{
		idx = int.Parse(Regex.Replace(name.Replace("(Clone)",string.Empty), "[^0-9]", string.Empty));
		string suffix=(g.achievements[idx]==0)?"a":"b";
		fox.attachpic("badge"+idx+suffix,0,0,tr,"stats",400,0,0);

		sizebig=1.15f;
		sizenormal=1.0f;
		fox.setscale(tr,sizenormal,sizenormal);
		uda=0;

	}
	public override void loop()
	{


		if (g.selecteditem!=idx)
		{
			if (uda==1)
			{
				tr.DOScale(new Vector3(sizenormal,sizenormal,sizenormal),0.5f).SetEase(Ease.InOutBack);
				uda=0;
			}
	

		}
		else
		{
			if (uda==0)
			{
				tr.DOScale(new Vector3(sizebig,sizebig,sizebig),0.7f).SetEase(Ease.InOutBack);
				uda=1;
			}
	


		}
		
	}


	
}
