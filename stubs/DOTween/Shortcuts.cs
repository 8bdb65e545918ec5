// Stand-in for DOTween (DG.Tweening): the Transform shortcuts and the chain settings the game uses.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static Vector3 With(Vector3 v, int i, float f)
		{
			if (i == 0) v.x = f; else v.y = f;
			return v;
		}

		public static Tweener DOMoveX(this Transform tr, float endValue, float duration)
		{
			return DOTween.Make(tr, () => tr.position.x, f => tr.position = With(tr.position, 0, f), endValue, duration);
		}

		public static Tweener DOMoveY(this Transform tr, float endValue, float duration)
		{
			return DOTween.Make(tr, () => tr.position.y, f => tr.position = With(tr.position, 1, f), endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform tr, float endValue, float duration)
		{
			return DOTween.Make(tr, () => tr.localPosition.x, f => tr.localPosition = With(tr.localPosition, 0, f), endValue, duration);
		}

		public static Tweener DOLocalMoveY(this Transform tr, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Make(tr, () => tr.localPosition.y, f => tr.localPosition = With(tr.localPosition, 1, snapping ? Mathf.Round(f) : f), endValue, duration);
		}

		public static Tweener DOScale(this Transform tr, Vector3 endValue, float duration)
		{
			return DOTween.Make(tr, () => tr.localScale, v => tr.localScale = v, endValue, duration);
		}

		public static Tweener DOScaleY(this Transform tr, float endValue, float duration)
		{
			return DOTween.Make(tr, () => tr.localScale.y, f => tr.localScale = With(tr.localScale, 1, f), endValue, duration);
		}

		public static Tweener DOLocalRotate(this Transform tr, Vector3 endValue, float duration)
		{
			DOGetter<Vector3> get = () => {
				Vector3 e = tr.localEulerAngles;
				return new Vector3(Near(e.x, endValue.x), Near(e.y, endValue.y), Near(e.z, endValue.z));
			};
			return DOTween.Make(tr, get, v => tr.localEulerAngles = v, endValue, duration);
		}

		static float Near(float a, float to)
		{
			float d = (a - to) % 360;
			return to + (d > 180 ? d - 360 : d < -180 ? d + 360 : d);
		}

		public static Tweener DORotateQuaternion(this Transform tr, Quaternion endValue, float duration)
		{
			return DOTween.Make(tr, () => tr.rotation, q => tr.rotation = q, endValue, duration, Quaternion.Lerp, (a, b) => a * b);
		}

		public static int DOKill(this Component target)
		{
			return DOTween.Kill(target);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
		public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}
}
