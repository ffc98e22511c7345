/*
 * Eases this object from one transform to another once SetCameraMove is called, reading both
 * endpoints every frame so moving targets are followed.
 */
using UnityEngine;

/// <summary>
/// 투명 카메라를 움직여 실제로 보이는 카메라를 부드럽게 움직이도록 한다.
/// </summary>
public class TCGCameraMove : MonoBehaviour 
{
	private Transform m_PointA			= null;
	private Transform m_PointB			= null;
	
	private float m_TweenCount			= 0f;
	private bool m_IsMove				= false;
	private float m_SetTween			= 1f; 
	
	private void Start()
	{
	}
	
	public void SetCameraMove( Transform _pointA, Transform _pointB, float _tweenTime )
	{
		// Requests made while a move is running are dropped, not queued.
		if( m_IsMove == true )
		{
			return;
		}
		m_IsMove = true;
		// Acts as a speed multiplier, not a duration: 2 finishes in 0.5 s and 0.5 finishes in 2 s.
		m_SetTween = _tweenTime;
		m_TweenCount = 0f;
		m_PointA = _pointA;
		m_PointB = _pointB;
	}

	private void Update()
	{
		if( m_PointA != null && m_PointB != null && m_IsMove == true )
		{
			m_TweenCount += Time.deltaTime * m_SetTween;

			// 위치값 트윈
			transform.position = EaseCurve.EasingFunction( m_PointA.position, m_PointB.position, m_TweenCount, EaseCurve.EaseType.easeOutQuad );
			transform.eulerAngles = EaseCurve.EasingFunction( m_PointA.eulerAngles, m_PointB.eulerAngles, m_TweenCount, EaseCurve.EaseType.linear );
			
			// 종료 체크
			if( m_TweenCount >= 1f )
			{
				m_IsMove = false;
				transform.position = m_PointB.position;
				transform.eulerAngles = m_PointB.eulerAngles;
			}
		}
	}
}
