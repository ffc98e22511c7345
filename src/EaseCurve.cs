/*
 * Interpolates between two values along a named easing shape or an AnimationCurve; the Vector3
 * forms apply the same rate to x, y and z.
 */
using UnityEngine;

/// <summary>
/// Easing between two values at a rate t (0 at the start, 1 at the end).
/// </summary>
public class EaseCurve
{
	public enum EaseType
	{
		linear,
		easeInQuad,
		easeOutQuad,
		easeInOutQuad,
		easeInQuart,
		easeInQuint,
	}

	public static float EasingFunction(float start, float end, float t, EaseType type)
	{
		// end becomes the change from start, so each case returns start plus the change scaled by
		// a shape of t; t is not clamped.
		end -= start;
		switch (type)
		{
		case EaseType.easeInQuad:
			return end * t * t + start;
		case EaseType.easeOutQuad:
			return -end * t * (t - 2f) + start;
		case EaseType.easeInOutQuad:
			// The first half follows easeInQuad on 2t and the second half follows easeOutQuad; at
			// t 0.5, t becomes 1 and the result is start plus half the change.
			t *= 2f;
			if (t < 1f)
			{
				return end * 0.5f * t * t + start;
			}
			t -= 1f;
			return -end * 0.5f * (t * (t - 2f) - 1f) + start;
		case EaseType.easeInQuart:
			return end * t * t * t * t + start;
		case EaseType.easeInQuint:
			return end * t * t * t * t * t + start;
		// linear, and any type without its own case, is a straight line.
		default:
			return end * t + start;
		}
	}

	public static Vector3 EasingFunction(Vector3 start, Vector3 end, float t, EaseType type)
	{
		return new Vector3(EasingFunction(start.x, end.x, t, type), EasingFunction(start.y, end.y, t, type), EasingFunction(start.z, end.z, t, type));
	}

	public static float EasingAnimationCurve(AnimationCurve curve, float start, float end, float t)
	{
		return start + (end - start) * curve.Evaluate(t);
	}

	public static Vector3 EasingAnimationCurve(AnimationCurve curve, Vector3 start, Vector3 end, float t)
	{
		// The curve is evaluated once, and that rate is applied to every axis.
		float rate = curve.Evaluate(t);
		return new Vector3(start.x + (end.x - start.x) * rate, start.y + (end.y - start.y) * rate, start.z + (end.z - start.z) * rate);
	}
}
