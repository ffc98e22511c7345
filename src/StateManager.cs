/*
 * Runs the menu state machine. SetState swaps the active panel, found by name under MenuRoot, and
 * does each state's setup. LoadLevel starts an asynchronous scene load that Update polls, and
 * OnFinish_LoadLevel then applies the state saved in m_LoadChangeState. While a load is pending,
 * Update ignores Escape; otherwise OnKeyDown_Escape sends the key to the topmost open layer.
 * Returning from a match chains server requests through callbacks, each issuing the next, and ends
 * by loading AdventureMenu in BOSS_LEAGUE or RANKING_MATCH.
 */
using UnityEngine;
using System.Collections;
using Client;

public class StateManager : DontDestroy<StateManager>
{
	/// <summary>
	/// Every panel lookup searches under this object. It is found again after AdventureMenu loads,
	/// so lookups use that scene's root.
	/// </summary>
	private GameObject m_RootObj;
	public LeagueFriends.FRIEND_TAB m_eFriendTab;
	/// <summary>
	/// Returns a reference to m_eFriendTab, so callers can assign the tab through it. The
	/// MANAGE_FRIENDS branch of SetState passes that field to LeagueFriends.
	/// </summary>
	public ref LeagueFriends.FRIEND_TAB m_FriendTab { get { return ref m_eFriendTab; } }

	public enum eState
	{
		PATCH_TABLE = 0,
		TALMERIA_CI,
		TITLE,
		PLAY_TCGGAME,
		PLAY_STORY_START,
		PLAY_STORY_END,
		TUTORIAL_TCGGAME,
		RANKING_MATCH,
		MANAGE_FRIENDS,

		BOSS_LEAGUE,
	};

	private eState m_eState;
	/// <summary>
	/// The state that SetState applies once the pending scene load is done.
	/// </summary>
	private eState m_LoadChangeState;
	private GameObject m_NowMenuObject;
	private AsyncOperation m_oAsyncOp;		// Asynchronous operations (used for level loading)
	/// <summary>
	/// This and m_oAsyncOp are both set while a load is pending and are cleared together in Update.
	/// </summary>
	private string m_strLoadLevelName;
	public eState eCurState {
		get {return m_eState;}
	}
		
	public GameObject objRootMenu {
		get {return m_RootObj;}
	}

	public GameObject objNowMenu {
		get {return m_NowMenuObject;}
	}

	protected override void OnStart()
	{
		m_RootObj = GameObject.Find ("MenuRoot");
		// Once the table patch screen has loaded, the first scene load lands in TALMERIA_CI by
		// default.
		m_LoadChangeState = eState.TALMERIA_CI;
		SetState (eState.PATCH_TABLE, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN);
	}

	/// <summary>
	/// Checks layers in a fixed order and stops at the first that handles the key: popup lock,
	/// tutorial, tutorial panels, popups, open panels, and last the current state.
	/// </summary>
	public void OnKeyDown_Escape()
	{
		if (PopupManager.Instance.isOpenPopupLock) {
			return;
		}

		// While the TCG tutorial is unplayed, Escape is swallowed. The only action is at the
		// deck-setting step once the tutorial deck reaches CLICK_BACK.
		if(Singleton<Option>.Instance.m_isPlayedTutorialTCG == false) {

			//카드덱 구성 튜토리얼(마지막)
			if (TutorialMenuManager.Instance.m_state == TutorialMenuManager.eTutorialMenuManagerState.DECK_SETTING) {
				if (TutorialMenuManager.Instance.m_tutorialDeckSetting != null){
					if (TutorialMenuManager.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck> ()._state == TutorialDeck.eTutorialDeckState.CLICK_BACK) {
						var overlapPanel = Util.FindChildObject(m_RootObj, "Panel_DeckSettingScrollList");
						// Closes the deck list with OnClickEscape(false) only if it is open, then
						// moves the tutorial on to MESSAGE in either case.
						if (overlapPanel.activeSelf) {
							Singleton<CardDeckSettingManager>.Instance.OnClickEscape(false);
						}
						//바로 전까지 탑메뉴 Escape된 상태이므로 초기화 완료함
						TutorialMenuManager.Instance.SetState (TutorialMenuManager.eTutorialMenuManagerState.MESSAGE);
					}
				}
			}
			// 그외 튜토리얼 진행 중에는 스킵 (각 튜토리얼단계별로 스킵해도 되는지 고려)
			return;
		}
		if(m_RootObj != null) {
			var tutorialDeckPanel = Util.FindChildObject (m_RootObj, "Panel_TutorialDeck");
			var tutorialDeckListPanel = Util.FindChildObject (m_RootObj, "Panel_TutorialDeckList");
			var tutorialBuffPanel = Util.FindChildObject (m_RootObj, "Panel_TutorialBuff");
			// If any of these panels is active, Escape does nothing.
			if (tutorialDeckPanel.activeSelf || tutorialDeckListPanel.activeSelf || tutorialBuffPanel.activeSelf) {
				return;
			}
		}

		// A true return means PopupManager consumed the key, so handling ends here.
		if (PopupManager.Instance.OnKeyDown (KeyCode.Escape) ) {
			return;
		}

		// The first active panel wins. Friends is checked before ranking because MANAGE_FRIENDS
		// leaves Panel_LeagueRanking active underneath it.
		if(m_RootObj != null) {
			var storyPanel = Util.FindChildObject (m_RootObj, "Panel_StoryNote");
			var cardPanel = Util.FindChildObject (m_RootObj, "Panel_CardInventory");
			var cardDeckPanel = Util.FindChildObject(m_RootObj, "Panel_DeckSettingScrollList");
			var leagueFriends = Util.FindChildObject (m_RootObj, "Panel_LeagueFriends");
			var leagueRanking = Util.FindChildObject (m_RootObj, "Panel_LeagueRanking");
			var messagePanel = Util.FindChildObject (m_RootObj, "Panel_Message");

			if (storyPanel.activeSelf) {
				// While the map sub-buttons are visible, Escape leaves the story note open.
				if (SingletonMonoBehaviour<StoryNote>.Instance.m_oMapSubButtonParentObj.activeSelf) {
					return;
				}

				Util.FindChildObject (leagueRanking, "LeagueRankingList").SetActive(true);
				storyPanel.SetActive (false);

				return;
			}

			if (cardPanel.activeSelf) {

				CardInventory cardInventory = cardPanel.GetComponent<CardInventory>();

				if (cardInventory.m_state == CardInventory.eState.Ready) {
					// Closes the inventory only when the scroll clip offset is exactly zero. In
					// the Focus state, it cancels the focus instead of closing.
					if (cardInventory.m_panelInventory.GetComponent<UIPanel>().clipOffset.magnitude == 0) {
						PopupManager.Instance.OpenFadeIn();
						cardPanel.SetActive(false);
						Util.FindChildObject(m_RootObj, "Panel_BottomDeckSlot").SetActive(false);
						Util.FindChildObject (leagueRanking, "LeagueRankingList").SetActive(true);
					}
				}
				else if (cardInventory.m_state == CardInventory.eState.Focus) {
					cardInventory.CancelFocus();
				}

				return;
			}

			if (cardDeckPanel.activeSelf) {
				Singleton<CardDeckSettingManager>.Instance.OnClickEscape();
				return;
			}

			if (leagueFriends.activeSelf) {
				LeagueFriends lf = leagueFriends.GetComponent<LeagueFriends>();
				lf.OnClickEscape();
				return;
			}

			if (leagueRanking.activeSelf) {
				LeagueRanking lr = leagueRanking.GetComponent<LeagueRanking>();
				lr.OnClickEscape();
				return;			
			}

			if (messagePanel.activeSelf) {
				messagePanel.SetActive(false);
				return;			
			}
		}

		// Last fallback by state; states without a case here ignore Escape.
		switch (m_eState)
		{
			case eState.TITLE:
				// The first callback only closes the popup; the second closes it and quits the
				// application.
				PopupManager.Instance.OpenPopupDefault (92, 93, () => {
					PopupManager.Instance.ClosePopup ();
				}, () => {
					PopupManager.Instance.ClosePopup ();
					UnityEngine.Application.Quit ();
				});
				break;
			
			case eState.BOSS_LEAGUE:
				PopupManager.Instance.OpenFadeIn();
				// Goes back to TITLE inside the current scene, with no level load.
				DontDestroy<StateManager>.Instance.SetState (StateManager.eState.TITLE, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN);
				break;
			
			case eState.PLAY_TCGGAME:
				// Asks only while the game is still running. Touch stays locked until the first
				// callback unlocks it; the second callback returns to story mode for Story or
				// Vigilante_Corps matches and to ranking mode for all others.
				if(SingletonMonoBehaviour<TCGManager>.Instance.isGameEnd == false)
				{
					SingletonMonoBehaviour<TCGManager>.Instance.SetTouchLock(true);
					// 나갈것인지 팝업울 띄운다
					PopupManager.Instance.OpenPopupDefault (94, 95, 
					()=>{
						SingletonMonoBehaviour<TCGManager>.Instance.SetTouchLock(false);
						PopupManager.Instance.ClosePopup ();
					}, ()=>{
							if(Singleton<Global>.Instance.matchType == Client.Enum.eMatchType.Story || Singleton<Global>.Instance.matchType == Client.Enum.eMatchType.Vigilante_Corps)
								ReturnLevel_StoryMode();
							else
								ReturnLevel_RankingMode();
					});
				}
				break;
		}
	}

	void Update()
	{
		// While a load is pending, Escape is not read. When the load is done, unused assets are
		// unloaded before the saved state is applied, and only then are the pending fields
		// cleared.
		if(m_oAsyncOp != null && m_strLoadLevelName != null)
		{
			if(m_oAsyncOp.isDone)
			{
				Resources.UnloadUnusedAssets();
				OnFinish_LoadLevel(m_strLoadLevelName);
				m_oAsyncOp = null;
				m_strLoadLevelName = null;
			}
		}
		else
		{
			if (UnityEngine.Input.GetKeyDown (KeyCode.Escape)) {
				//안드로이드 빽키..
				OnKeyDown_Escape();
			}
		}
	}

	void OnApplicationPause(bool pause)
	{
	}

	void ReqAccount() {
		SendPacket.Instance.ReqAccount (OnResAccount);
	}
	/// <summary>
	/// Casts the response to AccountInfo, refreshes the account data and always returns true.
	/// </summary>
	bool OnResAccount(object res) {
		Global.Instance.RefreshAccountInfo ((Common.AccountInfo)res);
		return true;
	}

	private void OnFinish_LoadLevel(string _strName)
	{
		PopupManager.Instance.ClosePopupAll ();
		PopupManager.Instance.OpenFadeIn ();
		// Both branches apply m_LoadChangeState; only AdventureMenu finds MenuRoot again first.
		if (_strName.Equals ("AdventureMenu")) {
			m_RootObj = GameObject.Find ("MenuRoot");
			SetState (m_LoadChangeState, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN);
		} else {
			SetState (m_LoadChangeState, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN);
		}
	}

	/// <summary>
	/// Records the target state and level name, then starts the load. A second call before the
	/// first finishes overwrites both pending fields.
	/// </summary>
	public void LoadLevel(string _LevelName, eState _eState)
	{
		m_LoadChangeState = _eState;
		m_strLoadLevelName = _LevelName;
		m_oAsyncOp = Application.LoadLevelAsync (m_strLoadLevelName);
	}

	public void ApplyOption()
	{
	}

	public void TopUIGoodsInfoSwitch(bool _bActive) {
		//Panel_TopUI는 중간으로 변경될 수 있으므로 절대적으로 계산해 검출 하도록 한다
		GameObject topUi = Util.FindChildObject (m_RootObj, "Panel_TopUI");
		// GoodsInfo is looked up from the root on every call.
		GameObject goodsInfo = Util.FindChildObject (topUi, "GoodsInfo");
		goodsInfo.SetActive (_bActive);
	}

	public void SetState(eState _eState, MenuEnableTween.eDir _eTopMenuDir = MenuEnableTween.eDir.ENABLE_TO_UP , MenuEnableTween.eDir _eBottomMenuDir = MenuEnableTween.eDir.DISABLE_TO_DOWN)
	{
		// beforeMenu is hidden after the switch unless a case sets not_disable.
		GameObject beforeMenu = m_NowMenuObject;

		bool	not_disable = false;

		// RANKING_MATCH and BOSS_LEAGUE hide beforeMenu themselves, and MANAGE_FRIENDS keeps it
		// visible underneath. PLAY_TCGGAME sets no menu, so no panel is toggled. States without a
		// case keep the same menu object, which is hidden and then shown again.
		switch(_eState)
		{
			case eState.PATCH_TABLE:
				PopupManager.Instance.SetUseNetworkLoading (false);
				m_NowMenuObject = Util.FindChildObject(m_RootObj, "Panel_PatchTable");
				Singleton<TableManager>.Instance.Load ();
				break;

			case eState.TALMERIA_CI:
				PopupManager.Instance.SetUseNetworkLoading (true);
				SendPacket.Instance.LoadLoginData ();
				Singleton<Option>.Instance.Load ();
				// Both PATCH_TABLE and TALMERIA_CI call TableManager.Load.
				Singleton<TableManager>.Instance.Load ();
				Singleton<NewCardCheck>.Instance.Load ();
				m_NowMenuObject = Util.FindChildObject(m_RootObj, "Panel_TalmeriaCI");
				break;

			case eState.TITLE:
				Singleton<Global>.Instance.isEqualMilestone = false;
				DontDestroy<SoundBGMManager>.Instance.PlayFromID(101);
				m_NowMenuObject = Util.FindChildObject(m_RootObj, "Panel_Title");
				Util.FindChildObject(m_RootObj, "Panel_TopUI").SetActive(false);
				Util.FindChildObject(m_RootObj, "Panel_Background").SetActive(true);
				Util.FindChildObject(m_RootObj, "Panel_PatternBG").SetActive(false);
				Util.FindChildObject(m_RootObj, "Panel_BottomUI").SetActive(false);
				break;

			case eState.PLAY_TCGGAME:
				m_NowMenuObject = null;
				break;

			case eState.RANKING_MATCH:
				if (beforeMenu != null) {
					beforeMenu.SetActive(false);
				}
				Util.FindChildObject(m_RootObj, "Panel_PatternBG").SetActive(true);
				Util.FindChildObject(m_RootObj, "Panel_TopUI").SetActive(true);
				Util.FindChildObject(m_RootObj, "Panel_BottomUI").SetActive(true);
				Util.FindChildObject(m_RootObj, "Panel_StoryNote").SetActive(false);
				m_NowMenuObject = Util.FindChildObject(m_RootObj, "Panel_LeagueRanking");

				// LeagueRanking.OnStart runs each time this state is entered, not just once.
				m_NowMenuObject.GetComponent<LeagueRanking>().OnStart();
				Util.FindChildObject (m_NowMenuObject, "LeagueRankingList").SetActive(true);

				PopupManager.Instance.OpenFadeIn();

				not_disable = true;
				break;

			case eState.MANAGE_FRIENDS:
				Util.FindChildObject (m_RootObj, "Panel_PatternBG").SetActive(true);
				Util.FindChildObject (m_RootObj, "Panel_TopUI").SetActive(true);
				Util.FindChildObject (m_RootObj, "Panel_BottomUI").SetActive(true);
				GameObject leagueRanking = Util.FindChildObject (m_RootObj, "Panel_LeagueRanking");
				Util.FindChildObject (leagueRanking, "LeagueRankingList").SetActive (false);
				m_NowMenuObject = Util.FindChildObject (m_RootObj, "Panel_LeagueFriends");
				// Applies the tab that was stored in m_eFriendTab before this call.
				m_NowMenuObject.GetComponent<LeagueFriends>().SetFriendTab(m_eFriendTab);
				not_disable = true;
				PopupManager.Instance.OpenFadeIn();
				break;

			case eState.BOSS_LEAGUE:
				if (beforeMenu != null) {
					beforeMenu.SetActive(false);
				}
				Util.FindChildObject(m_RootObj, "Panel_PatternBG").SetActive(true);
				Util.FindChildObject(m_RootObj, "Panel_TopUI").SetActive(true);
				Util.FindChildObject(m_RootObj, "Panel_BottomUI").SetActive(true);
				Util.FindChildObject(m_RootObj, "Panel_LeagueRanking").SetActive(false);
				Util.FindChildObject(m_RootObj, "Panel_StoryNote").SetActive(false);
				m_NowMenuObject = Util.FindChildObject(m_RootObj, "Panel_LeagueBoss");
				not_disable = true;

				// 튜토리얼 타입 결정

				if(Singleton<Option>.Instance.m_isPlayedTutorialTCG == false)
				{
					if ( Singleton<Option>.Instance.m_isPlayedTutorialGame == false )
					{
						// 전체 튜토리얼 스타트
						if (Singleton<Option>.Instance.m_isPlayedTutorialKochava == false) {
							DontDestroy<KochavaManager>.Instance.FireEvent (KochavaManager.eEvent.Tutorial_Start, "Tutorial_Start");
							Singleton<Option>.Instance.m_isPlayedTutorialKochava = true;
							Singleton<Option>.Instance.Save ();
						}

						DontDestroy<TutorialMenuManager>.Instance.StartTutorialState (TutorialMenuManager.eTutorialMenuManagerState.MENU);
					}
					else if ( Singleton<Option>.Instance.m_isPlayedTutorialCard == false ){
						DontDestroy<TutorialMenuManager>.Instance.StartTutorialState (TutorialMenuManager.eTutorialMenuManagerState.CARD);
					}
					else if ( Singleton<Option>.Instance.m_isPlayedTutorialDeck == false ){
						DontDestroy<TutorialMenuManager>.Instance.StartTutorialState (TutorialMenuManager.eTutorialMenuManagerState.DECK_SETTING);
					}
					else if ( Singleton<Option>.Instance.m_isPlayedTutorialMessage == false ){
						DontDestroy<TutorialMenuManager>.Instance.StartTutorialState (TutorialMenuManager.eTutorialMenuManagerState.MESSAGE);
					}
				}
				break;
		}

		if (m_NowMenuObject != null) {
			if (beforeMenu != null && not_disable == false) {
				beforeMenu.SetActive (false);
			}

			m_NowMenuObject.SetActive (true);
		}

		// The new state is recorded even when no case matched.
		m_eState = _eState;
	}

	/// <summary>
	/// Stops both looping sources and closes popups before requesting the maps. The steps that
	/// follow are map list, stage list, card list, deck list, vigilante corps, then loading
	/// AdventureMenu in BOSS_LEAGUE.
	/// </summary>
	public void ReturnLevel_StoryMode()
	{
		DontDestroy<SoundBGMManager>.Instance.Stop();
		DontDestroy<SoundFXBGMManager>.Instance.Stop();
		PopupManager.Instance.ClosePopupAll ();
		ReqStory ();
	}

	void ReqStory(){
		ReqMapList ();
	}
	void ReqMapList(){
		SendPacket.Instance.ReqMapList (OnResMapList);
	}
	/// <summary>
	/// Each callback starts the next request, so the requests always run in this order. The map and
	/// stage responses are not read here.
	/// </summary>
	bool OnResMapList(object res) {
		SendPacket.Instance.ReqStageList (OnResStageList);
		return true;
	}
	bool OnResStageList(object res) {
		SendPacket.Instance.ReqCardList (OnResCardList_Boss);
		return true;
	}
	bool OnResCardList_Boss(object res) {
		Singleton<CardInventoryManager>.Instance.LoadSeverData((System.Collections.Generic.List<account.tbl_card>)res);
		SendPacket.Instance.ReqCardDeckList (OnResCardDeckList_Boss);
		return true;
	}
	bool OnResCardDeckList_Boss(object res) {
		Singleton<CardDeckManager>.Instance.LoadSeverData((System.Collections.Generic.List<account.tbl_card_deck>)res);
		SendPacket.Instance.ReqVigilanteCorps (OnResVigilanteCorps);
		return true;
	}
	bool OnResVigilanteCorps(object res) {
		StartCoroutine( League_Boss() );
		return true;
	}
	IEnumerator League_Boss()
	{
		PopupManager.Instance.OpenFadeIn ();
		LoadLevel("AdventureMenu", eState.BOSS_LEAGUE);

		yield return null;
	}

	//!< 랭킹 모드로 돌아가는 코드
	public void ReturnLevel_RankingMode()
	{
		// 사운드 끄기
		DontDestroy<SoundBGMManager>.Instance.Stop();
		DontDestroy<SoundFXBGMManager>.Instance.Stop();
		// 팝업제거
		PopupManager.Instance.ClosePopupAll ();
		// 월드 팝업 로딩
		LoadWolrdRanking();
	}

	//!< league 월드 랭킹 불러오는 코드
	private void LoadWolrdRanking()
	{
		// When league mode can be entered, the player's own ranking is fetched first and stored as
		// battle info, then the ranking list; otherwise only the ranking list is fetched.
		if( Singleton<Global>.Instance.IsCanEnterLeagueMode())
		{
			SendPacket.Instance.ReqMyRankingInfo(OnResMyRankingInfo);
		}
		else
		{
			SendPacket.Instance.ReqRanking(OnResRanking);
		}
	}
	bool OnResMyRankingInfo(object res)
	{
		Singleton<Global>.Instance.m_battleInfo = (game.tbl_match)res;
		SendPacket.Instance.ReqRanking(OnResRanking);
		return true;
	}
	/// <summary>
	/// Replaces the stored list with a new one and copies each entry in as an object; an empty
	/// response gives an empty ranking.
	/// </summary>
	bool OnResRanking(object res)
	{
		// 예전꺼 지우고
		Singleton<Global>.Instance.m_rankingList = null;
		// 새로 달고
		Singleton<Global>.Instance.m_rankingList = new ResData.ResRankingList();
		Singleton<Global>.Instance.m_rankingList.ranking = new System.Collections.Generic.List<object>();
		System.Collections.Generic.List<Common.RankingInfo> list = (System.Collections.Generic.List<Common.RankingInfo>)res;
		for(int i=0; i<list.Count; i++)
		{
			Singleton<Global>.Instance.m_rankingList.ranking.Add(list[i]);
		}
		
		StartCoroutine(League_Ranking_Play());
		return true;
	}
	//!< 광역 랭킹 데이터 얻기 플레이
	IEnumerator League_Ranking_Play()
	{
		PopupManager.Instance.OpenFadeIn ();
		// LoadLevel only starts the load, so the map BGM below begins before the scene switch
		// finishes.
		LoadLevel("AdventureMenu", eState.RANKING_MATCH);
	
		// The map row is taken by position, count minus one; three cleared maps give row 2, and an
		// empty list gives row 0.
		design.tbl_map map = DesignTable.Instance.LoadedObjects.map.rows[GetLastMapIndex()-1];
		DontDestroy<SoundBGMManager>.Instance.PlayFromID(map.sound_id);

		yield return null;
	}

	private int GetLastMapIndex()
	{
		// An empty map list counts as 1 so the lookup above never uses row -1.
		if(Singleton<Global>.Instance.m_mapListData.mapList.Count == 0){ return 1; }
		// The count is used as is, so three maps return 3.
		return Singleton<Global>.Instance.m_mapListData.mapList.Count;
	}
}
