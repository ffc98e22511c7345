/*
 * Runs one card battle as a Unity singleton. A per-frame Update drives a top-level state (loading,
 * deck select, play, result). During play it also drives a turn state (player, enemy and two
 * revenge turns) and a finer playing state that steps each attack through selection, application,
 * hit, skill and buff phases. SetState, SetPlayState and SetPlayingState store the new value and
 * run its entry action, while Update polls the current value and advances it on timers, card
 * animations or AI moves. The cursor setters fill the shared start, current, target and revenge
 * card fields in that order, and the attack phases then read them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TCGManager : SingletonMonoBehaviour<TCGManager>
{
    /// <summary>
    /// Top-level phases. Update moves LOADING on to SELECT_DECK by itself, but does nothing in
    /// SELECT_DECK or DIRECTION, so leaving those needs an outside SetState call.
    /// </summary>
    [System.Serializable]
    public enum eState {
        LOADING,        //TCG가 시작되면서 로딩시간을 가진다
        SELECT_DECK,    //덱선택 화면
        DIRECTION,      //연출 부분
        PLAY,           //플레이
        RESULT,          //결과

    }
    /// <summary>
    /// Who is acting. A regular turn belongs to one side, and a revenge turn is a short
    /// counterattack window for the side whose card was just hit. PLAYER_IDEL_TURN has the same
    /// value as PLAYER_TURN, so the two cannot be told apart in a switch or comparison.
    /// </summary>
    [System.Serializable]
    public enum ePlayState
    {
		PLAYER_TURN,         	// 내턴
		ENEMY_REVENGE_TURN,		// 상대의 되갚기
        ENEMY_TURN,             // 상대턴
		PLAYER_REVENGE_TURN,	// 나의 되갚기
		PLAYER_IDEL_TURN = PLAYER_TURN,
    }
    /// <summary>
    /// Sub-steps inside a turn. An attack runs SELECT_TARGET_CARD, then
    /// ATTACK_OPERATION_APPLICATION, HIT_EFFECT, SKILL_EFFECT, BUFF_EFFECT and ATTACK_END_RETURN in
    /// that order, then falls back to PLAY_WAIT or hands over to a revenge turn.
    /// </summary>
    [System.Serializable]
    public enum ePlayingState
    {
        TURN_ON,                    // 턴 온
        PLAY_WAIT,                  // 대기 
        SELECT_ATTACK_CARD,         // 공격 카드 선택
        SELECT_TARGET_CARD,         // 타겟 카드 선택
        ATTACK_OPERATION_APPLICATION,   // 공격시 응용
        ATTACK_OPERATION_HIT_EFFECT,    // 공격시 히트 이펙트
        ATTACK_OPERATION_SKILL_EFFECT,  // 공격시 기술 이펙트
        ATTACK_OPERATION_BUFF_EFFECT,   // 공격시 버프 이펙트
        ATTACK_END_RETURN,              // 공격이 끝나고 마지막에 리턴    
        SELECT_ADD_SUB_CARD,            // 추가와 대타 카드 선택
        SELECT_ADD_SUB_CARD_PERFORMANCE,//추가와 대타 연출
        DETAIL_CARD_INFO,               // 자세한 카드 정보
        /// <summary>
        /// These three are aliases that share values with earlier members, so comparing against
        /// them matches those earlier phases.
        /// </summary>
        ATTACK_OPERATION = ATTACK_OPERATION_HIT_EFFECT,
        ATTACK_PERFORMANCE = ATTACK_OPERATION_APPLICATION,
        ATTACK_DAMAGE_PERFORMANCE = ATTACK_OPERATION_BUFF_EFFECT,


    }
    [System.Serializable]
    public enum CARD_INFO_STATE
    {
        GAME,       // 네임 레벨
        DECK_LIST,      // 덱 리스트
        SUB_DECK_LIST,      // 덱: 서브 덱 리스트
        GAME_VS_ENEMY,      // 게임: VS Target
        GAME_VS_PLAYER,       // 게임: VS Hand
    }



    // Private Vars
	private eState          eSTATE;
	/// <summary>
	/// Changed only through SetPlayState, which also runs the turn's entry actions and resets the
	/// revenge timer.
	/// </summary>
	private ePlayState      ePLAY_STATE;
    /// <summary>
    /// Changed only through SetPlayingState; Update dispatches on it every frame during PLAY.
    /// </summary>
    private ePlayingState   ePLAYING_STATE;
    /// <summary>
    /// Owner of the current regular turn, written only by SetCurrentTurn. Revenge turns leave it
    /// unchanged, so SetPlayState(ePLAY_TURNSTATE) can hand control back to that side when a
    /// revenge ends or times out.
    /// </summary>
    private ePlayState      ePLAY_TURNSTATE;       // 지정된 턴 

	/// <summary>
	/// While true, the player's turn countdown is paused. It is set during loading, during enemy
	/// and revenge turns, and after a target is confirmed.
	/// </summary>
	private bool m_isTouchLock;

    // Public Var
    public GameObject Team_VS_Root;  // 팀 VS 화면 UI

	public GameObject Team_VS_Tutorial_Root;
    public GameObject Result_Root;   // 결과 화면
    public GameObject Player_Turn_Root;  // 내턴 화면
    public GameObject Enemy_Turn_Root;   // 상대 턴 화면

    public GameObject m_eStart_Cursor;       // 시작 커서
    public GameObject m_eCurrent_Cursor;     // 현재 커서
    public GameObject m_eTarget_Cursor;      // 대상 커서
    public GameObject m_eRevenge_Cursor;     // 되갚기 커서
    public GameObject m_eCurrenArea_Cursor;  // 지정 영역 커서

    private WarningInfo m_WarningInfo;  // 경고창

    private GameObject m_TCGRoot;                       // TCG 루트
    public TCGCameraPerformance TCGCameraPerformance;   // TCG 메인 카메라 연출

    /// <summary>
    /// Countdown for the current regular turn of either side. Update decrements it during the enemy
    /// turn as well, and TurnOff runs when it reaches zero. SetCurrentTurn refills it to 60 plus a
    /// deck timer bonus.
    /// </summary>
    private float       m_fPlayerAutoTime;      // 나의 턴 자동 시간
    /// <summary>
    /// Refilled together with the player time but never counted down here; exposed as m_maxTime.
    /// </summary>
    private float       m_fEnemyAutoTime;       // 상대 턴 자동 시간
    /// <summary>
    /// Seconds left in a revenge turn. Every SetPlayState call resets it to 6, and it is set again
    /// when a revenge is granted.
    /// </summary>
    private float       m_fRevengeTurnTime;     // 되갚는 턴 시간

    /// <summary>
    /// Armed when RESULT is entered. Update clears it after the one-second result delay, so the
    /// end-of-battle request is sent only once.
    /// </summary>
    public bool         bResultFlag;            // 결과 종료 후 복귀 플래그 변수
    public bool         bPlayerWin;             // 승리 여부
    /// <summary>
    /// Written by SummonCheck from GetSummonCheck for the matching side.
    /// </summary>
    public bool         m_isSummonPlayer;       // 나의 소환 가능 여부
	public bool         m_isSummonEnemy;        // 상대의 소환 가능 여부

    /// <summary>
    /// Accumulates seconds in RESULT while bResultFlag is set, and is reset to 0 once it reaches 1
    /// second.
    /// </summary>
    private float       mfResultPerfomance;     // 전투 종료 후 리턴 연출 시간
    /// <summary>
    /// Shared by the hit, skill and buff phases. Each phase resets it to 0 when it advances, so the
    /// next phase counts from zero.
    /// </summary>
    private float       m_fEffectTime;          // 연출 진행 시간

	/// <summary>
	/// Set when a battle-end response arrives; from then on UpdateOTPCheck sends no more periodic
	/// play checks.
	/// </summary>
	private bool		mbErrorCheck;
	/// <summary>
	/// Seconds since the last periodic play check; ReqStagePlay and ReqTcgPlay clear it.
	/// </summary>
	private float		mfErrorCheckTime;

    /// <summary>
    /// Card chosen to act (attacker, healer or revenge card). The attack phases read it together
    /// with m_bTargetBattleCard.
    /// </summary>
    private BattleCard  m_bStartBattleCard;     // 시작 카드
    /// <summary>
    /// Card tapped as a prospective target. SetTargetCursor confirms it only when the next tap
    /// lands on the same card, then clears it.
    /// </summary>
    private BattleCard  m_bCurrentBattleCard;   // 현재 카드
    /// <summary>
    /// Confirmed target of the action. SetAttackEndReturn clears it when a revenge is granted.
    /// </summary>
    private BattleCard  m_bTargetBattleCard;    // 대상 카드
    /// <summary>
    /// Card allowed to strike back in a revenge turn; during such a turn SetStartCursor accepts no
    /// other card.
    /// </summary>
    private BattleCard  m_bRevengeBattleCard;   // 되갚기 카드

    /// <summary>
    /// When false, Update never calls the AI on enemy turns.
    /// </summary>
    public bool         m_isAiActive = true;
    public bool         m_isEffectActive = true;
    /// <summary>
    /// When true, the result phase drains the HP of every card in the losing deck through
    /// SetAllCardDead.
    /// </summary>
    public bool         m_isGameResultCardDead = true;
    public bool         m_isCameraActive = true;
    public float        m_fCardReadyTime = 0.25f;
    /// <summary>
    /// Speed handed to ProjectileFX.SetFX by PlayTargetFX.
    /// </summary>
    public float        m_fTraceEffectSpeed = 2f;
    public float        m_fHitEffectTime = 3f;
    /// <summary>
    /// Pause after the last status effect of a phase ends before the next phase begins. With 0.5,
    /// each of the hit, skill and buff phases lasts at least half a second.
    /// </summary>
    public float        m_fTraceEffectTime = 0.5f;
    public float        m_fCardMoveSpeed = 2f;      // 카드 블록 이동 속도 (1/속도 초)
    public float        m_fCameraMoveSpeed = 1f;    // 시작 카메라 이동 속도
    public Color        onCostColor = new Color( 1f, 0f, 0f );  // 쓸 수 있는 카드가 없을 때 코스트 색
    public Color        m_DamageColor = new Color( 1f, 0f, 0f );
    /// <summary>
    /// Lets UpdateAttackOperationApplication start the attack only once per attack. It is cleared
    /// when the attack fires and set again when the hit phase runs.
    /// </summary>
    private bool        m_isCardUp = true;

    public eState State
    {
        get { return eSTATE; }
    }

    public ePlayState PlayState
    {
        get { return ePLAY_STATE; }
    }

    public ePlayingState PlayingState
    {
        get { return ePLAYING_STATE; }
    }

    public ePlayState PlayTurnState
    {
        get { return ePLAY_TURNSTATE; }
    }

    public bool TouchLock
    {
        get { return m_isTouchLock; }
        set { m_isTouchLock = value; }
    }

    public BattleCard StartBattleCard
    {
        get { return m_bStartBattleCard; }
        private set { m_bStartBattleCard = value; }
    }

    public BattleCard CurrentBattleCard
    {
        get { return m_bCurrentBattleCard; }
        private set { m_bCurrentBattleCard = value; }
    }

    public BattleCard TargetBattleCard
    {
        get { return m_bTargetBattleCard; }
        private set { m_bTargetBattleCard = value; }
    }

    public BattleCard RevengeBattleCard
    {
        get { return m_bRevengeBattleCard; }
        private set { m_bRevengeBattleCard = value; }
    }

    public float PlayerAutoTime
    {
        get { return m_fPlayerAutoTime; }
        set { m_fPlayerAutoTime = value; }
    }

    public float EnemyAutoTime
    {
        get { return m_fEnemyAutoTime; }
        set { m_fEnemyAutoTime = value; }
    }

    public float RevengeTurnTime
    {
        get { return m_fRevengeTurnTime; }
        set { m_fRevengeTurnTime = value; }
    }

    /// <summary>
    /// Alternate names that return the same fields as the properties above. Several return a
    /// different field from the one their name mentions: revengeCard returns m_bStartBattleCard,
    /// and playerCard returns m_bTargetBattleCard.
    /// </summary>
    public eState state { get { return eSTATE; } }
    public eState GetState() { return eSTATE; }
    public ePlayState playState { get { return ePLAY_STATE; } }
    public ePlayState onMyTurn { get { return ePLAY_STATE; } }
    public ePlayState m_SaveState { get { return ePLAY_TURNSTATE; } }
    public ePlayingState playingState { get { return ePLAYING_STATE; } }
    public ePlayingState m_enumCurrPlayingState { get { return ePLAYING_STATE; } }
    public ePlayingState turnChangeState { get { return ePLAYING_STATE; } }
    public bool isRevenge { get { return IsRevengeTurn(); } }
    /// <summary>
    /// These three are true exactly while in RESULT, whether the game was won or lost; the outcome
    /// itself is in bPlayerWin.
    /// </summary>
    public bool bEndPlay { get { return eSTATE == eState.RESULT; } }
    public bool isGameEnd { get { return eSTATE == eState.RESULT; } }
    public bool isFailed { get { return eSTATE == eState.RESULT; } }
    public bool isWin { get { return bPlayerWin; } set { bPlayerWin = value; } }
    public bool m_IsGameResultWin { get { return bPlayerWin; } set { bPlayerWin = value; } }
    public bool goodGame { get { return bPlayerWin; } set { bPlayerWin = value; } }
    /// <summary>
    /// Every match type other than Story counts as PvP here.
    /// </summary>
    public bool isPvP { get { return Global.Instance.CurrentMatchType != Client.Enum.eMatchType.Story; } }
    /// <summary>
    /// Stays true until the TCG tutorial has been marked as played.
    /// </summary>
    public bool m_IsTutorialTCGFreeGame { get { return !Singleton<Option>.Instance.m_isPlayedTutorialTCG; } }
    /// <summary>
    /// True while the detail-card clone made by OpenCardDetailInfo exists.
    /// </summary>
    public bool bDetailState { get { return CardHold != null; } }
    /// <summary>
    /// Reads the Fire1 button on every call, so it reflects the current frame's input.
    /// </summary>
    public bool IsDrag { get { return Input.GetButton( "Fire1" ); } }
    public bool IsAction { get { return m_isTouchLock; } }
    public bool m_IsAction { get { return m_isTouchLock; } }
    public bool m_isLockKey { get { return m_isTouchLock; } }
    public float turnEndTime { get { return m_fPlayerAutoTime; } set { m_fPlayerAutoTime = value; } }
    public float revengeEndTime { get { return m_fRevengeTurnTime; } set { m_fRevengeTurnTime = value; } }
    public float m_time { get { return m_fPlayerAutoTime; } }
    public float m_maxTime { get { return m_fEnemyAutoTime; } }
    public GameObject m_goTCGVS { get { return Team_VS_Root; } }
    public GameObject m_goTCGFreeGameTutorialPanel { get { return Team_VS_Tutorial_Root; } }
    public TCGCameraPerformance cameraPerformance { get { return TCGCameraPerformance; } }
    public BattleCard startArea { get { return m_bStartBattleCard; } }
    public BattleCard endArea { get { return m_bCurrentBattleCard; } }
    public BattleCard m_playerTroopSelect { get { return m_bStartBattleCard; } }
    public BattleCard m_enemyTroopSelect { get { return m_bTargetBattleCard; } }
    public GameObject m_playerTroop { get { return m_eStart_Cursor; } }
    public BattleCard mTargetPlayCard { get { return m_bStartBattleCard; } }
    public BattleCard mTargetEnemyCard { get { return m_bTargetBattleCard; } }
    public BattleCard revengeCard { get { return m_bStartBattleCard; } }
    public BattleCard opponentCard { get { return m_bCurrentBattleCard; } }
    public BattleCard playerCard { get { return m_bTargetBattleCard; } }
    public BattleCard revengeSummonCard { get { return m_bRevengeBattleCard; } }
    public GameObject revengeTargetCard { get { return m_eStart_Cursor; } }
    public GameObject playerTargetCard { get { return m_eCurrent_Cursor; } }
    public GameObject playerTargetCardNotPriority { get { return m_eTarget_Cursor; } }

	/// <summary>
	/// Enters LOADING, whose entry action loads the table lightmap and locks touch; Update moves on
	/// to SELECT_DECK on the first frame.
	/// </summary>
	protected override void OnAwake()
	{
		SetState(eState.LOADING);
	}

	/// <summary>
	/// Stops both background sound managers, then fills the panel and camera fields that turn
	/// banners, results and camera moves use later, and finally creates the hidden cursors.
	/// </summary>
	protected override void OnStart()
	{
		DontDestroy< SoundBGMManager >.Instance.Stop();
		DontDestroy< SoundFXBGMManager >.Instance.Stop();

		FindObject();
		CreateCursorObject();        
	}

	/// <summary>
	/// Sends a play check to the server each time more than 60 seconds have accumulated, unless
	/// IsOptPlay is set or a battle-end response has arrived. Story matches report by stage id;
	/// every other match type uses the TCG check. The request helpers reset the timer, so at 60.5
	/// seconds one request goes out and counting restarts from 0.
	/// </summary>
	void UpdateOTPCheck()
	{
		if( Global.Instance.IsOptPlay ) {
			return;
		}

		if( mbErrorCheck ) {
			return;
		}

		mfErrorCheckTime += Time.deltaTime;

		if( mfErrorCheckTime > 60f ) {
			// OTP 플레이 체크
			if( Global.Instance.MatchType == Client.Enum.eMatchType.Story ){
				// 스테이지 클리어 -> 웹서버
				ReqStagePlay();
			} else {
				ReqTcgPlay();
			}
		}
	}

	void UpdateCheat()
	{
	}

	public void CheatWin()
	{
	}

	public void CheatLose()
	{
	}

	/// <summary>
	/// 게임결과 검증을 보낸다.
	/// </summary>
	void ReqStagePlay()
	{
		// The timer is reset even when no SendPacket instance exists, so the next attempt waits
		// another full minute.
		mfErrorCheckTime = 0f;

		if (DontDestroy<SendPacket>.Instance != null)
		{
			DontDestroy<SendPacket>.Instance.ReqStagePlay( Global.Instance.m_resEnterStage.m_stageInfo.stage_id, OnResPlay );
		}
	}

	void ReqTcgPlay()
	{
		mfErrorCheckTime = 0f;

		if( DontDestroy< SendPacket >.Instance != null ) {
			DontDestroy< SendPacket >.Instance.ReqTcgPlay( OnResPlay );
		}
	}

	/// <summary>
	/// Shared reply handler for both play checks. It casts the reply to account info and refreshes
	/// the global copy.
	/// </summary>
	bool OnResPlay( object obj )
	{
		Global.Instance.RefreshAccountInfo( ( Common.AccountInfo ) obj );
		return true;
	}

	/// <summary>
	/// Runs the periodic server check every frame, then acts on the top-level state.
	/// </summary>
	private void Update()
	{
		UpdateOTPCheck();

        switch ( eSTATE )
		{
            case eState.LOADING:
                // LOADING lasts one frame, since its setup already ran in SetState.
                SetState(eState.SELECT_DECK);
                break;
            case eState.SELECT_DECK:

                break;
            case eState.DIRECTION:     // 연출 부분

                break;
            case eState.PLAY:
                {
                    if ( SingletonMonoBehaviour<TCGManager>.Instance == null )
                        return;
					UpdateCheat();

                    // Turn timers run only after the TCG tutorial has been played; during the
                    // tutorial no turn ever times out.
                    if ( Singleton<Option>.Instance.m_isPlayedTutorialTCG )
                    {
                        // The player's countdown pauses while touch is locked, for example after a
                        // target is confirmed, so attack animations do not use up turn time.
                        if ( m_isTouchLock == false && ePLAY_STATE == ePlayState.PLAYER_TURN )
                        {
                            m_fPlayerAutoTime -= Time.deltaTime;
                            if ( m_fPlayerAutoTime <= 0.0f )
                            {
                                m_fPlayerAutoTime = 0.0f;
                                TurnOff();
                            }
                        }
						else if ( ePLAY_STATE == ePlayState.ENEMY_TURN )
						{
							// The enemy turn counts down the same shared timer, with no touch-lock
							// condition.
							m_fPlayerAutoTime -= Time.deltaTime;
							if ( m_fPlayerAutoTime <= 0.0f )
							{
								m_fPlayerAutoTime = 0.0f;
								TurnOff();
							}
						}
                        else if ( ePLAY_STATE == ePlayState.PLAYER_REVENGE_TURN || ePLAY_STATE == ePlayState.ENEMY_REVENGE_TURN )
                        {
							// Either revenge turn runs on the six-second revenge timer. When it
							// expires, control returns to the regular turn owner in
							// ePLAY_TURNSTATE without running TurnOff, so no coins are gained and
							// the turn does not change.
							m_fRevengeTurnTime -= Time.deltaTime;
							if ( m_fRevengeTurnTime <= 0.0f )
							{
								m_fRevengeTurnTime = 0.0f;
								SetPlayState( ePLAY_TURNSTATE );
							}
						}
                    }



                    switch ( ePLAYING_STATE )
                    {
                        case ePlayingState.TURN_ON:
                            break;

                        case ePlayingState.PLAY_WAIT:
                            // In PLAY_WAIT the AI acts for the enemy side when enabled. Otherwise
                            // the auto-revenge and auto-play options move the player straight into
                            // attack-card selection.
                            if ( m_isAiActive && ( ePLAY_STATE == ePlayState.ENEMY_TURN || ePLAY_STATE == ePlayState.ENEMY_REVENGE_TURN ) )
                            {
                                TCGGameAI.Instance.OnSelectWaitting();
                            }
                            else
                            {
                                if ( Singleton<Option>.Instance.m_autoRevenge && ePLAY_STATE == ePlayState.PLAYER_REVENGE_TURN )
                                {
                                    SetPlayingState( ePlayingState.SELECT_ATTACK_CARD );
                                }
                                else
                                {
                                    if ( Singleton<Option>.Instance.m_autoPlay && ePLAY_STATE == ePlayState.PLAYER_TURN )
                                    {
                                        SetPlayingState( ePlayingState.SELECT_ATTACK_CARD );
                                    }
                                }
                            }
                            break;

                        case ePlayingState.SELECT_ATTACK_CARD:
                            // The AI picks its card only when IsWaitSumon, IsWaitAI and IsGoodGame
                            // are all false; the check repeats every frame until they are.
                            if ( m_isAiActive && ( ePLAY_STATE == ePlayState.ENEMY_TURN || ePLAY_STATE == ePlayState.ENEMY_REVENGE_TURN ) )
                            {
                                if ( TCGGameAI.Instance.IsWaitSumon() == false &&
                                    TCGGameAI.Instance.IsWaitAI() == false &&
                                    TCGGameAI.Instance.IsGoodGame() == false )
                                {
                                    if ( ePLAY_STATE == ePlayState.ENEMY_REVENGE_TURN )
                                    {
                                        TCGGameAI.Instance.SetSelectRevengeTargetCard( false ); // 상대의 되갚기
                                    }
                                    else
                                    {
                                        TCGGameAI.Instance.OnSelectAttackCard( false );         // 상대의 턴
                                    }
                                }

                            }
                            else
                            {
                                // With auto-revenge or auto-play on, the AI helper also picks the
                                // player's card, with true passed for the player side.
                                if ( Singleton<Option>.Instance.m_autoRevenge && ePLAY_STATE == ePlayState.PLAYER_REVENGE_TURN )
                                {
                                    TCGGameAI.Instance.SetSelectRevengeTargetCard( true ); // 나의 되갚기
                                }
                                else
                                {
                                    if ( Singleton<Option>.Instance.m_autoPlay && ePLAY_STATE == ePlayState.PLAYER_TURN )
                                    {
                                        TCGGameAI.Instance.OnSelectAttackCard( true );      // 나의 턴
                                    }
                                }
                            }
                            break;

                        case ePlayingState.SELECT_TARGET_CARD:     

                            break;

                        case ePlayingState.ATTACK_OPERATION_APPLICATION:

                            // The application phase has no entry action; it is polled here until
                            // both cards have risen.
                            UpdateAttackOperationApplication();
                            break;

                        case ePlayingState.ATTACK_OPERATION_HIT_EFFECT:
							// Re-arms the application gate so the next attack can fire.
							m_isCardUp = true;
                            UpdateAttackOperationHitEffect();
                            break;

                        case ePlayingState.ATTACK_OPERATION_SKILL_EFFECT:
                            UpdateAttackOperationSkillEffect();
                            break;

                        case ePlayingState.ATTACK_OPERATION_BUFF_EFFECT:
                            UpdateAttackOperationBuffEffect();
                            break;

                        case ePlayingState.ATTACK_END_RETURN:

                            break;

                        case ePlayingState.DETAIL_CARD_INFO:

                            break;
                        case ePlayingState.SELECT_ADD_SUB_CARD:
                            {
                                // In this phase the AI drives only the enemy's regular turn.
                                if ( m_isAiActive && ePLAY_STATE == ePlayState.ENEMY_TURN )
                                {
                                    TCGGameAI.Instance.OnSelectAddSubCard();
                                }
                            }
                            break;
                        case ePlayingState.SELECT_ADD_SUB_CARD_PERFORMANCE:
                            // Runs every frame in this phase, for either side.
                            TCGGameAI.Instance.OnSelectAddSubCardPerformance();
                            break;
                    }
				break;
			}
            case eState.RESULT:
                {
                    // Waits one second after RESULT is entered, then runs the end steps once by
                    // clearing bResultFlag.
                    if ( bResultFlag )
                    {
                        mfResultPerfomance += Time.deltaTime;
                        if ( mfResultPerfomance >= 1.0f )
                        {
                            if ( Singleton<Option>.Instance.m_isPlayedTutorialTCG )
                            {
                                // Passing bPlayerWin picks the losing deck: a win drains the
                                // enemy's cards, a loss drains the player's.
                                if ( m_isGameResultCardDead )
                                {
                                    SetAllCardDead( bPlayerWin ); // 전부 죽이기
                                }
                                // Pulls the camera back to the table if it is still on the target
                                // bounce shot.
                                if ( TCGCameraPerformance.eCamera == TCGCameraPerformance.eCameraFocusState.TARGET_BOUNCE )
                                {
                                    TCGCameraPerformance.SetCameraFocusState( TCGCameraPerformance.eCameraFocusState.TCG_TABLE_BACK, null, null );
                                }

                                mfResultPerfomance = 0.0f;
                                bResultFlag = false;

                                // Story matches report stage completion and all others report a
                                // TCG battle result; both reply handlers then show the result
                                // panel.
                                if ( Global.Instance.MatchType == Client.Enum.eMatchType.Story )
                                {
                                    // 스테이지 클리어 -> 웹서버
                                    if ( bPlayerWin )
                                    {
                                        ReqCompleteStage( true ); 
                                        return;
                                    }
                                    else
                                    {
                                        ReqCompleteStage( false );
                                        return;
                                    }
                                }

                                if ( bPlayerWin )
                                {
                                    ReqEndTcgBattle( Common.ETcgResultType.Win );
                                    return;
                                }
                                else
                                {
                                    ReqEndTcgBattle( Common.ETcgResultType.Lose );
                                    return;
                                }
                            }
                            else
                            {
                                // During the tutorial no server request is sent; instead the
                                // tutorial is moved to its exit step.
                                if ( m_isGameResultCardDead )
                                {
                                    SetAllCardDead( bPlayerWin ); // 전부 죽이기
                                }

                                mfResultPerfomance = 0.0f;
                                bResultFlag = false;
                                TutorialManager.Instance.SetTutorialState( 39 ); // 탭하면 로비로 나가기 상태로 가기
                            }
                        }
                    }
                    break;
                }
		}
	}

	/// <summary>
	/// Reports a win or a loss; OnResEndTcgBattle handles the reply.
	/// </summary>
	void ReqEndTcgBattle( Common.ETcgResultType reason )
	{
        DontDestroy< SendPacket >.Instance.ReqEndTcgBattle( reason , OnResEndTcgBattle );
	}

	/// <summary>
	/// Stops the periodic play check and shows the result panel. It fires the Win_Rank_Match event
	/// only when the player won and the match type's integer value equals MatchType_Practice.
	/// </summary>
	bool OnResEndTcgBattle( object obj )
	{
		mbErrorCheck = true;
		SetGameResult( bPlayerWin );

		if( bPlayerWin && (int)Global.Instance.MatchType == (int)Common.EMatchType.MatchType_Practice )
		{
			DontDestroy< KochavaManager >.Instance.FireEvent( KochavaManager.eEvent.Win_Rank_Match , "Win_Rank_Match" );
		}
		return true;
	}

	/// <summary>
	/// Sends the entered stage's id and the win flag; OnResCompleteStage handles the reply.
	/// </summary>
	void ReqCompleteStage(bool bWin)
	{
        DontDestroy< SendPacket >.Instance.ReqCompleteStage( Global.Instance.m_resEnterStage.m_stageInfo.stage_id , bWin , OnResCompleteStage );
	}

    /// <summary>
    /// Stores the completion reply and stops the play check. On a win it fires the scene events,
    /// and the first time the free-game tutorial is finished it fires the tutorial-end event, marks
    /// the tutorial played and saves. The result panel is shown in every case.
    /// </summary>
    bool OnResCompleteStage(object obj)
    {
        Debug.Log("OnResCompleteStage");
        Global.Instance.m_resCompleteStage = (ResData.ResCompleteStage) obj;
		mbErrorCheck = true;

        if (bPlayerWin)
        {
            if ( Global.Instance.IsFirstScenePlay() )
			{
		        // 첫 챕터 진입시	첫번째 전투에서 승리 했을 때 - 최초 1회
				DontDestroy<KochavaManager>.Instance.FireEvent( KochavaManager.eEvent.FirstScene_Finish, "FirstScene_Finish" );
			}

	        // 각 챕터 진행시	1스테이지 클리어시 " - 챕터당 1회
			DontDestroy<KochavaManager>.Instance.FireEvent( KochavaManager.eEvent.Scene_Finish, "Scene_Finish" );

			// 자유게임 튜토리얼
			if ( !Singleton<Option>.Instance.m_isPlayedTutorialFreeGame )
			{
				DontDestroy<KochavaManager>.Instance.FireEvent( KochavaManager.eEvent.Tutorial_End_FreeGame, "Tutorial_End_FreeGame" );
				// Marked and saved at once, so the tutorial-end event fires only one time.
				Singleton<Option>.Instance.m_isPlayedTutorialFreeGame = true;
				Singleton<Option>.Instance.Save();
			}
        }
        SetGameResult( bPlayerWin );
        return true;
    }

    /// <summary>
    /// Replaces all scene lightmaps with a one-entry array that holds the table lightmap as its far
    /// texture. If the loaded asset is not a Texture2D, the as-cast leaves that texture null.
    /// </summary>
    private void LoadLightMap()
    {
        LightmapData[] m_LighmapData = new LightmapData[1];
        UnityEngine.Object m_Object_Lightmap = AssetBundles.Data.Load("Art_TCG/Table/Table_lightmap");
        m_LighmapData[0] = new LightmapData();
        m_LighmapData[0].lightmapFar = m_Object_Lightmap as Texture2D;
        LightmapSettings.lightmaps = m_LighmapData;
    }

    /// <summary>
    /// Stores the state before running its entry action, so anything called from the entry action
    /// already sees the new state.
    /// </summary>
    public void SetState(eState eState)
	{
		eSTATE = eState;

        switch ( eSTATE )
        {
            case eState.LOADING:

                LoadLightMap();
                SetTouchLock(true);
                break;

            case eState.SELECT_DECK:

                break;

            case eState.DIRECTION:     // 연출 부분

                break;

            case eState.PLAY:

                // Clears any leftover result flag before the new game starts.
                bResultFlag = false;
                if ( Singleton<Option>.Instance.m_isPlayedTutorialTCG )
                {
                    // A random draw below 0.5 lets the player go first, otherwise the enemy goes
                    // first; a draw of 0.3, for example, gives the player the turn. Invoke calls
                    // the banner method by name after 0.2 seconds.
                    if ( Util.Rand( 0.0f, 1.0f ) < 0.5f )
                    {
                        SetCurrentTurn( ePlayState.PLAYER_TURN );
                        Invoke( "OnPlayerTurn", 0.2f );
                    }
                    else
                    {
                        SetCurrentTurn( ePlayState.ENEMY_TURN );
                        Invoke( "OnEnemyTurn", 0.2f );
                    }
                }
                else
                {
                    // The tutorial always starts on the player's turn.
                    SetCurrentTurn( ePlayState.PLAYER_TURN );
                    Invoke( "OnPlayerTurn", 0.2f );

                    TutorialManager.Instance.InitTutorial(); // 튜토리얼 초기설정
                }
                break;

            case eState.RESULT:        // 결과

                // On a win, the enemy cards play their turn effect before the result delay starts.
                if ( bPlayerWin )
                {
                    SetAllEnemyCardTurn( );
                }

                bResultFlag = true;
                mfResultPerfomance = 0.0f;

                // Outside the tutorial, hides the play UI panel, which FindChild looks for as a
                // direct child of the UI root.
                if ( Singleton<Option>.Instance.m_isPlayedTutorialTCG )
                {
                    m_TCGRoot.transform.FindChild( "Panel_PlayUI" ).gameObject.SetActive( false );
                }

                break;
            
        }
	}

	/// <summary>
	/// Stores the phase, then runs its entry action. Several entry actions call back into this
	/// method (TURN_ON ends in PLAY_WAIT, for example), so one call can pass through more than one
	/// phase.
	/// </summary>
	public void SetPlayingState( ePlayingState ePlayingState )
	{
		ePLAYING_STATE = ePlayingState;

        switch ( ePLAYING_STATE )
        {
            case ePlayingState.TURN_ON:                     // 턴 온
                SetTurnOn();
                break;

            case ePlayingState.PLAY_WAIT:                   // 대기 상태
                SetPlayWait();
                break;

            case ePlayingState.SELECT_ATTACK_CARD:          // 공격 카드 선택
                SetSelectAttackCard();
                break;

            case ePlayingState.SELECT_TARGET_CARD:          // 타겟 카드 선택
                SetSelectTargetCard();
                break;

            // No entry action here: Update polls UpdateAttackOperationApplication until both cards
            // are up.
            case ePlayingState.ATTACK_OPERATION_APPLICATION:    // 공격시 응용
                break;

            case ePlayingState.ATTACK_OPERATION_HIT_EFFECT:     // 공격시 히트 이펙트
                SetAttackOperationHitEffect();
                break;

            case ePlayingState.ATTACK_OPERATION_SKILL_EFFECT:   // 공격시 스킬 이펙트
                SetAttackOperationSkillEffect();
                break;

            case ePlayingState.ATTACK_OPERATION_BUFF_EFFECT:    // 공격시 버프 이펙트
                SetAttackOperationBuffEffect();
                break;

            case ePlayingState.ATTACK_END_RETURN:               // 끝나고 리턴
                SetAttackEndReturn();
                break;

            case ePlayingState.DETAIL_CARD_INFO:                // 상세정보 보기
                SetDetailCardInfo();
                break;
            case ePlayingState.SELECT_ADD_SUB_CARD:
                {
                    SetSelectAddSubCard();
                    break;
                }
            case ePlayingState.SELECT_ADD_SUB_CARD_PERFORMANCE:
                SetSelectAddSubCardPerformance();   // 추가 카드와 대타 카드 연출
                break;
        }
	}

	/// <summary>
	/// Every turn start refreshes passives, sets the turn UI and touch lock, and enters a first
	/// phase. Regular turns go through TURN_ON, which clears the selection. Revenge turns go
	/// straight to PLAY_WAIT, so the revenge card chosen in SetAttackEndReturn is kept.
	/// </summary>
	public void SetPlayState( ePlayState ePlayState )
	{
		ePLAY_STATE = ePlayState;

        switch ( ePLAY_STATE )
        {
            case ePlayState.PLAYER_TURN:            // 나의 턴
                Singleton<SkillManager>.Instance.RefreshPassiveAll();          // 패시브 새로고침

                PlayUI.Instance.SetTurnUI( true );            
                // Only the player's regular turn unlocks touch.
                SetTouchLock( false );            
                SetPlayingState( ePlayingState.TURN_ON );
                break;

			case ePlayState.ENEMY_REVENGE_TURN:		// 상대의 되갚는 턴
                Singleton<SkillManager>.Instance.RefreshPassiveAll();      

				PlayUI.Instance.SetRevengeTurnUI();
				SetTouchLock( true );
				SetPlayingState( ePlayingState.PLAY_WAIT );
				break;

            case ePlayState.ENEMY_TURN:             // 상대 턴
				Singleton<SkillManager>.Instance.RefreshPassiveAll();		// 패시브 새로고침	

				PlayUI.Instance.SetTurnUI( false );
                // The enemy turn points the camera at the whole table.
                TCGCameraPerformance.SetCameraFocusState( TCGCameraPerformance.eCameraFocusState.TCG_TABLE , TCGTableManager.Instance.m_eTable , TCGTableManager.Instance.m_eTable );
                SetTouchLock( true );
                SetPlayingState( ePlayingState.TURN_ON );
				break;

			case ePlayState.PLAYER_REVENGE_TURN:	// 나의 되갚는 턴
				Singleton<SkillManager>.Instance.RefreshPassiveAll();	// 패시브 새로고침

				PlayUI.Instance.SetRevengeTurnUI();
				SetTouchLock( true );
				SetPlayingState( ePlayingState.PLAY_WAIT );
				break;
        }

        // Runs after the phase entry action, so any revenge time set during that action is
        // overwritten with 6 seconds.
        m_fRevengeTurnTime = 6.0f;        
	}

	/// <summary>
	/// Shows the text in the warning panel that FindObject looked up.
	/// </summary>
	public void OpenWarning( string sText )
	{
		m_WarningInfo.OpenWarning( sText );
	}

    /// <summary>
    /// The single open detail-card clone; while it exists, OpenCardDetailInfo does nothing.
    /// </summary>
    GameObject CardHold;
	/// <summary>
	/// Clones a face-up card at the same position and rotation and hides the clone's buff and
	/// availability effects. It then fills the clone's UI with the card and its skill text for the
	/// card's level, and flies it toward the DetailCardInfo child when a TCGCardFly is present.
	/// </summary>
	public void OpenCardDetailInfo( BattleCard battleCard )
	{
        if ( battleCard != null && CardHold == null )
        {
            if ( battleCard.goCard.GetComponent<TCGCardTurn>().IsHideCard() == false )
            {
                CardHold = Instantiate( battleCard.goCard, Vector3.zero, Quaternion.identity ) as GameObject;   // 위치를 잡고 오브젝트 소환
                CardHold.transform.position = battleCard.goCard.transform.position;                // 카드 위치
                CardHold.transform.eulerAngles = battleCard.goCard.transform.eulerAngles;           // 카드 회전
                CardHold.transform.name = "DetailCard";

                CardHold.transform.Find("Buf").gameObject.SetActive( false );
                CardHold.transform.Find("Card_fx_Available_000").gameObject.SetActive( false );

                GameObject cardUI = CardHold.transform.Find("Card_UI").gameObject;
                CardUI cardUIScript = cardUI.GetComponent<CardUI>();
                cardUIScript.SetBattleCard( battleCard );

                GameObject Skill = Util.FindChildObject( cardUI, "Skill" );

                Skill.SetActive( true );

                UILabel label_Skill = Skill.transform.FindChild( "Label_Skill" ).GetComponent<UILabel>();


                // Depth 100 makes the detail panel draw above the table cards.
                cardUI.GetComponent<UIPanel>().depth = 100; 
                
                cardUI.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Automatic;

                label_Skill.text = battleCard.GetCard().GetSkillText( battleCard.GetLevel() );

                TCGCardFly profitEffect = CardHold.transform.GetComponent<TCGCardFly>();
                if (profitEffect != null)
				{
					profitEffect.SetFXTransform( CardHold.transform, transform.FindChild("DetailCardInfo"), 5f, 0f, TCGTableManager.Instance.m_goTable, true, true);
				}
            }
		}
	}

	/// <summary>
	/// Destroys the clone and clears the touch selection and hold time, so the next hold starts
	/// fresh, then returns to PLAY_WAIT. During the tutorial it also re-enables the chapter and
	/// moves the tutorial to step 3.
	/// </summary>
	public void CloseCardDetailInfo()
	{
        if ( CardHold != null )
        {
            Destroy( CardHold );
            CardHold = null;

            TCGTouch.Instance.selectGameObject = null;
            TCGTouch.Instance.m_drawHoldTime = 0.0f; // 홀드시간을 없애준다.
            SetPlayingState( ePlayingState.PLAY_WAIT );

            if ( Singleton<Option>.Instance.m_isPlayedTutorialTCG == false )
            {
                TutorialManager.Instance.DisabledChapter( false );
                TutorialManager.Instance.SetTutorialState( 3 );                
            }
        }
	}

	/// <summary>
	/// Looks up the UI panels by name under UI Root and hides them. GameObject.Find returns only
	/// active objects, so UI Root and Main Camera must be active when this runs.
	/// </summary>
	private void FindObject()
	{
		m_TCGRoot = GameObject.Find( "UI Root" );                           // TCG_Root 찾기
		Team_VS_Root = Util.FindChildObject( m_TCGRoot, "Panel_TCG_Team_VS" );      // 팀 바틀 UI
		Team_VS_Root.SetActive( false );

		Team_VS_Tutorial_Root = Util.FindChildObject( m_TCGRoot, "Panel_TCG_Team_VS_Tutorial" );      // 팀 바틀 UI
		Team_VS_Tutorial_Root.SetActive( false );
		
        Result_Root = Util.FindChildObject( m_TCGRoot, "Panel_TCG_Result" );        // 결과 UI
        Result_Root.SetActive( false );

        Player_Turn_Root = Util.FindChildObject( m_TCGRoot, "Panel_TCG_Player_Turn" );         // 내턴 UI
        Player_Turn_Root.SetActive( false );

        Enemy_Turn_Root = Util.FindChildObject( m_TCGRoot, "Panel_TCG_Enemy_Turn" );          // 상대턴 UI
        Enemy_Turn_Root.SetActive( false );

        // 경고창
        GameObject goWarningInfo = Util.FindChildObject( m_TCGRoot, "WarningInfo" );
		m_WarningInfo = goWarningInfo.GetComponent<WarningInfo>();        
		m_WarningInfo.gameObject.SetActive( false );

		GameObject goMainCamera = GameObject.Find( "Main Camera" );
		TCGCameraPerformance = goMainCamera.GetComponent< TCGCameraPerformance >();
	}

	/// <summary>
	/// Creates five cursor objects under one Cursor parent, all kept hidden until SetTarget shows
	/// them.
	/// </summary>
	private void CreateCursorObject() // 커서 오브젝트 생성
	{
        GameObject goCursor = TCGTableManager.Instance.CreateEmptyGameObject( "Cursor", null);              // 커서 빈 오브젝트

        m_eStart_Cursor = TCGTableManager.Instance.CreateGameObject( "Art_TCG/Cursor/StartCursor", "StartCursor", goCursor.transform);             // 시작 커서
        m_eCurrent_Cursor = TCGTableManager.Instance.CreateGameObject( "Art_TCG/Cursor/CurrentCursor", "CurrentCursor", goCursor.transform);       // 현재 커서
        m_eTarget_Cursor = TCGTableManager.Instance.CreateGameObject( "Art_TCG/Cursor/TargetCursor", "TargetCursor", goCursor.transform);          // 대상 커서
        m_eRevenge_Cursor = TCGTableManager.Instance.CreateGameObject( "Art_TCG/Cursor/RevengeCursor", "RevengeCursor", goCursor.transform);        // 되갚기 커서
        m_eCurrenArea_Cursor = TCGTableManager.Instance.CreateGameObject( "Art_TCG/Cursor/CurrentAreaCursor", "CurrentAreaCursor", goCursor.transform);        // 지정 영역 커서

        m_eStart_Cursor.SetActive( false );
        m_eCurrent_Cursor.SetActive( false );
        m_eTarget_Cursor.SetActive( false );
        m_eRevenge_Cursor.SetActive( false );
        m_eCurrenArea_Cursor.SetActive( false );

	}

    /// <summary>
    // 타겟을 선택했을때 커서의 위치 (커서, 타겟_게임 오브젝트)
    /// </summary>
    public void SetTarget( GameObject goCursor , GameObject goTarget )
    {
        // A null target hides the cursor; every selection setter below clears its cursor this way.
        if ( goTarget == null )
        {
            goCursor.SetActive( false );
            return;
        }

        if ( goCursor.activeSelf == false )
        {
            goCursor.SetActive( true );
        }

        // Places the cursor on the card's Card child, 0.01 higher on y so it sits just above the
        // card surface.
        Vector3 pos = goTarget.transform.FindChild( "Card" ).transform.position;    // 트랜스폼 값을 얻어오기
        goCursor.transform.position = new Vector3( pos.x, pos.y + 0.01f, pos.z );
    }

	/// <summary>
	/// 시작 타겟을 선택했을때 커서의 위치
	/// </summary>
	public bool SetStartCursor( GameObject goStart)
	{
        // A null argument lowers the current start card and hides its cursor. Every rejection
        // below does the same and returns false, so whenever this method returns false,
        // m_bStartBattleCard is null.
        if ( goStart == null )
        {
            SetBattleCard( m_bStartBattleCard, false );
            m_bStartBattleCard = null;
            SetTarget( m_eStart_Cursor , null );
            return false;
        }
		// Expects the object to carry a CardBlock.
		m_bStartBattleCard = goStart.GetComponent<CardBlock>().BattleCard;          // 배틀 카드를 가져온다.

        // A card already marked IsCost, which SetAttackOperationApplication does when it attacks,
        // cannot be chosen again.
        if (m_bStartBattleCard.IsCost == true)
        {
            OpenWarning(Singleton<DesignText>.Instance.GetText(128)); // 퇴장상태입니다.
            SetBattleCard( m_bStartBattleCard, false );
            m_bStartBattleCard = null;
			SetTarget( m_eStart_Cursor , null );
            return false;
        }

        if (m_bStartBattleCard.IsNotUsed() == true)
        {
            OpenWarning(Singleton<DesignText>.Instance.GetText(129)); // 사용 할 수 없습니다.
            SetBattleCard( m_bStartBattleCard, false );
            m_bStartBattleCard = null;
			SetTarget( m_eStart_Cursor , null );
            return false;
        }


        // On the player's turn only the player's own cards, costing no more than the player's
        // coins, pass this check. An enemy card is rejected without a warning. A card costing 7
        // with 5 coins fails and shows the coin warning.
        if ( ePLAY_STATE == ePlayState.PLAYER_TURN )
        {
            if ( m_bStartBattleCard.IsPlayer() == false || m_bStartBattleCard.GetCost() > SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.MyCost )
            {
                if ( m_bStartBattleCard.IsPlayer() == true )
                {
                    OpenWarning(Singleton<DesignText>.Instance.GetText(131)); // 보유한 코인의 수가 부족합니다.
                }

                SetBattleCard( m_bStartBattleCard, false );
                m_bStartBattleCard = null;
                SetTarget( m_eStart_Cursor , null );
                return false;
            }
        }
		else if ( ePLAY_STATE == ePlayState.ENEMY_TURN )
        {
            // The enemy turn mirrors this check against the enemy deck's coins, and warns in both
            // cases.
            if ( m_bStartBattleCard.IsPlayer() == true || m_bStartBattleCard.GetCost() > SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.MyCost )
            {
                if ( m_bStartBattleCard.IsPlayer() == true )
                {
                    OpenWarning(Singleton<DesignText>.Instance.GetText(132)); // 아군은 사용할 수 없습니다.
                }
                else
                {
                    OpenWarning(Singleton<DesignText>.Instance.GetText(133)); // 보유한 코인의 수가 부족합니다.
                }

                SetBattleCard( m_bStartBattleCard, false );
                m_bStartBattleCard = null;
                SetTarget( m_eStart_Cursor , null );
                return false;
            }
        }

		else if (IsRevengeTurn() )
		{
            // In a revenge turn only the card granted the revenge may act.
            if (m_bStartBattleCard.Equals(m_bRevengeBattleCard) == false)
            {
                OpenWarning(Singleton<DesignText>.Instance.GetText(134)); // 되갚기 카드가 아닙니다.
                SetBattleCard( m_bStartBattleCard, false );
                m_bStartBattleCard = null;
                SetTarget( m_eStart_Cursor , null );
                return false;
            }
		}

        // A defense card may act only in a revenge turn or when it has a defense skill.
        if (IsRevengeTurn() == false && m_bStartBattleCard.IsDefense() == true && m_bStartBattleCard.IsHaveDefenseSkill() == false)
        {
            OpenWarning(Singleton<DesignText>.Instance.GetText(135)); // 방어 카드는 사용할 수 없습니다.
            SetBattleCard( m_bStartBattleCard, false );
            m_bStartBattleCard = null;
			SetTarget( m_eStart_Cursor , null );
            return false;
        }


        // On success the card is raised and the start cursor shown. After the tutorial, the cards
        // this card cannot reach are also dimmed.
        SetBattleCard( m_bStartBattleCard, true );
        SetTarget( m_eStart_Cursor , goStart );        

        if (Singleton<Option>.Instance.m_isPlayedTutorialTCG == true)
        {
            SetCanAttackTarget( m_bStartBattleCard ); // 공격대상을 표시한다.
        }

        return true;
	}

	/// <summary>
	/// 현재 타겟을 선택했을때 커서의 위치
	/// </summary>
	public bool SetCurrentCursor( GameObject battleGameObject )
	{
        // Precondition: a start card must already be chosen, because its heal area is read below.
        if ( battleGameObject == null )
        {
            SetBattleCard( m_bCurrentBattleCard, false );
            m_bCurrentBattleCard = null;
            SetTarget( m_eCurrent_Cursor , null );
            return false;
        }
		m_bCurrentBattleCard = battleGameObject.GetComponent<CardBlock>().BattleCard;        

		// 사용 할 수 있는 범위 내에 있는지 확인한다.
        if (m_bStartBattleCard.GetHealArea() == Common.EHealAreaType.One && IsCanAttackTarget(m_bStartBattleCard , m_bCurrentBattleCard) == false )
        {
            // A single-target card must be able to reach the tapped card; area cards accept any
            // card.
            SetBattleCard( m_bCurrentBattleCard, false );
            m_bCurrentBattleCard = null;
            SetTarget( m_eCurrent_Cursor , null );
            return false;
        }

        // The skill manager looks up the affected area, with Attack as the trigger for
        // single-target cards and Heal for all others.
        if ( m_bStartBattleCard.GetHealArea() == Common.EHealAreaType.One )
        {
            Singleton<SkillManager>.Instance.SetFindAreaTarget( m_bStartBattleCard, m_bCurrentBattleCard, Common.ECardSkillTriggerType.Attack );
        }
        else
        {
            Singleton<SkillManager>.Instance.SetFindAreaTarget( m_bStartBattleCard, m_bCurrentBattleCard, Common.ECardSkillTriggerType.Heal );
        }

        SetBattleCard( m_bCurrentBattleCard, true );
        SetTarget( m_eCurrent_Cursor , battleGameObject );
        return true;
	}

	/// <summary>
	/// 상대 대상을 선택했을때 커서의 위치
	/// </summary>
	public bool SetTargetCursor(GameObject battleEnemyGameObject)
	{
        // Needs a pending current card; the confirming tap must land on the same card that
        // SetCurrentCursor chose.
        if ( battleEnemyGameObject == null || m_bCurrentBattleCard == null )
        {
            SetBattleCard( m_bTargetBattleCard, false );           
            m_bTargetBattleCard = null;
            SetTarget( m_eTarget_Cursor , null );
            return false;
        }

        m_bTargetBattleCard = battleEnemyGameObject.GetComponent<CardBlock>().BattleCard;

        // A match confirms the target, shows its cursor and locks touch while the attack plays.
        if ( m_bCurrentBattleCard.Equals(m_bTargetBattleCard ) == true)
        {
            SetBattleCard( m_bTargetBattleCard, true );
            SetTarget( m_eTarget_Cursor , battleEnemyGameObject );

            SetTouchLock( true );
        }
        else
        {
            // A different card only logs both prefab names and returns false.
            Debug.Log( "Cur : " + m_bCurrentBattleCard.GetCardData().card_prefab );   // 현재카드 이름추출
            Debug.Log( "Tar : " + m_bTargetBattleCard.GetCardData().card_prefab );   // 타겟카드 이름 추출

            return false;
        }


        if ( ePLAY_STATE == ePlayState.PLAYER_TURN )
		{
			// On the player's turn, a non-heal action against an enemy card focuses the camera on
			// the acting card; PlayTargetFX later switches from this focus to following the
			// projectile.
			if ( Util.ByteToBool(m_bStartBattleCard.GetTypeData().is_heal) == false && m_bTargetBattleCard.IsPlayer() == false )
			{
                TCGCameraPerformance.SetCameraFocusState( TCGCameraPerformance.eCameraFocusState.FOCUS_ATTACK_CARD, TCGTableManager.Instance.m_eTable, m_bStartBattleCard.goCard.transform );
			}
		}
        
        // With the target confirmed, the pending current card, its cursor, the dimming and the
        // target highlights are all cleared.
        m_bCurrentBattleCard = null;
        SetTarget( m_eCurrent_Cursor , null );

        SetAllSelectTarget( "Card_Alpha" , false );
        SetAllSelectTarget( "Card_Target" , false );

        return true;
	}

	/// <summary>
	/// 대상을 선택했을때 커서의 위치
	/// </summary>
	public bool SetRevengeCursor(GameObject battleGameObject)
	{
        // Stores the card that may strike back, raises it, shows the revenge cursor and turns on
        // its revenge popup. A null argument lowers and clears the card and hides the cursor.
        if ( battleGameObject == null )
        {
            SetBattleCard( m_bRevengeBattleCard, false );
            m_bRevengeBattleCard = null;
            SetTarget( m_eRevenge_Cursor , null );
            return false;
        }
        m_bRevengeBattleCard = battleGameObject.GetComponent<CardBlock>().BattleCard;

        SetBattleCard( m_bRevengeBattleCard, true );
        SetTarget( m_eRevenge_Cursor , battleGameObject );

        SetRevengeCard( m_bRevengeBattleCard );
        return true;
	}

    /// <summary>
    /// Dims, through each card's Card_Alpha child, every card in both decks that a single-target
    /// player card cannot reach. Enemy start cards and area cards dim nothing. This only turns
    /// overlays on; SetAllSelectTarget turns them off.
    /// </summary>
    void SetCanAttackTarget( BattleCard inStart )
    {
        if ( inStart.IsPlayer() == false )
        {
            return;
        }


        for ( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList.Count; ++i )
        {
            if ( inStart.Equals(SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[i]) == false )
            {
                if ( inStart.GetHealArea() == Common.EHealAreaType.One )
                {
                    if ( IsCanAttackTarget( inStart, SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[i] ) == false )
                    {
                        GameObject change = Util.FindChildObject( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[i].goCard, "Card_Alpha" );
                        if ( change.activeSelf == false )
                        {
                            change.SetActive( true );
                        }
                    }
                }
            }


        }

        for ( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList.Count; ++i )
        {
            if ( inStart.Equals(SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i]) == false )
            {
                if ( inStart.GetHealArea() == Common.EHealAreaType.One )
                {
                    if ( IsCanAttackTarget( inStart, SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i] ) == false )
                    {
                        GameObject change = Util.FindChildObject( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i].goCard, "Card_Alpha" );
                        if ( change.activeSelf == false )
                        {
                            change.SetActive( true );
                        }
                    }
                }
            }
        }


    }

	/// <summary>
	/// Sets the named child of every card in both decks to the given active state. This runs only
	/// after the tutorial has been played; during the tutorial nothing changes.
	/// </summary>
	public void SetAllSelectTarget(string strTarget , bool bActive)
	{
        if ( Singleton<Option>.Instance.m_isPlayedTutorialTCG == true )
        {
            for ( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList.Count; ++i )
            {
                GameObject target = Util.FindChildObject( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[i].goCard, strTarget );
                if ( target.activeSelf != bActive )
                {
                    target.SetActive( bActive );
                }
            }

            for ( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList.Count; ++i )
            {
                GameObject target = Util.FindChildObject( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i].goCard, strTarget );
                if ( target.activeSelf != bActive )
                {
                    target.SetActive( bActive );
                }
            }
        }
	}

	/// <summary>
	/// Starts a regular turn: clears the turn blocks, refills both countdowns, records the owner
	/// and enters the turn. Revenge values are ignored.
	/// </summary>
	void SetCurrentTurn(ePlayState ePlayTurnState)
	{
        if ( ePlayTurnState == ePlayState.PLAYER_TURN || ePlayTurnState == ePlayState.ENEMY_TURN)
		{
			SingletonMonoBehaviour<TCGDeckManager>.Instance.TurnBlockClear();

			// The deck bonus comes from the turn being left, because ePLAY_STATE still holds it at
			// this point. Leaving the player turn with a player MyTimer of 10 gives the enemy 70
			// seconds.
			if ( ePLAY_STATE == ePlayState.PLAYER_TURN )
			{
				m_fPlayerAutoTime = 60.0f + SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.MyTimer;
				m_fEnemyAutoTime = 60.0f + SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.MyTimer;
            }
            else
            {
				m_fPlayerAutoTime = 60.0f + SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.MyTimer;
				m_fEnemyAutoTime = 60.0f + SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.MyTimer;

            }

            // Recorded before SetPlayState, so any revenge turn during the new turn returns to
            // this owner.
            ePLAY_TURNSTATE = ePlayTurnState;

            SetPlayState( ePlayTurnState  );
        }
	}

    /// <summary>
    /// True during either side's revenge turn.
    /// </summary>
    public bool IsRevengeTurn()
    {
		if ( ePLAY_STATE == ePlayState.ENEMY_REVENGE_TURN || ePLAY_STATE == ePlayState.PLAYER_REVENGE_TURN )
		{
			return true;
		}
		return false;
    }

	/// <summary>
	/// Takes the start card's cost from its owner's coins, for example 8 coins minus cost 5 leaves
	/// 3. If the player can then afford no unused card, the play UI shows the cannot-use state.
	/// </summary>
	void UseCost()
	{
        if ( m_bStartBattleCard.IsPlayer() == true )
        {
            SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.MyCost -= (int)m_bStartBattleCard.GetCost();

            if (IsUseCard() == false )
            {
                PlayUI.Instance.SetCanotUseCard( true );
            }

        }
        else
        {
            SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.MyCost -= (int)m_bStartBattleCard.GetCost();
        }
	}

    /// <summary>
    /// Reach rule: a card reaches positions up to and including its range, so range 2 reaches
    /// position 2 but not 3. A target marked not-targetable is refused, and so is a null card on
    /// either side.
    /// </summary>
    public bool IsCanAttackTarget( BattleCard inStart, BattleCard inTarget)
    {
        if ( inStart == null || inTarget == null )
        {
            return false;
        }

        if ( (uint) inStart.GetRange() < inTarget.GetPosition() ) // 등록 카드 위치가 지정한 타겟 위치보다 범위 밖이면 
        {
            return false;
        }

        if ( inTarget.IsNotTarget() == true ) //타겟 가능 여부
        {
            return false;
        }

		TCGDeckManager.Deck pDeck =null;

        // The taunt search uses the target's own deck, so the rule works the same for targets on
        // either side.
        if ( inTarget.IsPlayer() == true )
        {
            pDeck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK ;
        }
        else
        {
            pDeck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK ;
        }

        // Taunt rule: unless the attacker ignores taunt or the target itself taunts, any taunting
        // card in the target's deck within the attacker's range blocks the attack. With range 2, a
        // taunting card at position 1 blocks a non-taunting target at position 2.
        if ( inStart.IsIgnoreTaunt() == false && inTarget.IsTaunt() == false )
        {
            for ( int i = 0; i < pDeck.m_BattleCardList.Count; ++i )
            {
                BattleCard battle_card_temp = pDeck.m_BattleCardList[i];

                if ( battle_card_temp.GetPosition() <= (uint) inStart.GetRange() )
                {
                    if ( battle_card_temp.IsTaunt() == true )
                    {
                        return false;
                    }
                }
            }
        }

        return true;
    }

	/// <summary>
	/// 턴을 넘긴다.
	/// </summary>
	public void TurnOff()
	{
		// Ends the regular turn owner's turn. First the owner's cards run their Owner_Turn_Off
		// buff triggers and the other side's cards run Enemy_Turn_Off, each applying before
		// destroying. Then the skill manager runs turn end for the owner and turn start for the
		// other side.
		TCGDeckManager.Deck pMyDeck = null;

        if ( ePLAY_TURNSTATE == ePlayState.PLAYER_TURN )
        {
            pMyDeck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK;

            for (int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList.Count; ++i)
            {
                BattleCard pCard = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i];

                pCard.m_BuffList.ApplyBuff( pCard, Common.EBuffStatTriggerType.Owner_Turn_Off );
                pCard.m_BuffList.Destroy( pCard, Common.EBuffDestroyTriggerType.Owner_Turn_Off, null );
            }

            for ( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList.Count; ++i )
            {
                BattleCard pCard = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[i];
                
                pCard.m_BuffList.ApplyBuff( pCard, Common.EBuffStatTriggerType.Enemy_Turn_Off );
                pCard.m_BuffList.Destroy( pCard, Common.EBuffDestroyTriggerType.Enemy_Turn_Off, null );

            }

            Singleton<SkillManager>.Instance.ApplySkillTurnStart( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK );
            Singleton<SkillManager>.Instance.ApplySkillTurnEnd(SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK);


        }
        else
        {

			pMyDeck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK;

			for ( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList.Count; ++i )
			{
                BattleCard pCard = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i];

                pCard.m_BuffList.ApplyBuff( pCard, Common.EBuffStatTriggerType.Enemy_Turn_Off );
                pCard.m_BuffList.Destroy( pCard, Common.EBuffDestroyTriggerType.Enemy_Turn_Off, null );
			}

			for ( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList.Count; ++i )
			{
                BattleCard pCard = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[i];

                pCard.m_BuffList.ApplyBuff( pCard, Common.EBuffStatTriggerType.Owner_Turn_Off );
                pCard.m_BuffList.Destroy( pCard, Common.EBuffDestroyTriggerType.Owner_Turn_Off, null );
			}

            Singleton<SkillManager>.Instance.ApplySkillTurnStart( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK );
            Singleton<SkillManager>.Instance.ApplySkillTurnEnd( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK );


        }

		// Coin gain and the turn change happen only from a regular turn. If this is called during
		// a revenge turn, only the buff, skill and detail-close steps run.
		if ( ePLAY_STATE == ePlayState.PLAYER_TURN || ePLAY_STATE == ePlayState.ENEMY_TURN )
		{
			if ( ePLAY_STATE == ePlayState.PLAYER_TURN )
			{
				// The ending side gains 5 plus its draw count, capped at 99. With 96 coins and a
				// draw count of 2 this gives 103, clamped to 99, and the draw count becomes 3.
				pMyDeck.MyCost += ( 5 + pMyDeck.m_iDrawCount );
			}
			else
			{
				pMyDeck.MyCost += ( 5 + pMyDeck.m_iDrawCount );
			}

			if ( pMyDeck.MyCost > 99 )
			{
				pMyDeck.MyCost = 99;
			}

			pMyDeck.m_iDrawCount++;
            pMyDeck.m_DrawCard = 1;

            if ( ePLAY_TURNSTATE == ePlayState.PLAYER_TURN )
            {
                // Summon availability is checked for the side whose turn ends, before the next
                // turn starts. Only the change to the player's turn shows a delayed banner here.
                SummonCheck( true );
                SetCurrentTurn( ePlayState.ENEMY_TURN );   // 내턴에서 상대턴으로
            }
            else
            {
                SummonCheck( false );
                SetCurrentTurn( ePlayState.PLAYER_TURN );
                Invoke( "OnPlayerTurn", 0.2f );   // 대기후 워닝창 생성
            }

		}

		// Any open detail card is closed, which also sets the phase back to PLAY_WAIT.
		CloseCardDetailInfo();
		TCGTouch.Instance.selectGameObject = null;


     }
 
	/// <summary>
	/// 타겟에게 추적 - 타겟 이펙트 재생
	/// </summary>
	public void PlayTargetFX(BattleCard card, GameObject gameObjectStart, GameObject gameObjectEnd )
	{
        // Both objects are required. The single | evaluates both comparisons, but the outcome is
        // the same as ||.
        if ( gameObjectStart == null | gameObjectEnd == null )
        {
            return;
        }

        GameObject goStart = gameObjectStart;
		GameObject goEnd = gameObjectEnd;
		ProjectileFX effect = null;

        // Falls back to the default projectile when the card data names none.
        string strEffect = "Card_fx_n_000";
        if ( !string.IsNullOrEmpty( card.GetCardData().shoot_fx_prefab ) )
        {
            strEffect = card.GetCardData().shoot_fx_prefab;
        }

        // Spawns the projectile at the start object, and ProjectileFX flies it to the end object
        // at m_fTraceEffectSpeed.
        effect = ((GameObject)Instantiate( AssetBundles.Data.Load( "Art_Effects/Attack/" + strEffect ) as GameObject , goStart.transform.position , Quaternion.identity) ).GetComponent<ProjectileFX>();
		effect.SetFX( goStart , goEnd, m_fTraceEffectSpeed );

		// On the player's turn, the camera switches from the attack-card focus set in
		// SetTargetCursor to following the projectile.
		if ( ePLAY_STATE == ePlayState.PLAYER_TURN )
		{
            if ( TCGCameraPerformance.eCamera == TCGCameraPerformance.eCameraFocusState.FOCUS_ATTACK_CARD )
			{
                TCGCameraPerformance.SetCameraFocusState( TCGCameraPerformance.eCameraFocusState.FOLLOW_EFFECT , null , null );
			}	
		}
	}

	/// <summary>
	/// Shows the result panel; both end-of-battle reply handlers call this.
	/// </summary>
	public void SetGameResult(bool result)
	{
		Result_Root.SetActive( true );
	}

	/// <summary>
	/// 이펙트 프리팹을 생성한다.
	/// </summary>
	public void CreateEffectPrefabs( string strPath , string strEffect , Transform parent , bool bChild )
	{
        GameObject goTemp = null;

		// Nothing is spawned for an empty effect name, so a card without a hit effect is skipped
		// without error.
		if ( string.IsNullOrEmpty( strEffect ) )
        {
            return;
        }    

        // Loads strPath plus the effect name, spawns it at the parent's position and names it
        // after the effect. It is parented only when bChild is true; otherwise it stays in world
        // space.
        goTemp = ( (GameObject) Instantiate( AssetBundles.Data.Load( strPath + strEffect) as GameObject , parent.position , Quaternion.identity ) );

		goTemp.transform.name = strEffect;

		if ( bChild == true )
        {
			goTemp.transform.parent = parent;
		}
    }

	/// <summary>
	/// Called by name after a delay: ends the enemy banner if it is showing, then shows and starts
	/// the player banner.
	/// </summary>
	void OnPlayerTurn()
	{
        if ( Enemy_Turn_Root.activeSelf == true )
        {
            Enemy_Turn_Root.GetComponent<TCGTurn>().EndTurn();
        }

		Player_Turn_Root.SetActive( true );
        Player_Turn_Root.GetComponent<TCGTurn>().OnTurn();
	}

	void OnEnemyTurn()
	{
        if ( Player_Turn_Root.activeSelf == true )
        {
            Player_Turn_Root.GetComponent<TCGTurn>().EndTurn();
        }

		Enemy_Turn_Root.SetActive( true );
        Enemy_Turn_Root.GetComponent<TCGTurn>().OnTurn();
	}

    /// <summary>
    /// Raises or lowers a card. During the tutorial only the cards the tutorial allows are moved;
    /// other cards ignore selection.
    /// </summary>
    public void SetBattleCard(BattleCard card,bool bCardReady)
    {
        if ( card != null && card.goCard != null )
        {
            if ( Singleton<Option>.Instance.m_isPlayedTutorialTCG == true )
            {
                card.goCard.GetComponent<TCGCardReady>().SetCardReady( bCardReady );
            }
            else
            {
                if ( TutorialManager.Instance.IsTutorialPlayCard( card.GetCardData().id ) )
                {
                    card.goCard.GetComponent<TCGCardReady>().SetCardReady( bCardReady );   
                }
            }
        }
    }

    /// <summary>
    /// 만약 소환전이라면
    ///     소환을 할 수 있는지 확인 후 버튼을 활성화
    ///     소환을 해서 할 수 없다면 버튼을 비활성화 ( 내턴 )
    /// </summary>
    public void SummonCheck( bool isPlayer  )
    {
        // Updates the summon controls for one side. For the player, Button_Summon is shown when no
        // card needs summoning and the no-summon buff is shown when one does. For the enemy only
        // the flag is recorded. If either object is missing, nothing changes, including the flag.
        GameObject button = null;
        GameObject buff = null;

        if ( isPlayer == true )
        {
            button = Util.FindChildObject( m_TCGRoot , "Button_Summon" );
            buff = Util.FindChildObject( m_TCGRoot , "Buff_NO_Summon" );
        }
        else
        {
            button = Util.FindChildObject( m_TCGRoot , "Button_Summon_Enemy" );
            buff = Util.FindChildObject( m_TCGRoot , "Buff_NO_Summon_Enemy" );
        }

        if ( button != null && buff != null )
        {

            bool isSummon = GetSummonCheck( isPlayer );

            if ( isPlayer == true )
            {
                button.SetActive( !isSummon );  // 활성화비활성화
                buff.SetActive( isSummon );

                m_isSummonPlayer = isSummon;
            }
            else
            {
                m_isSummonEnemy = isSummon;
            }
        }
    }

    /// <summary>
    /// 나의 차례일때 나의 카드중에 퇴장카드가 있다면 활성화
    /// 만약 퇴장카드가 없다면 나의 카드중에 퇴장상태 해체가 가능하다면 활성화
    /// 상대차례 상태는 둘다 무시
    /// </summary>
    bool GetSummonCheck(  bool isPlayer )
	{
        // Returns true as soon as any card of that side reports IsNotSummon, and false for an
        // empty deck.
        TCGDeckManager.Deck deck = null;

        if ( isPlayer )
        {
            deck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK;
        }
        else
        {
            deck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK;
        }

        foreach ( BattleCard battle_card in deck.m_BattleCardList )
        {
            if ( battle_card.IsNotSummon() == true )
            {
                return true;
            }
        }

        return false;
	}

	// 상대턴에 적군의 카드 모두 연출
	public void SetAllEnemyCardTurn()
	{
		// Plays the enemy-turn effect on each enemy card; SetState calls this when the player
		// wins.
		foreach ( BattleCard battle_card in SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList )
		{
			battle_card.goCard.GetComponent<TCGCardTurn>().SetEnemyCardTurn();
		}
	}

	/// <summary>
	/// 추가와 대타 카드 연출
	/// </summary>
	public void SetAddSubCardPerpomance( bool isPlayer , GameObject cardBlock , BattleCard battleCard )
	{
		// 목표로 이동할 카드
		// 목표 캐릭터
		GameObject goTarget = null;

		// Start point for the flying card: the player's or the enemy's start transform, found by
		// path.
		if ( isPlayer == true )		// 내카드 && 상대 카드
		{
			goTarget = GameObject.Find( "TCGTableManager/Card/PlayerCardStartTransform" );	
		}
		else
		{
			goTarget = GameObject.Find( "TCGTableManager/Card/EnemyCardStartTransform" );
		}

		// Both positions are read before anything moves, so kStartPos is where the card flies back
		// to.
		Vector3 kStartPos = battleCard.goCard.transform.position;
		Vector3 AddSubPos = cardBlock.transform.position;

		// The curve bends through the card's own x and y at the start transform's depth.
		Vector3 kMidPos = new Vector3( kStartPos.x , kStartPos.y , goTarget.transform.position.z );	//중간값


		var EffectMove = battleCard.goCard.AddComponent< BezierCurves >();


		// The block dips 0.06 below its spot and eases back over 1.5 seconds. Meanwhile the card
		// jumps to the start transform and follows the Bezier curve back over the same 1.5
		// seconds.
		cardBlock.GetComponent<CardBlock>().SetCardBlockMove( new Vector3(cardBlock.transform.position.x,cardBlock.transform.position.y-0.06f , cardBlock.transform.position.z ) , AddSubPos , 1.5f , 0f , EaseCurve.EaseType.easeInQuart , TCGTableManager.eTableState.ADD_SUB_CARD );
		battleCard.goCard.transform.position = goTarget.transform.position;

		EffectMove.SetBezier ( goTarget.transform.position , kMidPos , kStartPos , 1.5f );		// 1.5f 걸린다.


	}

	/// <summary>
	/// 추가와 대타 카드 연출
	/// </summary>
	public void SetAddSubCardPerpomance2(  GameObject cardBlock , BattleCard battleCard, GameObject attackCardBlock )
	{
		// Here the card flies from the attacker's leader icon instead of from a table transform.
		GameObject GoLeaderCardIcon = attackCardBlock.transform.FindChild("LeaderCardIcon/Card").gameObject;

		Camera m_GUICamera = NGUITools.FindCameraForLayer(attackCardBlock.layer);
		Camera mainCamera = Camera.main;

		// The icon's world position goes through the GUI camera as a viewport point, then through
		// the main camera as a screen point, to give the curve's start.
		Vector3 vec3ViewPortPos = GoLeaderCardIcon.transform.position;
		Vector3 vec3ViewPos = m_GUICamera.ViewportToWorldPoint(vec3ViewPortPos);
		Vector3 LeaderCardPos = mainCamera.ScreenToWorldPoint(vec3ViewPos);

		Vector3 AttackCardBlockPos = battleCard.goCard.transform.position;
		Vector3 midPos = new Vector3( AttackCardBlockPos.x , AttackCardBlockPos.y , LeaderCardPos.z );	//중간값;

		var EffectMove = battleCard.goCard.AddComponent<BezierCurves>();
		battleCard.goCard.transform.position = LeaderCardPos;
		EffectMove.SetBezier( LeaderCardPos, midPos, AttackCardBlockPos, 1.0f);

		// The block is dropped 0.6 and eased back up over 1 second, matching the card's 1-second
		// curve.
		cardBlock.transform.position = new Vector3(cardBlock.transform.position.x,cardBlock.transform.position.y-0.6f , cardBlock.transform.position.z );
		cardBlock.GetComponent<CardBlock>().SetCardBlockMove( cardBlock.transform.position , new Vector3(cardBlock.transform.position.x,cardBlock.transform.position.y+0.6f , cardBlock.transform.position.z ) , 1.0f , 0f , EaseCurve.EaseType.easeOutQuad , TCGTableManager.eTableState.ADD_SUB_CARD );



	}

	/// <summary>
	/// Resets the board for a regular turn: clears the revenge, start and current selections, the
	/// skill list, the overlays and the raised cards, then enters PLAY_WAIT.
	/// </summary>
	public void SetTurnOn()      // 턴 온
    {
        SetRevengeCursor(null);
        SetStartCursor(null);
        SetCurrentCursor(null);
        Singleton<SkillManager>.Instance.SkillListClear();
        SetAllSelectTarget("Card_Alpha" , false );
        SetAllSelectTarget("Card_Target" , false );
		SetCardClearPosition();

        SetPlayingState( ePlayingState.PLAY_WAIT);
    }

    /// <summary>
    /// Advances the tutorial when it reaches a waiting point; step 19 moves on only during the
    /// enemy's revenge turn.
    /// </summary>
    public void SetPlayWait()    // 대기 상태
    {
		// 튜토리얼 전투 대기 상태 시작
       if ( Singleton<Option>.Instance.m_isPlayedTutorialTCG == false )
       {
           if ( TutorialManager.Instance.TUTORIAL_STATE == 15 )
           {
               TutorialManager.Instance.SetTutorialState( 16 );
           }
           else if ( TutorialManager.Instance.TUTORIAL_STATE == 19 && ePLAY_STATE == ePlayState.ENEMY_REVENGE_TURN )
           {
               TutorialManager.Instance.SetTutorialState( 20 );
           }
           else if ( TutorialManager.Instance.TUTORIAL_STATE == 26 )
           {
               TutorialManager.Instance.SetTutorialState( 27 );
           }
           else if ( TutorialManager.Instance.TUTORIAL_STATE == 33 )
           {
               TutorialManager.Instance.SetTutorialState(34);
           }   
		   else if( TutorialManager.Instance.TUTORIAL_STATE == 35 )
		   {
               TutorialManager.Instance.SetTutorialState(36);
		   }
       }
    }

    /// <summary>
    /// Resets the AI's wait so its next selection starts fresh.
    /// </summary>
    public void SetSelectAttackCard()                   // 공격 카드 선택
    {
        TCGGameAI.Instance.initWaitAI();
    }

    public void SetSelectTargetCard() // 타겟 카드 선택
    {
        // Queues the action's effects on the target as status entries tagged for the hit phase,
        // then runs skill triggers in both directions. Without both a start and a target card it
        // returns early and stays in this phase.
        if ( m_bStartBattleCard == null || m_bTargetBattleCard == null )
        {
            return;
        }

        // A normal attack queues damage equal to the card's value only outside a revenge turn, and
        // a revenge attack only inside one. StatusAdd defers the damage so it shows during the hit
        // phase.
        if ( Util.ByteToBool(m_bStartBattleCard.GetTypeData().is_attack) == true && IsRevengeTurn() == false )
        {
            // How Much granted Damage
            int iDamage = (int)m_bStartBattleCard.GetValue();

            // ADD    
            m_bTargetBattleCard.StatusAdd( m_bStartBattleCard , TCGManager.ePlayingState.ATTACK_OPERATION_HIT_EFFECT , Card.eStatus.HP , TCGStatusEffect.eStatusAttackType.ATTACK , 0, false, iDamage );

            // SKILL
            Singleton<SkillManager>.Instance.Apply(m_bStartBattleCard, m_bTargetBattleCard, Common.ECardSkillTriggerType.Attack);
            Singleton<SkillManager>.Instance.Apply(m_bTargetBattleCard, m_bStartBattleCard, Common.ECardSkillTriggerType.Damage);
        }

        if ( Util.ByteToBool(m_bStartBattleCard.GetTypeData().is_revenge) == true && IsRevengeTurn() == true )
        {
            // How Much granted Damage
            int iDamage = (int)m_bStartBattleCard.GetValue();

            // ADD    
            m_bTargetBattleCard.StatusAdd( m_bStartBattleCard , TCGManager.ePlayingState.ATTACK_OPERATION_HIT_EFFECT , Card.eStatus.HP , TCGStatusEffect.eStatusAttackType.ATTACK , 0, false, iDamage );

            // SKILL
            Singleton<SkillManager>.Instance.Apply(m_bStartBattleCard, m_bTargetBattleCard, Common.ECardSkillTriggerType.Revenge_Attack);
            Singleton<SkillManager>.Instance.Apply(m_bTargetBattleCard, m_bStartBattleCard, Common.ECardSkillTriggerType.Revenge_Damage);
        }


        // Healing applies in any turn. A single-target heal goes to the target, and an all-heal
        // goes to every card in the target's deck; value 3 on a deck of 4 queues 3 HP on each of
        // the 4 cards.
        if (Util.ByteToBool(m_bStartBattleCard.GetTypeData().is_heal) == true)
        {
            // How Much capable Restoration 
            int iHealCount = (int)m_bStartBattleCard.GetValue();

            // ADD

            if ( m_bStartBattleCard.GetHealArea() == Common.EHealAreaType.One )
            {
                m_bTargetBattleCard.StatusAdd( m_bStartBattleCard , TCGManager.ePlayingState.ATTACK_OPERATION_HIT_EFFECT , Card.eStatus.HEAL , TCGStatusEffect.eStatusAttackType.ATTACK , 0, true, iHealCount );
            }
            else if ( m_bStartBattleCard.GetHealArea() == Common.EHealAreaType.All )
            {
                int iCount = -1;

                TCGDeckManager.Deck deck = null;

                if ( m_bTargetBattleCard.IsPlayer() == true )
                {
                    deck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK;
                }
                else
                {
                    deck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK;
                }

                iCount = deck.m_BattleCardList.Count;


                for ( int i = 0; i < iCount; ++i )
                {
                    deck.m_BattleCardList[i].StatusAdd( m_bStartBattleCard , TCGManager.ePlayingState.ATTACK_OPERATION_HIT_EFFECT , Card.eStatus.HEAL , TCGStatusEffect.eStatusAttackType.ATTACK , 0, true, iHealCount );
                }
            }



            // SKILL
            Singleton<SkillManager>.Instance.Apply(m_bStartBattleCard, m_bTargetBattleCard, Common.ECardSkillTriggerType.Heal);
            Singleton<SkillManager>.Instance.Apply(m_bTargetBattleCard, m_bStartBattleCard, Common.ECardSkillTriggerType.Recovery);
        }

        // A defense card fires its defense skill only outside a revenge turn.
        if ( m_bStartBattleCard.IsDefense() == true && IsRevengeTurn() == false )
        {
            Singleton<SkillManager>.Instance.Apply( m_bStartBattleCard , m_bTargetBattleCard , Common.ECardSkillTriggerType.Defense_Skill );
        }
            

        // If a card type sets both the attack and heal flags, both effects are queued; the
        // application phase follows either way.
        SetPlayingState( ePlayingState.ATTACK_OPERATION_APPLICATION );
    }

    public void SetAttackOperationApplication()
    {
        if ( m_bStartBattleCard == null || m_bTargetBattleCard == null )
        {
            return;
        }

        // Hides the revenge cursor. Outside a revenge turn the card is marked used and its cost
        // paid; a revenge strike costs nothing.
        SetTarget( m_eRevenge_Cursor, null);
        if ( IsRevengeTurn() == false )
        {
            m_bStartBattleCard.IsCost = true;
            UseCost();
        }

        // Starts the attack animation; the hit phase follows.
        m_bStartBattleCard.goCard.GetComponent<TCGCardAnim>().PlayAttack( m_bStartBattleCard );
    }

    public void SetAttackOperationHitEffect()
    {
        if ( m_bStartBattleCard == null || m_bTargetBattleCard == null )
        {
            return;
        }

        // Plays the hit animation and hit effect on the target according to the action type: a
        // revenge strike in revenge turns, an attack or heal otherwise. PlayHit's last argument is
        // true for damage and false for a heal.
        if (IsRevengeTurn() == true)
        {
            if ( Util.ByteToBool(m_bStartBattleCard.GetTypeData().is_revenge) == true )
            {
                m_bTargetBattleCard.goCard.transform.GetComponent<TCGCardAnim>().PlayHit( m_bStartBattleCard, m_bTargetBattleCard ,true ); // 피해

                CreateEffectPrefabs( "Art_Effects/Hit/" , m_bStartBattleCard.GetCardData().hit_fx_prefab, m_bTargetBattleCard.goCard.transform , false );
            }
        }
        else
        {
            if ( Util.ByteToBool(m_bStartBattleCard.GetTypeData().is_attack) == true )
            {	              
                m_bTargetBattleCard.goCard.transform.GetComponent<TCGCardAnim>().PlayHit( m_bStartBattleCard , m_bTargetBattleCard ,true ); // Hit

                CreateEffectPrefabs( "Art_Effects/Hit/" , m_bStartBattleCard.GetCardData().hit_fx_prefab , m_bTargetBattleCard.goCard.transform , false );

                // When the attacker ignores revenge and goingLive is true for the attack value,
                // the target gets a Card_Ignore marker. This matches the condition under which
                // SetAttackEndReturn grants no revenge.
                if ( m_bStartBattleCard.IsIgnoreRevenge() == true && m_bTargetBattleCard.goingLive(m_bStartBattleCard.GetValue()) == true )
                {
                    GameObject goIgnore = AssetBundles.Data.Load("Art_Effects/Hit/Card_Ignore") as GameObject;

                    GameObject newIgnore = Instantiate(goIgnore) as GameObject;
                    newIgnore.transform.parent = m_bTargetBattleCard.goCard.transform;
                    newIgnore.transform.localPosition = Vector3.zero;
                    newIgnore.transform.localRotation =  goIgnore.transform.localRotation;
                    newIgnore.transform.localScale = Vector3.one;
                    newIgnore.transform.name = "Card_Ignore";
                }
            }
            else if ( Util.ByteToBool(m_bStartBattleCard.GetTypeData().is_heal) == true )
            {	               
                m_bTargetBattleCard.goCard.transform.GetComponent<TCGCardAnim>().PlayHit( m_bStartBattleCard , m_bTargetBattleCard , false ); // heal

                CreateEffectPrefabs( "Art_Effects/Hit/" , m_bStartBattleCard.GetCardData().hit_fx_prefab , m_bTargetBattleCard.goCard.transform , false );
            }
        }
    }

    public void SetAttackOperationSkillEffect()
    {        
        
    }

	public void SetAttackOperationBuffEffect()
	{
        if ( m_bStartBattleCard == null || m_bTargetBattleCard == null )
        {
            return;
        }

        // For an attack outside revenge, or a revenge strike inside one, the attacker's Attack
        // triggers and the target's Damage triggers run, each destroying expiring buffs before
        // applying new ones.
        if ( Util.ByteToBool(m_bStartBattleCard.GetTypeData().is_attack) == true && IsRevengeTurn() == false )
        {
            m_bStartBattleCard.m_BuffList.Destroy( m_bStartBattleCard, Common.EBuffDestroyTriggerType.Attack, null );
            m_bStartBattleCard.m_BuffList.ApplyBuff( m_bStartBattleCard, Common.EBuffStatTriggerType.Attack );

            m_bTargetBattleCard.m_BuffList.Destroy( m_bTargetBattleCard, Common.EBuffDestroyTriggerType.Damage, null );
            m_bTargetBattleCard.m_BuffList.ApplyBuff( m_bTargetBattleCard, Common.EBuffStatTriggerType.Damage );
        }

        if ( Util.ByteToBool(m_bStartBattleCard.GetTypeData().is_revenge) == true && IsRevengeTurn() == true )
        {
            m_bStartBattleCard.m_BuffList.Destroy( m_bStartBattleCard, Common.EBuffDestroyTriggerType.Attack, null );
            m_bStartBattleCard.m_BuffList.ApplyBuff( m_bStartBattleCard, Common.EBuffStatTriggerType.Attack );

			m_bTargetBattleCard.m_BuffList.Destroy( m_bTargetBattleCard, Common.EBuffDestroyTriggerType.Damage, null );
			m_bTargetBattleCard.m_BuffList.ApplyBuff( m_bTargetBattleCard, Common.EBuffStatTriggerType.Damage );
		}
        // Afterwards, every buff parent whose isFlag is false is refreshed to its own isActive
        // state.
        SetBuffActive( false );
	}

	public void SetAttackEndReturn()
    {
		// When the player attacked or the enemy's revenge is ending, the camera leaves the bounce
		// shot.
		if ( ePLAY_STATE == ePlayState.PLAYER_TURN || ePLAY_STATE == ePlayState.ENEMY_REVENGE_TURN )
		{
			if ( TCGCameraPerformance.eCamera == TCGCameraPerformance.eCameraFocusState.TARGET_BOUNCE )
			{
				TCGCameraPerformance.SetCameraFocusState( TCGCameraPerformance.eCameraFocusState.TCG_TABLE_BACK , null , null );
			}
		}

        if ( m_bStartBattleCard == null || m_bTargetBattleCard == null )
        {
            return;
        }

		// A revenge is granted when a normal attack outside a revenge turn, from a card that does
		// not ignore revenge, leaves a target that is alive, revenge-capable, usable and has a
		// range above 0.
		if ( Util.ByteToBool( m_bStartBattleCard.GetTypeData().is_attack ) && !IsRevengeTurn() && !m_bStartBattleCard.IsIgnoreRevenge() &&
			!m_bTargetBattleCard.IsDead() && Util.ByteToBool( m_bTargetBattleCard.GetTypeData().is_revenge ) && !m_bTargetBattleCard.IsNotUsed() && m_bTargetBattleCard.GetRange() > 0 )
        {
            // The hit card becomes the revenge card and the old selection is cleared before the
            // revenge turn starts.
            SetRevengeCursor( m_bTargetBattleCard.GetBattleCardParentGameObject() );
            SetStartCursor( null );
            SetCurrentCursor( null );
            m_bTargetBattleCard = null;

            m_fRevengeTurnTime = 6.0f;

            // The revenge turn goes to the side that owns the hit card.
            if ( m_bRevengeBattleCard.IsPlayer() )
            {
                SetPlayState( ePlayState.PLAYER_REVENGE_TURN );
            }
            else
            {
                SetPlayState( ePlayState.ENEMY_REVENGE_TURN );
            }
        }
        else
        {
            // Advances the tutorial at its post-attack waiting points.
            if ( Singleton<Option>.Instance.m_isPlayedTutorialTCG == false )
            {
                if ( TutorialManager.Instance.TUTORIAL_STATE == 4 )
                {
                    TutorialManager.Instance.SetTutorialState( 5 );
                }
                else if ( TutorialManager.Instance.TUTORIAL_STATE == 13 )
                {
                    TutorialManager.Instance.SetTutorialState( 14 );
                }
                else if ( TutorialManager.Instance.TUTORIAL_STATE == 20 )
                {
                    TutorialManager.Instance.SetTutorialState( 21 );
                }
                else if ( TutorialManager.Instance.TUTORIAL_STATE == 27 )
                {
                    TutorialManager.Instance.SetTutorialState( 28 );
                }
                else if ( TutorialManager.Instance.TUTORIAL_STATE == 30 )
                {
                    TutorialManager.Instance.SetTutorialState( 31 );
                }
            }

            // After a revenge strike, control returns to the regular turn owner. Otherwise the
            // selection is cleared and the turn continues in PLAY_WAIT, with touch unlocked only
            // on the player's turn.
            if ( Util.ByteToBool(m_bStartBattleCard.GetTypeData().is_revenge) == true && IsRevengeTurn() == true)
            {
                SetStartCursor( null );
                SetCurrentCursor(null);
                SetTargetCursor(null);

                SetPlayState( ePLAY_TURNSTATE );
            }
            else
            {
				SetStartCursor(null);
				SetCurrentCursor(null);
				SetTargetCursor(null);
                if ( ePLAY_STATE == ePlayState.PLAYER_TURN ) 
                {
                    SetTouchLock( false );
                }

                SetPlayingState( ePlayingState.PLAY_WAIT );
            }
        }
    }

    private void UpdateSelectTargetCard()
    {

    }


	/// <summary>
	/// 공격시 어플리케이션 갱신
	/// </summary>
	private void UpdateAttackOperationApplication()
    {
        // Waits until both the acting card and the target have reached CARD_UP, then starts the
        // application once. During a revenge turn the revenge card is checked instead of the start
        // card.
        if ( m_isCardUp )
        {
            if ( IsRevengeTurn() == false )
            {
                if ( m_bStartBattleCard != null && m_bTargetBattleCard != null &&
                     m_bStartBattleCard.goCard.transform.GetComponent<TCGCardReady>().getCardPosition() == TCGCardReady.CardPosition.CARD_UP &&
                     m_bTargetBattleCard.goCard.transform.GetComponent<TCGCardReady>().getCardPosition() == TCGCardReady.CardPosition.CARD_UP )
                {
                    SetAttackOperationApplication();
                    m_isCardUp = false;
                }
            }
            else
            {
                if ( m_bRevengeBattleCard != null && m_bTargetBattleCard != null &&
                     m_bRevengeBattleCard.goCard.transform.GetComponent<TCGCardReady>().getCardPosition() == TCGCardReady.CardPosition.CARD_UP &&
                     m_bTargetBattleCard.goCard.transform.GetComponent<TCGCardReady>().getCardPosition() == TCGCardReady.CardPosition.CARD_UP )
                {
                    SetAttackOperationApplication();
                    m_isCardUp = false;
                }
            }
        }
    }

    /// <summary>
    /// 공격시 히트이펙트 갱신
    /// </summary>
    private void UpdateAttackOperationHitEffect()
    {
        // Waits until no status entry on any card is still in the hit phase, then lets
        // m_fTraceEffectTime pass before the skill phase; 0.5 seconds at 60 frames per second is
        // about 30 frames.
        if ( GetCountStatus( ePLAYING_STATE ) == true )
        {
            m_fEffectTime += Time.deltaTime;

            if ( m_fEffectTime >= SingletonMonoBehaviour<TCGManager>.Instance.m_fTraceEffectTime )
            {
                m_fEffectTime = 0.0f;

                SetPlayingState( ePlayingState.ATTACK_OPERATION_SKILL_EFFECT );
            }
        }

    }

    /// <summary>
    /// 공격시 스킬이펙트 갱신
    /// </summary>
    private void UpdateAttackOperationSkillEffect()
    {
        // The same wait as the hit phase, leading into the buff phase.
        if ( GetCountStatus( ePLAYING_STATE ) == true )
        {
            m_fEffectTime += Time.deltaTime;

            if ( m_fEffectTime >= SingletonMonoBehaviour<TCGManager>.Instance.m_fTraceEffectTime )
            {
                m_fEffectTime = 0.0f;

                SetPlayingState( ePlayingState.ATTACK_OPERATION_BUFF_EFFECT );

            }
        }
    }

    /// <summary>
    /// 공격시 버프이펙트 갱신
    /// </summary>
    private void UpdateAttackOperationBuffEffect()
    {
        // The same wait again, leading to ATTACK_END_RETURN.
        if ( GetCountStatus( ePLAYING_STATE ) == true )
        {
            m_fEffectTime += Time.deltaTime;

            if ( m_fEffectTime >= SingletonMonoBehaviour<TCGManager>.Instance.m_fTraceEffectTime )
            {
                m_fEffectTime = 0.0f;
                SetPlayingState( ePlayingState.ATTACK_END_RETURN );
            }
        }

    }   

    /// <summary>
    /// Returns false if any status entry on any card in either deck is in the given phase. It
    /// returns true when none are, including when both decks are empty.
    /// </summary>
    bool GetCountStatus( ePlayingState ePayngState)
    {
        for (int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList.Count; ++i)
        {
            for (int j = 0; j < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i].goCard.transform.GetComponent<TCGStatusEffect>().statusEffectList.Count; ++j)   // 연출되는 갯수만큼 반복
            {
                if ( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i].goCard.transform.GetComponent<TCGStatusEffect>().statusEffectList[j].StatusEffectPlayingState == ePayngState )
                {
                    return false;
                }
            }
        }
        for (int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList.Count; ++i)
        {
            for (int j = 0; j < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[i].goCard.transform.GetComponent<TCGStatusEffect>().statusEffectList.Count; ++j)   // 연출되는 갯수만큼 반복
            {
                if ( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[i].goCard.transform.GetComponent<TCGStatusEffect>().statusEffectList[j].StatusEffectPlayingState == ePayngState )
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// For each buff parent on every card whose isFlag equals the argument, calls BuffActive with
    /// that parent's own isActive value, so the shown state follows the stored one.
    /// </summary>
    public void SetBuffActive( bool isFlag )
    {
        for (int j = 0; j < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList.Count; ++j)
        {
            for (int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[j].m_BuffList.m_BuffParentObject.Count; ++i)
            {
                if ( isFlag == SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[j].m_BuffList.m_BuffParentObject[i].isFlag )
                {
                    bool bActive = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[j].m_BuffList.m_BuffParentObject[i].isActive;
                    SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[j].m_BuffList.m_BuffParentObject[i].BuffActive( bActive );
                }
            }
        }

        for (int j = 0; j < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList.Count; ++j)
        {
            for (int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[j].m_BuffList.m_BuffParentObject.Count; ++i)
            {
                if ( isFlag == SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[j].m_BuffList.m_BuffParentObject[i].isFlag )
                {
                    bool bActive = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[j].m_BuffList.m_BuffParentObject[i].isActive;
                    SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[j].m_BuffList.m_BuffParentObject[i].BuffActive( bActive );
                }
            }
        }
    }

    public void SetDetailCardInfo()
    {
        // Clears the overlays and any selection while the detail view is open.
        SetAllSelectTarget( "Card_Alpha" , false );
        SetAllSelectTarget( "Card_Target" , false );

        SetStartCursor( null );
        SetCurrentCursor( null );
        SetTargetCursor( null );
    }
    public void SetSelectAddSubCard()
    {
    }
    public void SetSelectAddSubCardPerformance()
    {

    }
    
    /// <summary>
    /// 사용하지 않은 카드 시작 자리로 이동 (블록, 카드)
    /// </summary>
    private void SetCardClearPosition()
    {
        // Calls SetCardReady(false) on each card in both decks whose GetDownCardPosition returns
        // true.
        for ( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList.Count; ++i )
        {
            if (SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i].goCard.transform.GetComponent<TCGCardReady>().GetDownCardPosition() == true)
            {
                SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i].goCard.transform.GetComponent<TCGCardReady>().SetCardReady ( false );
            }
        }

        for ( int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList.Count; ++i )
        {
            if ( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[i].goCard.transform.GetComponent<TCGCardReady>().GetDownCardPosition() == true )
            {
                SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList[i].goCard.transform.GetComponent<TCGCardReady>().SetCardReady( false );
            }
        }
    }

    /// <summary>
    /// 전투 종료후 복귀시 '살아있는 카드'를 모두 죽인다.
    /// </summary>
    private void SetAllCardDead( bool isPlayer )
    {
        // Picks the player deck when the argument is false and the enemy deck when it is true.
        // After a player win, each enemy card loses its buffs and takes damage equal to its
        // current HP; a card with 12 HP takes 12.
        List<BattleCard> BattleCardList = isPlayer == false ? SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList : SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK.m_BattleCardList;

        foreach ( BattleCard card in BattleCardList )
        {
            card.m_BuffList.ClearBuff();
            card.DecreaseHP( (int)card.GetHP() );
        }
    }
   
    // 카드 정보를 생성
    public void CreateCardInfo( Transform goParent, BattleCard inBattleCard , Card inCard , Vector3 vPos , Vector3 vScale )
    {
        // Adds a CardInfo component to the parent, builds the info object, and places it under the
        // parent at the given local position and scale.
        CardInfo cardInfo = goParent.gameObject.AddComponent< CardInfo >();
        GameObject goTemp = cardInfo.SetCardInfo( inBattleCard , inCard );

        goTemp.transform.parent = goParent;
        goTemp.transform.localPosition = vPos;
        goTemp.transform.localScale = vScale;
    }

    // 적의 덱의 레벨
    TCGDeckManager.eDECK_LEVEL GetDeckLevel()
    {
        // Returns NORMAL.
        TCGDeckManager.eDECK_LEVEL eDeckState = TCGDeckManager.eDECK_LEVEL.NORMAL;

        return eDeckState;
    }

    // 카드의 덱 상태를 판단한다.
    TCGDeckManager.eDECK_TYPE GetDeckType( bool isPlayerTarget )
    {
        // Classifies a deck from its own cards. The side is chosen by isPlayerTarget: true uses
        // the player deck.
        TCGDeckManager.eDECK_TYPE eDeckState = TCGDeckManager.eDECK_TYPE.NORMAL;

        TCGDeckManager.Deck pMyDeck = null;
        TCGDeckManager.Deck pYouDeck = null;
        if ( isPlayerTarget == true )
        {
            pMyDeck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK;
            pYouDeck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK;
        }
        else
        {
            pMyDeck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pENEMY_DECK;
            pYouDeck = SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK;
        }

        uint CharacterMaxHP = 0;
        int CharacterCount = 0;
        uint CharacterAttackPower = 0;

        uint MagicSupportPoint = 0;
        int MagicSupportCount = 0;

        uint HelpPoint = 0;
        int HelpCount = 0;

        // 캐릭터인지 마법 지원인지 헬프인지 확인한다.
        for ( int i = 0; i < pMyDeck.m_BattleCardList.Count; ++i )
        {
            // Cards with type position 1 count as front characters. The rest split by
            // card_value_type 0 or 1, and cards with any other value are left out.
            if ( pMyDeck.m_BattleCardList[i].GetTypePosition() == 1 )    // 게임 상에서 전방에 있는 카드 판단
            {
                CharacterMaxHP += pMyDeck.m_BattleCardList[i].GetCardData().hp;
                CharacterAttackPower += pMyDeck.m_BattleCardList[i].GetCardData().value;
                CharacterCount++;
            }
            else if ( pMyDeck.m_BattleCardList[i].GetCardData().card_value_type == 0 )
            {
                MagicSupportPoint += pMyDeck.m_BattleCardList[i].GetCardData().value;
                MagicSupportCount++;
            }
            else if ( pMyDeck.m_BattleCardList[i].GetCardData().card_value_type == 1 )
            {
                HelpPoint += pMyDeck.m_BattleCardList[i].GetCardData().value;
                HelpCount++;
            }
        }
        
        // The rules are checked in order and the first match wins. Two characters with total value
        // 10, one magic card of value 15 and one help card give 10/15 ≈ 0.67, above 0.5, so
        // DEFENCE. If magic values total 0, the float division gives infinity, which passes; if
        // attack is also 0 it gives NaN, which fails.
        if ( CharacterCount >= 2 && MagicSupportCount >= 1 && HelpCount >= 1 && (float)CharacterAttackPower / MagicSupportPoint > 0.5f ) // 방어
        {
            eDeckState = TCGDeckManager.eDECK_TYPE.DEFENCE;
        }
        else if ( CharacterCount <= 1 && MagicSupportCount >= 4 ) // 마법 지원 공격
        {
            // At most one character with four or more magic cards gives ATTACK. At least two
            // characters with two or more help cards gives HEAL. Any other deck stays NORMAL.
            eDeckState = TCGDeckManager.eDECK_TYPE.ATTACK;
        }
        else if ( CharacterCount >= 2 && HelpCount >= 2 ) // 도움
        {
            eDeckState = TCGDeckManager.eDECK_TYPE.HEAL;
        }
        return eDeckState;
    }

    /// <summary>
    /// 덱과 패에 사용할 수 있는 카드가 있는지 판단
    /// </summary>
    public bool IsUseCard()
    {
        // True when any unused player card costs no more than the player's coins; with 3 coins and
        // unused cards costing 4 and 3, it returns true.
        for (int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList.Count; ++i )
        {
            if ( SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i].IsCost == false && SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.m_BattleCardList[i].GetCost() <= SingletonMonoBehaviour<TCGDeckManager>.Instance.m_pDECK.MyCost )
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 되갚기 카드에 팝업이펙트 출력
    /// </summary>
    /// <param name="battleCard"></param>
    void SetRevengeCard( BattleCard battleCard )
    {
        // Turns on the revenge popup on the card's UI; a null card is ignored.
        if ( battleCard != null )
        {
            battleCard.goCardUI.GetComponent<CardUI>().SetRevenge( true );
        }   
    }

	public void SetTouchLock( bool isLock )
	{
		m_isTouchLock = isLock;
	}
}
