// Stand-in for DOTween (namespace DG.Tweening): moves, scales, fades and fills that run from the value
// at their start to the end value over their duration in scaled time, then call OnComplete once.
// A hidden object kept across scenes drives them each frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback ();

	public class Tweener
	{
		internal UnityEngine.Object target;
		internal Action<float> apply;
		internal float duration;
		internal float elapsed;
		internal TweenCallback onComplete;
		internal bool killed;

		public Tweener OnComplete (TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		internal void Finish ()
		{
			killed = true;
			apply (1);
			onComplete?.Invoke ();
		}
	}

	public static class ShortcutExtensions
	{
		internal static readonly List<Tweener> tweens = new List<Tweener> ();
		static TweenRunner runner;

		static Tweener Add (UnityEngine.Object target, float duration, Action<float> apply)
		{
			if (runner == null) {
				GameObject obj = new GameObject ("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad (obj);
				runner = obj.AddComponent<TweenRunner> ();
			}
			Tweener tween = new Tweener { target = target, duration = duration, apply = apply };
			tweens.Add (tween);
			return tween;
		}

		static float Lerp (float from, float to, float k) => from + (to - from) * k;

		public static Tweener DOMove (this Transform target, Vector3 endValue, float duration)
		{
			// The start value is read when this call is made. DOTween reads it when the tween
			// starts, on a later update.
			Vector3 from = target.position;
			return Add (target, duration, k => target.position = Vector3.LerpUnclamped (from, endValue, k));
		}

		public static Tweener DOScale (this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.localScale;
			return Add (target, duration, k => target.localScale = Vector3.LerpUnclamped (from, endValue, k));
		}

		public static Tweener DOFade (this Image target, float endValue, float duration)
		{
			Color from = target.color;
			return Add (target, duration, k => target.color = new Color (from.r, from.g, from.b, Lerp (from.a, endValue, k)));
		}

		public static Tweener DOFade (this Text target, float endValue, float duration)
		{
			Color from = target.color;
			return Add (target, duration, k => target.color = new Color (from.r, from.g, from.b, Lerp (from.a, endValue, k)));
		}

		public static Tweener DOFillAmount (this Image target, float endValue, float duration)
		{
			float from = target.fillAmount;
			return Add (target, duration, k => target.fillAmount = Lerp (from, endValue, k));
		}

		/// <summary>
		/// Kills the tweens of that target; with complete, they jump to their end and call OnComplete.
		/// </summary>
		public static int DOKill (this Component target, bool complete = false)
		{
			int killed = 0;
			foreach (Tweener tween in tweens.ToArray ()) {
				if (!tween.killed && ReferenceEquals (tween.target, target)) {
					killed++;
					tween.killed = true;
					if (complete) {
						Engine.Guard (tween.Finish);
					}
				}
			}
			tweens.RemoveAll (tween => tween.killed);
			return killed;
		}

		internal static void Advance (float deltaTime)
		{
			foreach (Tweener tween in tweens.ToArray ()) {
				if (tween.killed) {
					continue;
				}
				if (tween.target == null) {
					tween.killed = true;
					continue;
				}
				tween.elapsed += deltaTime;
				if (tween.elapsed >= tween.duration) {
					Engine.Guard (tween.Finish);
				} else {
					// Progress here moves linearly with elapsed time. DOTween by default eases it
					// with OutQuad, so intermediate values differ, but the end value is the same.
					Engine.Guard (() => tween.apply (tween.elapsed / tween.duration));
				}
			}
			tweens.RemoveAll (tween => tween.killed);
		}
	}

	class TweenRunner : MonoBehaviour
	{
		void Update ()
		{
			ShortcutExtensions.Advance (Time.deltaTime);
		}
	}
}
