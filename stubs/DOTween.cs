// Stand-in for the DOTween plug-in (DG.Tweening): transform tweens along a line or a path, with
// ease, loops, relative ends and callbacks, advanced by EngineHost each frame on scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
	public enum Ease {
		OutQuad,
		Linear,
		InOutSine
	}

	public enum LoopType {
		Restart,
		Yoyo
	}

	public enum PathType {
		Linear
	}

	public enum PathMode {
		Full3D,
		Ignore
	}

	public delegate void TweenCallback();

	// Moves one axis (0, 1) or the whole position (-1) from where it is when it first runs through
	// the points in order, at an even speed along the way.
	public class Tweener {
		public float timeScale = 1;
		readonly Transform target;
		readonly bool local;
		readonly int axis;
		readonly Vector3[] points;
		readonly float duration;
		Vector3[] path;
		bool relative;
		Ease ease;
		int loops = 1, loopsDone;
		LoopType loopType;
		float elapsed;
		TweenCallback complete, stepComplete;

		internal Tweener(Transform target, bool local, int axis, Vector3[] points, float duration) {
			this.target = target;
			this.local = local;
			this.axis = axis;
			this.points = points;
			this.duration = duration;
			DOTween.tweens.Add(this);
		}

		public Tweener SetEase(Ease ease) {
			this.ease = ease;
			return this;
		}

		public Tweener SetLoops(int loops, LoopType loopType = LoopType.Restart) {
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}

		public Tweener SetRelative(bool isRelative = true) {
			relative = isRelative;
			return this;
		}

		public Tweener OnComplete(TweenCallback action) {
			complete = action;
			return this;
		}

		public Tweener OnStepComplete(TweenCallback action) {
			stepComplete = action;
			return this;
		}

		Vector3 Position {
			get { return local ? target.localPosition : target.position; }
			set {
				Vector3 moved = Position;
				if (axis < 0) moved = value;
				else moved[axis] = value[axis];
				if (local) target.localPosition = moved;
				else target.position = moved;
			}
		}

		// False once it is over or its target is gone.
		internal bool Step(float deltaTime) {
			if (!target) return false;
			if (path == null) {
				Vector3 start = Position;
				path = new Vector3[points.Length + 1];
				path[0] = start;
				for (int i = 0; i < points.Length; i++) path[i + 1] = relative ? start + points[i] : points[i];
			}
			elapsed += deltaTime * timeScale;
			while (elapsed >= duration) {
				elapsed -= duration;
				loopsDone++;
				Position = At(loopType == LoopType.Yoyo && loopsDone % 2 == 0 ? 0 : 1);
				if (stepComplete != null) stepComplete();
				if (loops >= 0 && loopsDone >= loops) {
					if (complete != null) complete();
					return false;
				}
				if (duration <= 0) return true;
			}
			float fraction = Eased(elapsed / duration);
			Position = At(loopType == LoopType.Yoyo && loopsDone % 2 == 1 ? 1 - fraction : fraction);
			return true;
		}

		float Eased(float t) {
			if (ease == Ease.Linear) return t;
			if (ease == Ease.InOutSine) return (float)(1 - Math.Cos(Math.PI * t)) / 2;
			return 1 - (1 - t) * (1 - t);
		}

		Vector3 At(float fraction) {
			float length = 0;
			for (int i = 1; i < path.Length; i++) length += (path[i] - path[i - 1]).magnitude;
			float left = fraction * length;
			for (int i = 1; i < path.Length; i++) {
				float part = (path[i] - path[i - 1]).magnitude;
				if (left <= part && part > 0) return path[i - 1] + (path[i] - path[i - 1]) * (left / part);
				left -= part;
			}
			return path[path.Length - 1];
		}
	}

	public static class DOTween {
		internal static readonly List<Tweener> tweens = new List<Tweener>();

		internal static void Step(float deltaTime) {
			foreach (Tweener tween in tweens.ToArray()) {
				if (!tween.Step(deltaTime)) tweens.Remove(tween);
			}
		}
	}

	public static class ShortcutExtensions {
		/// <summary>
		/// The snapping argument is ignored in each shortcut of this stub, unlike DOTween, which
		/// rounds the moved values to whole numbers when it is true.
		/// </summary>
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) {
			return new Tweener(target, true, 1, new[] { new Vector3(0, endValue, 0) }, duration);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) {
			return new Tweener(target, false, 0, new[] { new Vector3(endValue, 0, 0) }, duration);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) {
			return new Tweener(target, false, 1, new[] { new Vector3(0, endValue, 0) }, duration);
		}

		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10) {
			return new Tweener(target, false, -1, path, duration);
		}
	}
}
