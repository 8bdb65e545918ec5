// Stand-in for DOTween (DG.Tweening): tweens interpolated frame by frame in scaled time by a hidden engine object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
	/// <summary>
	/// Only ten of DOTween's eases exist here, each as a fixed curve; the real SetEase overloads
	/// that take overshoot or period for Back and Elastic are absent.
	/// </summary>
	public enum Ease { Linear, InQuad, OutQuad, InOutQuad, InOutSine, InBack, OutBack, InOutBack, OutElastic, OutBounce }
	/// <summary>
	/// Real DOTween also has LoopType.Incremental; this stub has only Restart and Yoyo.
	/// </summary>
	public enum LoopType { Restart, Yoyo }
	public delegate void TweenCallback();

	public class Tween
	{
		internal object target, id;
		internal float duration, delay, time;
		internal Ease ease = Ease.OutQuad;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool relative, autoKill = true, started, complete, dead;
		internal TweenCallback onComplete;
		internal Action begin;
		internal Action<float> apply;

		public void Kill() { dead = true; }

		internal void Step(float dt)
		{
			time += dt;
			if (time < delay) return;
			if (!started) { started = true; begin(); }
			float p = time - delay;
			int n = duration > 0 ? (int)Math.Min(p / duration, int.MaxValue) : int.MaxValue;
			bool end = loops >= 0 && n >= loops;
			float f = end ? 1 : (p - n * duration) / duration;
			if (end) n = loops - 1;
			apply(Eval(ease, loopType == LoopType.Yoyo && n % 2 == 1 ? 1 - f : f));
			if (!end) return;
			complete = true;
			if (autoKill) dead = true;
			if (onComplete != null) onComplete();
		}

		internal static float Eval(Ease e, float t)
		{
			const float s = 1.70158f, pi = MathF.PI;
			switch (e) {
			case Ease.Linear: return t;
			case Ease.InQuad: return t * t;
			case Ease.OutQuad: return -t * (t - 2);
			case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			case Ease.InOutSine: return -0.5f * (MathF.Cos(pi * t) - 1);
			case Ease.InBack: return t * t * ((s + 1) * t - s);
			case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
			case Ease.InOutBack:
				const float s2 = s * 1.525f;
				t *= 2;
				if (t < 1) return 0.5f * t * t * ((s2 + 1) * t - s2);
				t -= 2; return 0.5f * (t * t * ((s2 + 1) * t + s2) + 2);
			case Ease.OutElastic:
				if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
				return MathF.Pow(2, -10 * t) * MathF.Sin((t - 0.075f) * 2 * pi / 0.3f) + 1;
			case Ease.OutBounce:
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
			}
			return t;
		}
	}

	public class Tweener : Tween { }

	public static class DOTween
	{
		class Driver : MonoBehaviour
		{
			void Update()
			{
				foreach (Tween t in tweens.ToArray()) {
					if (t.dead || t.complete) continue;
					if (t.target is UnityEngine.Object o && !o) { t.dead = true; continue; }
					t.Step(Time.deltaTime);
				}
				tweens.RemoveAll(t => t.dead);
			}
		}

		static readonly List<Tween> tweens = new List<Tween>();
		static Driver driver;

		static List<Tween> Live()
		{
			if (!driver) {
				if (!ReferenceEquals(driver, null)) tweens.Clear();
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<Driver>();
			}
			tweens.RemoveAll(t => t.dead);
			return tweens;
		}

		internal static Tweener Make<T>(object target, DOGetter<T> get, DOSetter<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
		{
			Tweener t = new Tweener { target = target, duration = duration };
			T from = default(T), to = end;
			t.begin = () => { from = get(); to = t.relative ? add(from, end) : end; };
			t.apply = e => set(lerp(from, to, e));
			Live().Add(t);
			return t;
		}

		internal static Tweener Make(object target, DOGetter<float> get, DOSetter<float> set, float end, float duration)
		{
			return Make(target, get, set, end, duration, (a, b, e) => a + (b - a) * e, (a, b) => a + b);
		}

		internal static Tweener Make(object target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3 end, float duration)
		{
			return Make(target, get, set, end, duration, (a, b, e) => a + (b - a) * e, (a, b) => a + b);
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Make(null, getter, setter, endValue, duration);
		}

		static bool Match(Tween t, object targetOrId)
		{
			return !t.dead && (ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId));
		}

		public static int Kill(object targetOrId)
		{
			int n = 0;
			foreach (Tween t in Live())
				if (Match(t, targetOrId)) { t.dead = true; n++; }
			return n;
		}

		public static bool IsTweening(object targetOrId)
		{
			return Live().Exists(t => Match(t, targetOrId));
		}
	}
}
