/*
 * Keeps one static list of tweens, each moving one transform's local position, scale or Euler
 * angles toward a goal. The list is stepped from the Update of a single runner object that
 * DoAnimate creates on first use and keeps across level loads. DoAnimate replaces any tween
 * already running on the same target and mode, and StopAndRemoveAllAnimations drops all of a
 * target's tweens.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PRIDALIN
{
	/// <summary>
	/// Tweens a transform's local position, scale or angles. A hidden runner object steps them.
	/// </summary>
	public class Animation2D : MonoBehaviour {
		public enum AnimationMode { LocalPosition, LocalScale, LocalEulerAngles }

		class Tween {
			public Transform Target;
			public AnimationMode Mode;
			public Vector3 From, To, Axes;
			public bool Relative, Started;
			public float Delay, Duration, Elapsed, Added;
			public PRIDALINAnimationCurve Curve;
		}

		static Animation2D Runner;
		static List<Tween> Tweens = new List<Tween>();

		// relative: "to" is added to the value at the start.
		public static void DoAnimate (Transform target, Vector3 to, AnimationMode mode, bool relative, float delay, PRIDALINAnimationCurve curve, float duration, Vector3 axes)
		{
			if (!Runner)
			{
				Runner = new GameObject("Animation2D").AddComponent<Animation2D>();
				DontDestroyOnLoad(Runner.gameObject);
			}
			// One tween per target and mode, so a second call restarts the move from wherever the
			// first left it.
			Tweens.RemoveAll(t => t.Target == target && t.Mode == mode);
			Tweens.Add(new Tween { Target = target, To = to, Mode = mode, Relative = relative, Delay = delay, Curve = curve, Duration = duration, Axes = axes, Added = Time.time });
		}

		public static void StopAndRemoveAllAnimations (Transform target)
		{
			Tweens.RemoveAll(t => t.Target == target);
		}

		void Update ()
		{
			// Walks backward so RemoveAt leaves the unvisited indices unchanged; tweens whose
			// target was destroyed are dropped.
			for (int i = Tweens.Count - 1; i >= 0; i--)
			{
				Tween t = Tweens[i];
				if (!t.Target)
				{
					Tweens.RemoveAt(i);
					continue;
				}
				// A tween added this frame starts counting next frame.
				if (t.Added == Time.time)
					continue;
				t.Elapsed += Time.deltaTime;
				if (t.Elapsed < t.Delay)
					continue;
				Vector3 v = Get(t.Target, t.Mode);
				if (!t.Started)
				{
					t.Started = true;
					t.From = v;
					// From and a relative To are fixed when the delay ends, not at DoAnimate, so a
					// relative (0, -5, 0) on a title at y 8 ends at y 3.
					if (t.Relative)
						t.To = v + t.To;
				}
				float e = t.Elapsed - t.Delay;
				// Elapsed includes the delay: with delay 0.2, duration 0.5 and Elapsed 0.45, e is
				// 0.25 and the curve gets 0.5, so a linear move from y 8 to 3 is at 5.5.
				Vector3 n = e >= t.Duration ? t.To : t.From + (t.To - t.From) * t.Curve.Evaluate(e / t.Duration);
				// Only axes with a non-zero Axes component are written; the others keep their
				// current value.
				if (t.Axes.x != 0) v.x = n.x;
				if (t.Axes.y != 0) v.y = n.y;
				if (t.Axes.z != 0) v.z = n.z;
				Set(t.Target, t.Mode, v);
				if (e >= t.Duration)
					Tweens.RemoveAt(i);
			}
		}

		static Vector3 Get (Transform t, AnimationMode mode)
		{
			if (mode == AnimationMode.LocalPosition)
				return t.localPosition;
			if (mode == AnimationMode.LocalScale)
				return t.localScale;
			return t.localEulerAngles;
		}

		static void Set (Transform t, AnimationMode mode, Vector3 v)
		{
			if (mode == AnimationMode.LocalPosition)
				t.localPosition = v;
			else if (mode == AnimationMode.LocalScale)
				t.localScale = v;
			else
				t.localEulerAngles = v;
		}
	}
}
