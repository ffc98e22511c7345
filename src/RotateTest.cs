/*
 * Moves and tilts this object between a player-side pose and an enemy-side pose over one second,
 * started by two on-screen buttons. A request is accepted only while resting at the opposite end.
 * While in a MOVE state, Update interpolates position and tilt by elapsed time and snaps to the
 * end position once that time reaches 1.
 */
using UnityEngine;

public class RotateTest : MonoBehaviour {

	enum eState
	{
		PLAYER = 0,
		MOVE_TO_ENEMY,
		ENEMY,
		MOVE_TO_PLAYER,
	}

	/// <summary>
	/// Starts at PLAYER, the enum's zero value, so the first working button is MOVE_TO_ENAMY.
	/// </summary>
	private eState m_state;

	private float m_time;
	private float m_angle;

	Vector3 m_playerPos = new Vector3( 0 , 1.6f , -1.7f );
	Vector3 m_enemyPos = new Vector3( 0 , 2.2f , 1.4f );

	float m_playerAngle = 70.0f;
	float m_enemyAngle = -70.0f;


	// Update is called once per frame
	void Update () {
		
		if( m_state == eState.MOVE_TO_PLAYER || m_state == eState.MOVE_TO_ENEMY )
		{
			Vector3 startPos;
			Vector3 endPos;
			float angle;

			if( m_state == eState.MOVE_TO_PLAYER )
			{
				startPos = m_enemyPos;
				endPos = m_playerPos;
				angle = m_playerAngle;
			}
			else
			{
				startPos = m_playerPos;
				endPos = m_enemyPos;
				angle = m_enemyAngle;
			}


			m_time += Time.deltaTime;

			this.transform.localPosition = EaseCurve.EasingFunction( startPos , endPos , m_time , EaseCurve.EaseType.linear );

			// XYZ両対応
			this.transform.Rotate( Vector3.left , -m_angle );
			// The previous frame's tilt is undone before the new one is applied, so the object
			// carries only the current interpolated angle instead of accumulating it frame after
			// frame.
			m_angle = EaseCurve.EasingFunction( 0.0f , angle , m_time , EaseCurve.EaseType.linear );
			this.transform.Rotate( Vector3.left , m_angle );

			if( m_time >= 1.0f )
			{
				// Position is snapped because the final frame's m_time usually overshoots 1.
				this.transform.localPosition = endPos;
				if( m_state == eState.MOVE_TO_PLAYER )
				{
					m_state = eState.PLAYER;
				}
				else
				{
					m_state = eState.ENEMY;
				}
			}
		}
	}

	private void MoveCameraToPlayer()
	{
		if( m_state == eState.ENEMY )
		{
			m_state = eState.MOVE_TO_PLAYER;
			// m_angle must be zero here so the first undo rotation in Update has no effect.
			m_time = 0.0f;
			m_angle = 0.0f;
		}
	}

	private void MoveCameraToEnemy()
	{
		if( m_state == eState.PLAYER )
		{
			m_state = eState.MOVE_TO_ENEMY;
			m_time = 0.0f;
			m_angle = 0.0f;
		}
	}

	void OnGUI()
	{
		if( GUI.Button( new Rect( 10 , 50 , 100 , 30 ) , "MOVE_TO_PLAYER" ) )
		{
			MoveCameraToPlayer();
		}

		if( GUI.Button( new Rect( 10 , 90 , 100 , 30 ) , "MOVE_TO_ENAMY" ) )
		{
			MoveCameraToEnemy();
		}
	}

}
