// Stand-in for DOTween Pro's DOTweenAnimation component: tweens its transform to endValueV3 and back.
using UnityEngine;

namespace DG.Tweening
{
	public enum DOTweenAnimationType { Move, LocalMove, Scale, Rotate }

	public class DOTweenAnimation : MonoBehaviour
	{
		public DOTweenAnimationType animationType;
		public Vector3 endValueV3;
		public float duration = 1;
		public Ease easeType = Ease.OutQuad;
		public bool autoPlay = true;
		Vector3? first;
		Tween tween;

		DOGetter<Vector3> Get()
		{
			Transform tr = transform;
			switch (animationType) {
			case DOTweenAnimationType.Move: return () => tr.position;
			case DOTweenAnimationType.LocalMove: return () => tr.localPosition;
			case DOTweenAnimationType.Scale: return () => tr.localScale;
			default: return () => tr.eulerAngles;
			}
		}

		void Play(Vector3 to)
		{
			Transform tr = transform;
			DOSetter<Vector3> set;
			switch (animationType) {
			case DOTweenAnimationType.Move: set = v => tr.position = v; break;
			case DOTweenAnimationType.LocalMove: set = v => tr.localPosition = v; break;
			case DOTweenAnimationType.Scale: set = v => tr.localScale = v; break;
			default: set = v => tr.eulerAngles = v; break;
			}
			if (tween != null) tween.Kill();
			tween = DOTween.Make(tr, Get(), set, to, duration).SetEase(easeType);
		}

		void Start()
		{
			if (autoPlay) DOPlay();
		}

		public void DOPlay()
		{
			if (first == null) first = Get()();
			Play(endValueV3);
		}

		/// <summary>
		/// Unlike DOTween Pro, which plays the same tween in reverse, this starts a new tween back
		/// to the value captured at the first play.
		/// </summary>
		public void DOPlayBackwards()
		{
			if (first == null) first = Get()();
			Play(first.Value);
		}
	}
}
