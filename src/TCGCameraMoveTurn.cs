/*
 * Swings this camera between the player-turn and enemy-turn camera positions found in the table
 * hierarchy, adding a temporary pitch while it travels. SetCameraMove picks direction and
 * endpoints from the requested MOVE state, and Update eases position and pitch. On arrival the
 * state settles to PLAYER_TURN or ENEMY_TURN and the transform snaps to the target. The OnGUI
 * buttons start moves only from the matching settled state.
 */
using UnityEngine;

public class TCGCameraMoveTurn : MonoBehaviour 
{
	public enum eTurnState
	{
		PLAYER_TURN,
		ENEMY_TURN,
		MOVE_PLAYER_TURN,
		MOVE_ENEMY_TURN
	}
	
	private Transform m_PointA			= null;
	private Transform m_PointB			= null;
	
	private Transform m_PlayerCamera = null;
	private Transform m_EnemyCamera = null;
	
	
	private float m_TweenCount			= 0f;
	private bool m_IsMove				= false;
	private float m_MoveTweenTime		= 1f; 

	private float m_Turn = 0f;
	private float m_ToTurn = 70f;
	private float m_FromTurn = -70f;
	
	/// <summary>
	/// Starts as PLAYER_TURN, the enum's default, so the first accepted move is toward the enemy.
	/// </summary>
	private eTurnState		curTurnState;

	private void Start()
	{
		m_PlayerCamera = GameObject.Find("TCGTableManager/Camera/PlayerTurn_Camera").transform;
		m_EnemyCamera = GameObject.Find("TCGTableManager/Camera/EnemyTurn_Camera").transform;
	}
	
	private void Update()
	{
		if( m_PointA != null && m_PointB != null && m_IsMove == true )
		{
			m_TweenCount += Time.deltaTime * m_MoveTweenTime;

			// 위치값 트윈
			transform.localPosition = EaseCurve.EasingFunction( m_PointA.transform.position, m_PointB.transform.position, m_TweenCount, EaseCurve.EaseType.linear );
			// Undoing last frame's pitch before applying the new one keeps the added tilt equal to
			// the eased value: halfway through a 70 degree turn it is 35.
			transform.Rotate(Vector3.left, -m_Turn );
			m_Turn = EaseCurve.EasingFunction( 0, m_ToTurn, m_TweenCount, EaseCurve.EaseType.linear );
			transform.Rotate(Vector3.left, m_Turn );
			// 종료 체크
			if( m_TweenCount >= 1f )
			{
				m_IsMove = false;
				
				if( curTurnState == eTurnState.MOVE_PLAYER_TURN )
					curTurnState = eTurnState.PLAYER_TURN;
				else
					curTurnState = eTurnState.ENEMY_TURN;
								
				transform.localPosition = m_PointB.transform.position;
				// Copying the target's rotation discards the travel tilt.
				transform.eulerAngles = m_PointB.transform.eulerAngles;
			}
		}
	}

	
	public void SetCameraMove( eTurnState _curTurnState, float _tweenTime )
	{
		if( m_IsMove == true )
		{
			return;
		}
		m_IsMove = true;
		curTurnState = _curTurnState;
		m_MoveTweenTime = _tweenTime;
		m_TweenCount = 0f;
		m_Turn = 0f;

		
		if( curTurnState == eTurnState.MOVE_PLAYER_TURN )
		{
			m_PointA = m_EnemyCamera;
			m_PointB = m_PlayerCamera;
			m_ToTurn = 70f;
		}
		else
		{
			m_PointA = m_PlayerCamera;
			m_PointB = m_EnemyCamera;
			// Moving toward the enemy tilts the other way, by -70.
			m_ToTurn = m_FromTurn;
		}
	}
	
	private void MoveCameraToPlayer()
	{
		if( curTurnState == eTurnState.ENEMY_TURN )
		{
			SetCameraMove( eTurnState.MOVE_PLAYER_TURN, 1f );
		}
	}
	
	private void MoveCameraToEnemy()
	{
		if( curTurnState == eTurnState.PLAYER_TURN )
		{
			SetCameraMove( eTurnState.MOVE_ENEMY_TURN, 1f );
		}
	}
	
	// 테스트용
	private void OnGUI()
	{
		if( GUI.Button(new Rect( 10f, 50f, 150f, 30f ), "MOVE_TO_PLAYER") )
		{
			MoveCameraToPlayer();
		}
		if( GUI.Button(new Rect( 10f, 90f, 150f, 30f ), "MOVE_TO_ENAMY") )
		{
			MoveCameraToEnemy();
		}
	}
}
