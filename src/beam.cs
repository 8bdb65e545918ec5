/*
 * Beam parented to an enemy and widened to five times its wid. It opens vertically on start, and
 * grow or shrink kill the running tween first.
 */
using UnityEngine;
using DG.Tweening;

public class  beam:foxmovieclip
{
	private enemy parent;

	public override void started()
	{
		parent=tr.parent.GetComponent<enemy>();
		sprite.scale=new Vector2(parent.wid*5,1);
		scaleY=0.1f;
		tr.DOScaleY(1.6f,0.5f).SetEase(Ease.OutQuad).SetAutoKill(true);
	}

	public void grow()
	{
		DOTween.Kill(tr);
		if (sprite!=null)
		{
			fox.setpic(sprite,"beam2");
		}
		tr.DOScale(new Vector2(1.4f,3),0.5f).SetEase(Ease.OutQuad).SetAutoKill(true);
	}

	public void shrink()
	{
		DOTween.Kill(tr);
		tr.DOScaleY(0.01f,0.3f).SetEase(Ease.OutQuad).SetAutoKill(true);
	}

}
