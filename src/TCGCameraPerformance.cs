/*
 * Drives the battle camera through a staged attack presentation: table view, close-up on the
 * attacking card, a pass to the effect camera, a bounce, and the return to the table.
 * SetCameraFocusState sets state and speed and calls SetCameraMove, which captures start and end
 * poses for that state. Update then runs the matching per-state easing each frame until the tween
 * count reaches 1. Steps share state: the close-up's end pose becomes the follow-effect start, and
 * the play UI hidden at the close-up returns when the bounce ends.
 */
using UnityEngine;

public class TCGCameraPerformance : MonoBehaviour 
{
	public enum eCameraFocusState
	{
		TCG_TABLE,
		FOCUS_ATTACK_CARD,
		FOLLOW_EFFECT,
		TARGET_BOUNCE,
		TCG_TABLE_BACK
	}
	
	/// <summary>
	/// Read by UpdateTargetBounce to shape the bounce from the effect camera toward the shifted
	/// table position.
	/// </summary>
	public AnimationCurve bound;							// 효과의 바운스 처리 커브선
	public eCameraFocusState m_CameraFocusState;			// 카메라 포커스 상태
	/// <summary>
	/// eCamera and step both just return m_CameraFocusState.
	/// </summary>
	public eCameraFocusState eCamera { get { return m_CameraFocusState; } }
	public eCameraFocusState step { get { return m_CameraFocusState; } }
	
	/// <summary>
	/// Found lazily by SetUI on first use and cached afterwards.
	/// </summary>
	private GameObject 		m_TimeOutBar						= null;				// 타임아웃바 UI
	private GameObject 		m_PlayerTurn						= null;				// 플레이어턴 UI
	
	private Transform 		m_DefaultCamera = null;	// 기본 카메라
	private Transform 		m_FocusAttackCamera = null;	// 카드를 포커스하는 카메라
	private Transform 		m_FollowEffectCamera = null;	// 이펙트를 포커스하는 카메라

	
	private Vector3		m_FromCameraPosition	= Vector3.zero;		// 카메라 위치 트윈 From 값
	private Vector3		m_ToCameraPosition		= Vector3.zero;		// 카메라 위치 트윈 to 값
	private Vector3		m_FromCameraRotation	= Vector3.zero;		// 카메라 회전 트윈 From 값
	private Vector3		m_ToCameraRotation		= Vector3.zero;		// 카메라 회전 트윈 To 값
	/// <summary>
	/// Written only when the close-up is set up and read as the start pose of FOLLOW_EFFECT, so the
	/// close-up has to be set up first.
	/// </summary>
	private Vector3		m_FromEffectPosition	= Vector3.zero;		// 효과에 따른 카메라 위치 트윈 From 값
	private Vector3		m_FromEffectRotation	= Vector3.zero;		// 효과에 따른 카메라 회전 트윈 From 값
		
	private float 		m_TweenCount			= 0f;				// 위치, 회전에 적용 시키는 트윈 카운트
	private bool 		m_IsCameraMove			= false;			// 카메라가 현재 움직이는 중인지 체크
	/// <summary>
	/// A speed multiplier on deltaTime, not a duration: 3 ends the tween in about 0.33 s, 7 in
	/// about 0.14 s.
	/// </summary>
	private float 		m_TweenCameraTime		= 1f;				// 카메라의 움직임에 따른 트윈 시간
	
	private void Start()
	{
		// Requires a TCGTableManager object in the scene, and the three reference transforms are
		// its Camera children.
		GameObject root = GameObject.Find("TCGTableManager");
		
		m_DefaultCamera = root.transform.FindChild("Camera/PlayerTurn_Camera");
		m_FocusAttackCamera = root.transform.FindChild("Camera/FOCUS_ATTACK_CARD");
		m_FollowEffectCamera = root.transform.FindChild("Camera/FOLLOW_EFFECT");
	}
	
	/// <summary>
	/// 카메라 카드 포커스  (공격시 포커스)
	/// </summary>
	public void SetCameraFocusState( eCameraFocusState _type, Transform _pointA, Transform _pointB )
	{
		// Every value ordered at or after FOCUS_ATTACK_CARD returns here, so through this method
		// only TCG_TABLE is stored and started. Other states reach Update when m_CameraFocusState
		// is set directly and SetCameraMove is called.
		if( _type >= eCameraFocusState.FOCUS_ATTACK_CARD ) return;
		
		m_CameraFocusState = _type;
		switch(_type)
		{
			case eCameraFocusState.TCG_TABLE:
				m_TweenCameraTime = 1f;
				break;
			case eCameraFocusState.FOCUS_ATTACK_CARD:
				m_TweenCameraTime = 3f;
				break;
			case eCameraFocusState.FOLLOW_EFFECT:
				m_TweenCameraTime = 2f;
				break;	
			case eCameraFocusState.TARGET_BOUNCE:
				m_TweenCameraTime = 3f;
				break;
			case eCameraFocusState.TCG_TABLE_BACK:
				m_TweenCameraTime = 7f;
				break;
		}
		
		SetCameraMove( _pointA, _pointB );
	}

	/// <summary>
	/// 카메라의 이동
	/// </summary>
	public void SetCameraMove( Transform _pointA, Transform _pointB )
	{
		// A move already running is not interrupted, and the new request is dropped.
		if( m_IsCameraMove == true ) return;
		
		m_IsCameraMove = true;
		m_TweenCount = 0f;
		
		switch( m_CameraFocusState )
		{
		case eCameraFocusState.TCG_TABLE:
			// Start and end are both the default pose, so the camera is placed on the player-turn
			// view and held there for the tween.
			m_FromCameraPosition = m_DefaultCamera.position;
			m_FromCameraRotation = m_DefaultCamera.eulerAngles;
			m_ToCameraPosition = m_DefaultCamera.position;
			m_ToCameraRotation = m_DefaultCamera.eulerAngles;
			break;
		case eCameraFocusState.FOCUS_ATTACK_CARD:
			m_FromCameraPosition = m_DefaultCamera.position;
			m_FromCameraRotation = m_DefaultCamera.eulerAngles;
			// The focus camera's position is added to the target card's as an offset: a card at
			// (1,0,2) with an offset of (0,3,-2) gives (1,3,0).
			m_ToCameraPosition = _pointB.position + m_FocusAttackCamera.position;
			m_ToCameraRotation = m_DefaultCamera.eulerAngles + m_FocusAttackCamera.eulerAngles;

			m_FromEffectPosition = m_ToCameraPosition;
			m_FromEffectRotation = m_ToCameraRotation;
			// Hides the timeout bar and turn banner for the close-up, and UpdateTargetBounce shows
			// them again.
			SetUI( false );
			break;
		case eCameraFocusState.FOLLOW_EFFECT:
			m_FromCameraPosition = m_FromEffectPosition;
			m_FromCameraRotation = m_FromEffectRotation;
			m_ToCameraPosition = m_FollowEffectCamera.position;
			m_ToCameraRotation = m_FollowEffectCamera.eulerAngles;
			break;
		case eCameraFocusState.TARGET_BOUNCE:
			// Only position is set, so rotation keeps whatever the previous step left.
			m_FromCameraPosition = m_FollowEffectCamera.position;
			// The bounce target is the default camera position shifted 2 units along x.
			m_ToCameraPosition = new Vector3( m_DefaultCamera.position.x + 2f, m_DefaultCamera.position.y, m_DefaultCamera.position.z );
			break;
		case eCameraFocusState.TCG_TABLE_BACK:
			m_FromCameraPosition = m_FollowEffectCamera.position;
			m_FromCameraRotation = m_FollowEffectCamera.eulerAngles;
			m_ToCameraPosition = m_DefaultCamera.position;
			m_ToCameraRotation = m_DefaultCamera.eulerAngles;
			break;
		}
	}
	
	private void SetUI( bool _active )
	{
		// 타임아웃바 UI
		if( m_TimeOutBar != null )
		{
			m_TimeOutBar.SetActive( _active );
		}
		else
		{
			// Looked up by path on first need, and if it is not found the lookup is retried on the
			// next call.
			m_TimeOutBar = GameObject.Find( "UI Root/Panel_PlayUI/TimeOutBar" );
			if( m_TimeOutBar != null )
			{
				m_TimeOutBar.SetActive( _active );
			}
		}
		
		// 플레이어턴 UI
		if( m_PlayerTurn != null )
		{
			m_PlayerTurn.SetActive( _active );
		}
		else
		{
			m_PlayerTurn = GameObject.Find( "UI Root/Panel_PlayUI/PlayerTurn" );
			if( m_PlayerTurn != null )
			{
				m_PlayerTurn.SetActive( _active );
			}
		}
	}
	
	private void Update()
	{
		if( m_IsCameraMove == true )
		{
			switch( m_CameraFocusState )
			{
			case eCameraFocusState.TCG_TABLE:
				UpdateTCGTable();
				break;
			case eCameraFocusState.FOCUS_ATTACK_CARD:
				UpdateFocusAttackCard();
				break;
			case eCameraFocusState.FOLLOW_EFFECT:
				UpdateFollowEffect();
				break;
			case eCameraFocusState.TARGET_BOUNCE:
				UpdateTargetBounce();
				break;	
			case eCameraFocusState.TCG_TABLE_BACK:
				UpdateTCGTableBack();
				break;
			}
		}
	}
	
	private void UpdateTCGTable()
	{
		m_TweenCount += Time.deltaTime * m_TweenCameraTime;
			
		// 위치값 트윈
		transform.position = EaseCurve.EasingFunction( m_FromCameraPosition, m_ToCameraPosition, m_TweenCount, EaseCurve.EaseType.easeOutQuad );
		transform.eulerAngles = EaseCurve.EasingFunction( m_FromCameraRotation, m_ToCameraRotation, m_TweenCount, EaseCurve.EaseType.linear );

		// 종료 체크
		if( m_TweenCount >= 1f )
		{
			m_IsCameraMove = false;
			// 테이블 로딩 후 처음 카메라의 위치로 잡아준다.
			transform.position = m_ToCameraPosition;
			transform.eulerAngles = m_ToCameraRotation;
		}
	}
	
	private void UpdateFocusAttackCard()
	{
		m_TweenCount += Time.deltaTime * m_TweenCameraTime;
			
		// 위치값 트윈
		transform.position = EaseCurve.EasingFunction( m_FromCameraPosition, m_ToCameraPosition, m_TweenCount, EaseCurve.EaseType.easeInQuad );
		transform.eulerAngles = EaseCurve.EasingFunction( m_FromCameraRotation, m_ToCameraRotation, m_TweenCount, EaseCurve.EaseType.easeInQuart );

		// 종료 체크
		if( m_TweenCount >= 1f )
		{
			m_IsCameraMove = false;
			transform.position = m_ToCameraPosition;
			transform.eulerAngles = m_ToCameraRotation;
		}
	}
	
	private void UpdateFollowEffect()
	{
		m_TweenCount += Time.deltaTime * m_TweenCameraTime;
			
		// 위치값 트윈
		transform.position = EaseCurve.EasingFunction( m_FromCameraPosition, m_ToCameraPosition, m_TweenCount, EaseCurve.EaseType.easeInQuad );
		transform.eulerAngles = EaseCurve.EasingFunction( m_FromCameraRotation, m_ToCameraRotation, m_TweenCount, EaseCurve.EaseType.linear );

		// 종료 체크
		if( m_TweenCount >= 1f )
		{
			m_IsCameraMove = false;
			transform.position = m_ToCameraPosition;
			transform.eulerAngles = m_ToCameraRotation;
		}
	}
	
	private void UpdateTargetBounce()
	{
		m_TweenCount += Time.deltaTime * m_TweenCameraTime;
		
		// The camera rests at the curve's value for the last frame's tween count, since this step
		// does not snap to its target.
		transform.position = EaseCurve.EasingAnimationCurve( bound, m_FromCameraPosition, m_ToCameraPosition, m_TweenCount );
		
		// 종료 체크
		if( m_TweenCount >= 1f )
		{
			m_IsCameraMove = false;
			
			SetUI( true );
		}
	}
	
	private void UpdateTCGTableBack()
	{
		m_TweenCount += Time.deltaTime * m_TweenCameraTime;
			
		// 위치값 트윈
		transform.position = EaseCurve.EasingFunction( m_FromCameraPosition, m_ToCameraPosition, m_TweenCount, EaseCurve.EaseType.linear );
		transform.eulerAngles = EaseCurve.EasingFunction( m_FromCameraRotation, m_ToCameraRotation, m_TweenCount, EaseCurve.EaseType.linear );
		
		// 종료 체크
		if( m_TweenCount >= 1f )
		{
			m_IsCameraMove = false;
			transform.position = m_ToCameraPosition;
			transform.eulerAngles = m_ToCameraRotation;
		}
	}
}
