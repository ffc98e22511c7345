// Replacement for NGUI: SpringPanel springs a panel (and its scroll view's content) to a position over frames, then calls back (changed NGUI: 4- and 5-argument Begin, OnUpdate).
using UnityEngine;

/// <summary>
/// Pulls the panel toward target each frame by Time.deltaTime and shifts clipOffset to match;
/// NGUI's SpringPanel steps by real time, so only this one stalls at time scale zero.
/// </summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public delegate void OnUpdate();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;
	public OnUpdate onUpdate;

	UIPanel mPanel;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength, OnFinished onFinished)
	{
		return Begin(go, pos, strength, onFinished, null);
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength, OnFinished onFinished, OnUpdate onUpdate)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = onFinished;
		sp.onUpdate = onUpdate;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		Transform t = transform;
		Vector3 before = t.localPosition;
		Vector3 after = SpringPosition.Step(before, target, strength, Time.deltaTime);
		bool done = (target - after).magnitude < 0.01f;
		if (done) after = target;
		t.localPosition = after;
		if (mPanel != null)
		{
			Vector3 moved = after - before;
			mPanel.clipOffset = new Vector2(mPanel.clipOffset.x - moved.x, mPanel.clipOffset.y - moved.y);
		}
		if (onUpdate != null) onUpdate();
		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}
}
