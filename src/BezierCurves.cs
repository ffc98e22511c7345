/*
 * Moves this object along a quadratic Bezier arc given to SetBezier by advancing a 0-to-1
 * parameter each frame. On arrival it snaps to the end point, plays a one-shot sound and stops. If
 * the card-game tutorial is still unplayed, it also advances the tutorial state that matches the
 * current slap step.
 */
using UnityEngine;

public class BezierCurves : MonoBehaviour
{
	private Vector3 m_StartPosition;

	private Vector3 m_ControlPosition;

	private Vector3 m_EndPosition;

	private bool m_Play;

	private float m_t;

	private float m_Speed = 1f;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.m_Play)
		{
			// The parameter grows by speed per second, so a flight lasts 1/speed seconds; speed 2
			// arrives in 0.5 s.
			this.m_t += Time.deltaTime * this.m_Speed;
			base.transform.position = this.Bezier3(this.m_t);
			if (this.m_t >= 1f)
			{
				// m_t can pass 1 on the last frame, so the position is snapped exactly onto the
				// end point.
				base.transform.position = this.m_EndPosition;
				DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(10004U, 1f);
				this.m_Play = false;
				this.m_t = 0f;
				if (!Singleton<Option>.Instance.m_isPlayedTutorialTCG)
				{
					if (SingletonMonoBehaviour<TutorialManager>.Instance.step == TutorialManager.Step.SLAP_ENEMY)
					{
						SingletonMonoBehaviour<TutorialManager>.Instance.SetTutorialState(9);
					}
					else if (SingletonMonoBehaviour<TutorialManager>.Instance.step == TutorialManager.Step.SLAP_ENEMY_2)
					{
						SingletonMonoBehaviour<TutorialManager>.Instance.SetTutorialState(15);
					}
					else if (SingletonMonoBehaviour<TutorialManager>.Instance.step == TutorialManager.Step.SLAP_ENEMY_3)
					{
						SingletonMonoBehaviour<TutorialManager>.Instance.SetTutorialState(23);
					}
				}
			}
		}
	}

	public void SetBezier(Vector3 startPos, Vector3 controlPos, Vector3 endPos, float speed)
	{
		this.m_Play = true;
		// Resetting the parameter makes a new call restart the flight from the new start point,
		// even mid-flight.
		this.m_t = 0f;
		this.m_StartPosition = startPos;
		this.m_ControlPosition = controlPos;
		this.m_EndPosition = endPos;
		this.m_Speed = speed;
	}

	private Vector3 Bezier3(float t)
	{
		Vector3 start = this.m_StartPosition;
		Vector3 control = this.m_ControlPosition;
		Vector3 end = this.m_EndPosition;
		// The weights (1-t)^2, 2(1-t)t and t^2 always sum to 1; at t = 0.5 they are 0.25, 0.5 and
		// 0.25.
		float tt = t * t;
		float u = 1f - t;
		float uu = u * u;
		return new Vector3(start.x * uu + 2f * control.x * u * t + end.x * tt, start.y * uu + 2f * control.y * u * t + end.y * tt, start.z * uu + 2f * control.z * u * t + end.z * tt);
	}
}
