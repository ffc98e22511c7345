// Stand-in for the Unity engine: Animation and AnimationCurve. Clips aren't here: Animation keeps its clip names and what
// Play was asked; AnimationCurve evaluates its keys (Hermite curves).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2 }

	public class AnimationState
	{
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public WrapMode wrapMode { get; set; }

		public int GetClipCount() { return states.Count; }
		public bool Play(string animation) { if (!states.ContainsKey(animation)) return false; playing = animation; return true; }
		/// <summary>
		/// Never turns false by itself, unlike Unity, where it does once the clip finishes.
		/// </summary>
		public bool IsPlaying(string name) { return playing == name; }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			// Always clamps outside the keys; Unity applies the curve's wrap modes.
			if (time <= keys[0].time) return keys[0].value;
			if (time >= keys[keys.Length - 1].time) return keys[keys.Length - 1].value;
			int i = 1;
			while (keys[i].time < time) i++;
			Keyframe a = keys[i - 1], b = keys[i];
			float dt = b.time - a.time, t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
			return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * a.outTangent * dt + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * b.inTangent * dt;
		}
	}
}
