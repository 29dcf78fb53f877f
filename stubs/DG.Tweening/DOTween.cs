// Stand-in for DOTween (DG.Tweening), not the library itself: the shortcuts the game's scripts call
// move a value toward its target frame by frame over the duration, in game time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {

	public delegate void TweenCallback ();

	public enum RotateMode {
		Fast,
		FastBeyond360
	}

	public class Tween {
		internal Component target;
		internal float duration;
		internal float elapsed;
		internal Action<float> apply;
		internal TweenCallback onComplete;
	}

	public class Tweener : Tween {
	}

	public static class TweenSettingsExtensions {
		public static T OnComplete<T> (this T tween, TweenCallback action) where T : Tween {
			tween.onComplete = action;
			return tween;
		}
	}

	public static class DOTween {
		static readonly List<Tween> tweens = new List<Tween> ();

		internal static Tweener To (Component target, float duration, Action<float> apply) {
			Tweener tween = new Tweener { target = target, duration = duration, apply = apply };
			tweens.Add (tween);
			return tween;
		}

		internal static void Clear () {
			tweens.Clear ();
		}

		/// <summary>Moves every running tween on by one frame; a finished one calls OnComplete.</summary>
		internal static void Update (float deltaTime) {
			foreach (Tween tween in tweens.ToList ()) {
				if (tween.target.gameObject.destroyed) {
					tweens.Remove (tween);
					continue;
				}
				tween.elapsed += deltaTime;
				// Progress is linear in this stub, while DOTween eases with OutQuad unless another
				// ease is set.
				float t = tween.duration <= 0 ? 1 : Math.Min (1, tween.elapsed / tween.duration);
				tween.apply (t);
				if (t >= 1) {
					tweens.Remove (tween);
					if (tween.onComplete != null) {
						try {
							tween.onComplete ();
						} catch (Exception e) {
							Engine.Report (e);
						}
					}
				}
			}
		}
	}

	public static class ShortcutExtensions {
		public static Tweener DOScale (this Transform target, Vector3 endValue, float duration) {
			Vector3 start = target.localScale;
			return DOTween.To (target, duration, t => target.localScale = Vector3.Lerp (start, endValue, t));
		}

		public static Tweener DOLocalMove (this Transform target, Vector3 endValue, float duration) {
			Vector3 start = target.localPosition;
			return DOTween.To (target, duration, t => target.localPosition = Vector3.Lerp (start, endValue, t));
		}

		/// <summary>Fast takes the shorter way round each axis; FastBeyond360 turns the whole way.</summary>
		public static Tweener DORotate (this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) {
			Vector3 start = target.eulerAngles;
			Vector3 end = endValue;
			if (mode == RotateMode.Fast) {
				end = new Vector3 (start.x + Shortest (start.x, endValue.x), start.y + Shortest (start.y, endValue.y), start.z + Shortest (start.z, endValue.z));
			}
			return DOTween.To (target, duration, t => target.eulerAngles = Vector3.Lerp (start, end, t));
		}

		static float Shortest (float from, float to) {
			return ((to - from) % 360 + 540) % 360 - 180;
		}

		public static Tweener DOFade (this SpriteRenderer target, float endValue, float duration) {
			return Fade (target, () => target.color, c => target.color = c, endValue, duration);
		}

		public static Tweener DOFade (this Image target, float endValue, float duration) {
			return Fade (target, () => target.color, c => target.color = c, endValue, duration);
		}

		static Tweener Fade (Component target, Func<Color> get, Action<Color> set, float endValue, float duration) {
			float start = get ().a;
			return DOTween.To (target, duration, t => {
				Color c = get ();
				set (new Color (c.r, c.g, c.b, start + (endValue - start) * t));
			});
		}
	}
}
