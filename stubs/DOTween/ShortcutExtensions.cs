// Stand-in for DOTween's shortcut tweens (DG.Tweening.ShortcutExtensions): DO* on Transform, Material
// and UI Image, each a tween of one value through a getter and setter.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static Tweener floatTo(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return new Core<float>(target, getter, setter, endValue, duration, DOTween.lerpFloat, DOTween.addFloat);
		}

		static Tweener vectorTo(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return new Core<Vector3>(target, getter, setter, endValue, duration, DOTween.lerpVector, DOTween.addVector);
		}

		static Tweener colorTo(object target, DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return new Core<Color>(target, getter, setter, endValue, duration,
				(a, b, p) => new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p),
				(a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a));
		}

		// Tweens the alpha alone.
		static Tweener fadeTo(object target, DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
		{
			return floatTo(target, () => getter().a, a => { Color c = getter(); c.a = a; setter(c); }, endValue, duration);
		}

		static float snap(float v, bool snapping)
		{
			return snapping ? (float)System.Math.Round(v) : v;
		}

		// Shortest turn on each axis to the target angle.
		static float turn(float from, float to)
		{
			float d = (to - from) % 360f;
			return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
		}

		/// <summary>
		/// Takes no snapping argument, unlike DOTween's DOMove, whose optional third argument
		/// rounds the tweened position to whole values.
		/// </summary>
		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
		{
			return vectorTo(t, () => t.position, v => t.position = v, endValue, duration);
		}

		public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false)
		{
			return floatTo(t, () => t.position.x, x => { Vector3 p = t.position; p.x = snap(x, snapping); t.position = p; }, endValue, duration);
		}

		public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false)
		{
			return floatTo(t, () => t.position.y, y => { Vector3 p = t.position; p.y = snap(y, snapping); t.position = p; }, endValue, duration);
		}

		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
		{
			return vectorTo(t, () => t.localScale, v => t.localScale = v, endValue, duration);
		}

		public static Tweener DOScaleY(this Transform t, float endValue, float duration)
		{
			return floatTo(t, () => t.localScale.y, y => { Vector3 s = t.localScale; s.y = y; t.localScale = s; }, endValue, duration);
		}

		// Euler angles, each axis the short way round.
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
		{
			// Takes no RotateMode argument, unlike DOTween's DORotate. Each axis always turns the
			// shorter way round, as DOTween's default Fast mode does, so 350° to 10° turns +20°,
			// not −340°.
			return new Core<Vector3>(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration,
				(a, b, p) => new Vector3(a.x + turn(a.x, b.x) * p, a.y + turn(a.y, b.y) * p, a.z + turn(a.z, b.z) * p),
				DOTween.addVector);
		}

		public static Tweener DOColor(this Material m, Color endValue, float duration)
		{
			return colorTo(m, () => m.color, c => m.color = c, endValue, duration);
		}

		public static Tweener DOFade(this Material m, float endValue, float duration)
		{
			return fadeTo(m, () => m.color, c => m.color = c, endValue, duration);
		}

		public static Tweener DOColor(this Image i, Color endValue, float duration)
		{
			return colorTo(i, () => i.color, c => i.color = c, endValue, duration);
		}
	}
}
