// Stand-in for the DOTween tween library (namespace DG.Tweening): tweens and sequences that play over frames on
// scaled game time. The engine calls DOTween.Tick once a frame after LateUpdate. A tween starts on the frame after
// the one that made it, reads its start values then, and is dropped when its target has been destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<T>();
	public delegate void DOSetter<T>(T value);

	public enum LoopType { Restart, Yoyo }
	public enum LogBehaviour { Default, Verbose, ErrorsOnly }

	public abstract class Tween
	{
		internal object target;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool relative, started, detached; // detached: no longer played by Tick on its own
		internal float elapsed, at;
		internal TweenCallback onComplete;

		// Length with loops; infinite loops have no end.
		public float Duration()
		{
			return loops < 0 ? float.PositiveInfinity : duration * loops;
		}

		internal bool targetGone()
		{
			UnityEngine.Object o = target as UnityEngine.Object;
			return !ReferenceEquals(o, null) && o == null;
		}

		// Puts the tween at e seconds of play, loops included.
		internal void seek(float e)
		{
			int loop = Math.Max(loops, 1) - 1;
			float p = 1f;
			if (duration > 0f && (loops < 0 || e < duration * loops))
			{
				loop = (int)(e / duration);
				p = (e - loop * duration) / duration;
			}
			if (loopType == LoopType.Yoyo && loop % 2 == 1)
				p = 1f - p;
			apply(p);
		}

		internal virtual void begin() { }
		internal abstract void apply(float p);
	}

	public abstract class Tweener : Tween
	{
	}

	// A tweener of one value through a getter and setter, eased out (quad) as the library does by default.
	sealed class Core<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, T, float, T> lerp;
		readonly Func<T, T, T> add;
		readonly T endValue;
		T from, to;

		internal Core(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.lerp = lerp;
			this.add = add;
			DOTween.pending.Add(this);
		}

		internal override void begin()
		{
			from = getter();
			to = relative ? add(from, endValue) : endValue;
		}

		internal override void apply(float p)
		{
			setter(lerp(from, to, p * (2f - p)));
		}
	}

	// Tweens placed on one time line, played linearly.
	public sealed class Sequence : Tween
	{
		readonly List<Tween> items = new List<Tween>();
		float lastAt, lastTime;

		internal Sequence()
		{
			DOTween.pending.Add(this);
		}

		public Sequence Append(Tween t)
		{
			return Insert(duration, t);
		}

		public Sequence Join(Tween t)
		{
			return Insert(lastAt, t);
		}

		public Sequence Insert(float atPosition, Tween t)
		{
			DOTween.pending.Remove(t);
			DOTween.running.Remove(t);
			t.detached = true;
			t.at = lastAt = atPosition;
			items.Add(t);
			duration = Math.Max(duration, atPosition + t.Duration());
			return this;
		}

		internal override void apply(float p)
		{
			// Forward: in order; backward (yoyo or restart): in reverse, so the earliest start values win.
			float time = p * duration;
			bool back = time < lastTime;
			lastTime = time;
			for (int n = 0; n < items.Count; n++)
			{
				Tween t = items[back ? items.Count - 1 - n : n];
				if (t.targetGone())
					continue;
				if (!t.started)
				{
					if (time < t.at)
						continue;
					t.started = true;
					t.begin();
				}
				t.seek(Math.Min(Math.Max(time - t.at, 0f), t.Duration()));
			}
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> running = new List<Tween>();
		internal static readonly List<Tween> pending = new List<Tween>();

		internal static readonly Func<float, float, float, float> lerpFloat = (a, b, p) => a + (b - a) * p;
		internal static readonly Func<float, float, float> addFloat = (a, b) => a + b;
		internal static readonly Func<Vector3, Vector3, float, Vector3> lerpVector = (a, b, p) => a + (b - a) * p;
		internal static readonly Func<Vector3, Vector3, Vector3> addVector = (a, b) => a + b;

		// The options (recycling, safe mode, logging) change nothing here.
		public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
		{
		}

		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return new Core<Vector3>(null, getter, setter, endValue, duration, lerpVector, addVector);
		}

		public static Sequence Sequence()
		{
			return new Sequence();
		}

		// One frame of scaled time: plays the tweens made before this frame, completes and drops the finished ones.
		public static void Tick(float deltaTime)
		{
			foreach (Tween t in running.ToArray())
			{
				if (t.detached)
					continue;
				if (t.targetGone())
				{
					drop(t);
					continue;
				}
				if (!t.started)
				{
					t.started = true;
					t.begin();
				}
				t.elapsed += deltaTime;
				bool done = t.loops >= 0 && t.elapsed >= t.Duration();
				t.seek(t.elapsed);
				if (done)
				{
					drop(t);
					if (t.onComplete != null)
						t.onComplete();
				}
			}
			running.AddRange(pending);
			pending.Clear();
		}

		// Forgets every tween (for the engine's reset between runs).
		public static void Clear()
		{
			running.Clear();
			pending.Clear();
		}

		static void drop(Tween t)
		{
			t.detached = true;
			running.Remove(t);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetRelative<T>(this T t) where T : Tween
		{
			t.relative = true;
			return t;
		}

		// loops -1: forever.
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops == 0 ? 1 : Math.Max(loops, -1);
			t.loopType = loopType;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}
