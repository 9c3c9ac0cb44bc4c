// Stand-in for the DOTween plug-in's path tween: the transform moves through the points along a Catmull-Rom
// curve over the duration, in scaled game time. The tween lives on the transform's object, so it stops
// when that object is destroyed.
using System;
using UnityEngine;

namespace DG.Tweening {
	public enum PathType { CatmullRom }
	public enum PathMode { Full3D }
	public enum Ease { Linear }

	public class Tweener : MonoBehaviour {
		Vector3[] points;
		float duration, elapsed;
		Action onComplete;

		internal static Tweener Path(Transform target, Vector3[] path, float duration) {
			Tweener tween = target.gameObject.AddComponent<Tweener>();
			tween.points = new Vector3[path.Length + 1];
			tween.points[0] = target.localPosition;
			path.CopyTo(tween.points, 1);
			tween.duration = duration;
			return tween;
		}

		//linear is the only ease the game asks for
		public Tweener SetEase(Ease ease) {
			return this;
		}

		public Tweener OnComplete(Action action) {
			onComplete = action;
			return this;
		}

		void Update() {
			elapsed += Time.deltaTime;
			transform.localPosition = PointAt(Math.Min(elapsed / duration, 1));
			if (elapsed < duration) return;
			Destroy(this);
			if (onComplete != null) onComplete();
		}

		//each stretch between two points takes time in proportion to its length
		Vector3 PointAt(float t) {
			int last = points.Length - 1;
			float total = 0;
			for (int i = 0; i < last; i++) total += (points[i + 1] - points[i]).Length();
			float left = t * total;
			for (int i = 0; i < last; i++) {
				float length = (points[i + 1] - points[i]).Length();
				if (left > length && i < last - 1) {
					left -= length;
					continue;
				}
				float u = length > 0 ? Math.Min(left / length, 1) : 1;
				Vector3 p0 = points[Math.Max(i - 1, 0)], p1 = points[i], p2 = points[i + 1], p3 = points[Math.Min(i + 2, last)];
				return (p1 * 2 + (p2 - p0) * u + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * (u * u) + (p3 - p0 + (p1 - p2) * 3) * (u * u * u)) * 0.5f;
			}
			return points[last];
		}
	}//end class Tweener

	public static class ShortcutExtensions {
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution) {
			return Tweener.Path(target, path, duration);
		}
	}//end class ShortcutExtensions
}
