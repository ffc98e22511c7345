using UnityEngine;
using System.Collections.Generic;
using Common;

/// <summary>
/// Story dialog manager
/// </summary>
public class StoryDialogManager : SingletonMonoBehaviour<StoryDialogManager>
{
	/// <summary>
	/// Which kind of step is showing; NextStep uses DialogUp to wait for the character to finish
	/// appearing.
	/// </summary>
	private enum EState : int
	{
		None		= 0,
		CutScene	= 1,
		DialogUp	= 2,
		DialogCenter = 3,		
	}
	
	public DialogBackbround	m_Background;			// 배경 UI
	public GameObject m_RootCutScene;				// 컷신 그룹
	public GameObject m_RootDialog;					// 대화 UI 그룹
	public GameObject m_EpilogueObject;				// 에필로그 오브젝트
	public GameObject m_RootLabel;					// 컷신 Label UI

	public DialogUpLabel 		m_LabelUp;			// 대화창 Up
	public DialogCenterLabel	m_LabelCenter;		// 대화창 Center


	private GameObject	m_CutSceneObj;				// 인스턴스하고 가지고 있는 컷신 오브젝트
	private int			m_PlayDialogIndex;			// 현재 플레이할 다이얼로그 인덱스
	private int			m_TotalDialogCount;			// 총 다이얼로그 카운트
	private EState		m_CurState = EState.None;	// 다이얼로그 진행 상태
	private List< design.tbl_dialog >	m_DialogData = new List<design.tbl_dialog>();	// 현재 스테이지 진행할 다이얼로그 데이터
	
	#region OTP Check
	private float m_ReqPlayCount;
	private bool m_IsSkipped;
	private bool 	m_CurOption;	// 현재 다이얼로그가 캐릭터 배치가 왼쪽이면 false;
	#endregion

	protected override void OnAwake()
	{
		base.OnAwake();
		SetDialogData();
	}
	
	protected override void OnStart()
	{
		base.OnStart();

		Init();

		// The first step is delayed by a second after setup.
		Invoke( "NextStep", 1f );
	}
	
	private void Update()
	{
		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			Skip();
		}
		
		UpdateOTPCheck();
	}
	
	private void UpdateOTPCheck()
	{
		// 1vs1이면 체크 안함
		if( Singleton<Global>.Instance.Is1vs1Battle == true ) return;

		m_ReqPlayCount += Time.deltaTime;
		// Every 60 seconds in story mode the stage play is reported to the server; the timer
		// resets in ReqStagePlay, so calls do not repeat each frame.
		if( m_ReqPlayCount > 60f && Singleton<Global>.Instance.CurrentMatchType == Client.Enum.eMatchType.Story )
		{
			ReqStagePlay();
		}
	}
	
	// OTP 체크
	private void ReqStagePlay()
	{
		m_ReqPlayCount = 0f;
		if( DontDestroy<SendPacket>.Instance != null )
		{
			DontDestroy<SendPacket>.Instance.ReqStagePlay( Singleton<Global>.Instance.m_resEnterStage.m_stageInfo.stage_id, OnResPlay );
		}
	}
	
	// OTP 체크
	private bool OnResPlay( object obj )
	{
		Singleton<Global>.Instance.RefreshAccountInfo( obj as Common.AccountInfo );
		return true;
	}

	private void Init()
	{
		// 스테이지 BGM
		uint soundID = Singleton<DesignTable>.Instance.Data.StageTable.Stages[ Singleton<Global>.Instance.m_resEnterStage.m_stageInfo.stage_id ].sound_id;
		DontDestroy<SoundBGMManager>.Instance.PlayFromID( soundID, 1f );

		m_PlayDialogIndex =  -1;
		m_TotalDialogCount = m_DialogData.Count;
		m_RootLabel.SetActive( false );
		m_EpilogueObject.SetActive( false );
	}
	
	public void Skip()
	{
		// Skip can be called from Escape, the skip button and the end of dialog; only the first
		// call loads the next level.
		if( m_IsSkipped == true ) return;
		Util.Log( "Dialog Finish" );
		m_IsSkipped = true;

		// 스토리모드의 시작
		if( Singleton<Global>.Instance.m_dialogType == Client.Enum.eDialogType.Start )
		{
			// leak 방지를 위해 StartState 로 이동하기 전에 데이터를 정리한다.
			Singleton<DesignTable>.Instance.SetTableData( null, "tbl_card", DesignTable.LoadingType.File );
			// The start dialog plays before the battle, so finishing it starts the card game; the
			// end dialog returns to the story mode screen.
			DontDestroy<StateManager>.Instance.LoadLevel( "TCGGame", StateManager.eState.PLAY_TCGGAME );
		}
		// 스토리모드 
		else
		{
			DontDestroy<StateManager>.Instance.ReturnLevel_StoryMode();
		}
	}
	

	public void NextStep()
	{
		// Re-shows the cut scene label that PlayCutScene hid.
		if( m_RootLabel.activeSelf == false )
		{
			m_RootLabel.SetActive( true );
		}
		m_EpilogueObject.SetActive( false );
		if( m_IsSkipped == true )
			return;

		// While a top dialog character is still sliding in, taps are ignored.
		if( m_CurState == EState.DialogUp && DialogCharacter.Instance.m_curChar == null )
		{
			return;
		}
		

		// m_PlayDialogIndex starts at -1, so the first call shows entry 0; past the last entry the
		// dialog ends as a skip.
		if( m_PlayDialogIndex + 1 >= m_TotalDialogCount )
		{
			Skip();
			return;
		}
		else
		{
			++m_PlayDialogIndex;

			// 이전 보여진 컷신과 라벨이 전부 있을 수 있으니 반드시 정리한다.
			DestroyCutScene();

			design.tbl_dialog data = GetCutDialogData();
			// Each entry shows one thing, in priority: previous cut scene, next cut scene, then
			// dialog text.
			if( !string.IsNullOrEmpty( data.prev_cut_scene ) )
			{
				PlayCutScene( data.prev_cut_scene );
			}
			else if( !string.IsNullOrEmpty( data.next_cut_scene ) )
			{
				PlayCutScene( data.next_cut_scene );
			}
			else if( data.dialog > 0 )
			{
				PlayDialog( data.character_id, data.dialog, Util.ByteToBool( data.is_left ) );
			}
			else
			{
				Util.LogWarning( "PlayDialog Data is Empty" );
				// Entries with nothing to show are passed over by recursing into the next one.
				NextStep();
			}
		}
	}
	
	private void DestroyCutScene()
	{
		if( m_CutSceneObj != null )
		{
			Destroy( m_CutSceneObj );
			m_CutSceneObj = null;
		}
	}

	/// <summary>
	/// Play cut scene
	/// </summary>
	private void PlayCutScene( string _cutSceneName )
	{
		m_RootLabel.SetActive( false );
		m_RootCutScene.SetActive( true );
		// Loaded cut scene is kept so DestroyCutScene can remove it on the next step.
		m_CutSceneObj = Instantiate( AssetBundles.Data.Load( "Art_CutScenes_JR/" + _cutSceneName ) as GameObject ) as GameObject;

		m_CurState = EState.CutScene;
	}
	
	/// <summary>
	/// Play dialog
	/// </summary>
	private void PlayDialog( uint _characterID, uint _dialogID, bool _option )
	{
		if( m_RootDialog.activeSelf == false ) m_RootDialog.SetActive( true );

		// The background is created only once, from the entered stage's image.
		if( m_Background.m_curBG == null )
		{
			design.tbl_stage temp = Singleton<DesignTable>.Instance.Data.StageTable.Stages[ Singleton<Global>.Instance.m_resEnterStage.m_stageInfo.stage_id ];
			m_Background.InstantiateBackground( temp.background_image );
		}
		m_RootCutScene.SetActive( false );

		if( _characterID > 0 )
		{
			// 현재 다이얼로그가 캐릭터 배치가 왼쪽이면 false;
			string charName = GetDialogCharacter( _characterID );
			DialogCharacter.Instance.InstantiateCharacter( charName, _option );
			m_CurOption = _option;
			m_LabelUp.m_Label	= GetDialogText( _dialogID );
			m_CurState = EState.DialogUp;
		}
		else
		{
			// Centre text with no speaker hides the character, using the opposite side of the last
			// speaker.
			DialogCharacter.Instance.InstantiateCharacter( string.Empty, !m_CurOption );
			m_LabelCenter.m_text = GetDialogText( _dialogID );
			m_CurState = EState.DialogCenter;
		}
	}

	/// <summary>
	/// Get cut dialog data
	/// </summary>
	public design.tbl_dialog GetCutDialogData()
	{
		// Returns null past the end; NextStep checks the count first so it never gets null.
		if( m_PlayDialogIndex < m_TotalDialogCount )
		{
			return m_DialogData[ m_PlayDialogIndex ];
		}
		return null;
	}

	/// <summary>
	/// Get dialog text
	/// </summary>
	public string GetDialogText( uint _id )
	{
		if( _id == 0 ) return string.Empty;
		return Singleton<DesignText>.Instance.GetText( _id );
	}
	
	/// <summary>
	/// Get dialog character
	/// </summary>
	public string GetDialogCharacter( uint _id )
	{
		if( _id == 0 ) return string.Empty;
		return Singleton<DesignTable>.Instance.data.character.character_list[ _id ].card_prefab;
	}

	/// <summary>
	/// Set dialog data
	/// </summary>
	private void SetDialogData()
	{
		// The start dialog plays before the battle, the end dialog after it.
		design.tbl_stage data = Singleton<DesignTable>.Instance.Data.StageTable.Stages[ Singleton<Global>.Instance.m_resEnterStage.m_stageInfo.stage_id ];
		if( Singleton<Global>.Instance.m_dialogType == Client.Enum.eDialogType.Start )
		{
			m_DialogData = Singleton<DesignTable>.Instance.Data.DialogTable.Dialogs[ data.start_dialog_id ];
		}
		else
		{
			m_DialogData = Singleton<DesignTable>.Instance.Data.DialogTable.Dialogs[ data.end_dialog_id ];
		}
	}
}
