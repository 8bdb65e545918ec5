using DG.Tweening;
using UnityEngine;

// The game's own tween check on a transform.
public static class foxtween {
	public static bool IsTweening(this Transform tr) {
		return tr != null && DOTween.IsTweening(tr);
	}
}
