// Replacement for NGUI: SpringPosition springs a transform to a local position over frames, then calls back.
using System;
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength, OnFinished onFinished)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = onFinished;
		sp.enabled = true;
		return sp;
	}

	// One frame of the pull: the share of the remaining way covered grows with strength and time.
	internal static Vector3 Step(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		float share = 1f - (float)Math.Exp(-strength * deltaTime);
		return from + (to - from) * share;
	}

	void Update()
	{
		Transform t = transform;
		Vector3 after = Step(t.localPosition, target, strength, Time.deltaTime);
		bool done = (target - after).magnitude < 0.01f;
		t.localPosition = done ? target : after;
		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}
}
