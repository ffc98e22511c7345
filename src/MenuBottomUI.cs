/*
 * Drives the bottom menu bar of the main menu. Each button starts a chain of server requests whose
 * callbacks load the player's cards and decks into their managers, then switch panels or game
 * state. The league button goes on from the deck reply into an optional Facebook user and friend
 * sync, then into ranking requests. It ends in a coroutine that either asks the player to build a
 * deck or enters the ranking-match state. The boss button loads cards and decks in the same order
 * before entering the boss state, and the card button ends by showing the card collection.
 */
using UnityEngine;
using System.Collections;

public class MenuBottomUI : MonoBehaviour
{
	/// <summary>
	/// Read by OnFinish_Tween; only when true does the end of a tween deactivate this object.
	/// </summary>
	private bool _isDisable;
	private Transform _tSubleagueBtn;
	private Transform _tBottomBtn;
	private TweenPosition _listtween;
	private TweenPosition _listtween1;
	/// <summary>
	/// Panel references set in the Inspector; the click handlers switch directly between _goNote,
	/// _goCard and _goLeagueTotal and hide the others.
	/// </summary>
	public GameObject _goNote;
	public GameObject _goCard;
	public GameObject _goStory;
	public GameObject _goStoryElement;
	public GameObject _goLeague;
	public GameObject _goLog;
	public GameObject _goLeagueTotal;
	public GameObject _goFreeCoin;
	public GameObject _goExtra;
	public GameObject _goExtra2;
	/// <summary>
	/// Set by OnClick_DirectDeck and reset to false by ChangeCardInventory, which then opens the
	/// first deck slot instead of advancing the tutorial.
	/// </summary>
	public bool isReserveDirectCard;
	private void Find()
	{
		if (_tSubleagueBtn == null) {
			_tSubleagueBtn = Util.FindChildObject (gameObject, "Button_League").transform;		
			_listtween = _tSubleagueBtn.GetComponent<TweenPosition> ();
			_tBottomBtn = Util.FindChildObject (gameObject, "GroupButton").transform;
			_listtween1 = _tBottomBtn.GetComponent<TweenPosition> ();
		}
	} 
	
	private void OnEnable()
	{
	}
	/// <summary>
	/// Hides the story, story element and card panels, then _goLeague and _goLog, with no server
	/// request before the fade-in.
	/// </summary>
	public void OnClick_Story()
	{
		DisableBottomUI ();
		SetStoryUI ();

		PopupManager.GetInstance ().OpenFadeIn ();
	}
	
	public void OnClick_League()
	{
		// Already in ranking mode, so it only swaps the note panel for the league-total panel and
		// sends nothing to the server.
		if (StateManager.Instance.eCurState == StateManager.eState.RANKING_MATCH) {
			_goNote.SetActive(false);
			_goLeagueTotal.SetActive(true);
			return;
		}

		// The card list must load before the deck list, and the deck reply then starts the
		// Facebook and ranking step.
		SendPacket.GetInstance ().ReqCardList (OnResCardList_League);
	}

	bool	OnResCardList_League(object doc)
	{
		// The reply is cast with as, so a reply of another type reaches LoadSeverData as null.
		Singleton<CardInventoryManager>.Instance.LoadSeverData(doc as System.Collections.Generic.List<account.tbl_card>);
		SendPacket.GetInstance ().ReqCardDeckList (OnResCardDeckList_League);
		return true;
	}

	/// <summary>
	/// Picks how much Facebook data to fetch before ranking. A logged-in user with a known Facebook
	/// ID and a non-empty cached friend list goes straight to ranking. An ID with no cached friends
	/// fetches the friend list, and no ID fetches user info first. A user who is not logged in goes
	/// straight to ranking.
	/// </summary>
	bool	OnResCardDeckList_League(object doc)
	{
		Singleton<CardDeckManager>.Instance.LoadSeverData(doc as System.Collections.Generic.List<account.tbl_card_deck>);

		if (FacebookHelper.IsLoggedIn ()) {
			// Because of the daoList.Count > 0 test, a friend list with zero entries is fetched
			// again on every league entry.
			if (Global._instance.Data != null && Global._instance.Data.daoList.Count > 0 && Global._instance.Info != null && !string.IsNullOrEmpty (Global._instance.Info._facebookID)) {
				LoadWolrdRanking ();		
			} else if (Global._instance.Info != null && !string.IsNullOrEmpty (Global._instance.Info._facebookID)) {
				FacebookHelper.friendListCallback = new FacebookHelper.Callback (OnFacebookFriends);
				FacebookHelper.GetFriendList ();
			} else {
				FacebookHelper.userInfoCallback = new FacebookHelper.Callback (OnFacebookUserInfo);
				FacebookHelper.GetUserInfo ();		
			}
		} else {
			LoadWolrdRanking ();
		}
		return true;
	}

	/// <summary>
	/// Only on success does it copy the id, name and picture fields into Global Info and go on to
	/// the friend list. On failure nothing more is requested, so the league screen does not open.
	/// </summary>
	void OnFacebookUserInfo(bool success, string msg = "") 
	{
		if (success) {
			Debug.Log ("[UserInfoCallback]");
			Debug.Log ("success : " + success);
			Debug.Log ("msg : " + msg);
			
			FacebookUserInfoJson fuij = JsonFx.Json.JsonReader.Deserialize<FacebookUserInfoJson>(msg);
			
			Debug.Log("id : " + fuij.id);
			Debug.Log("name : " + fuij.name);
			Debug.Log("is_silhouette : " + fuij.picture.data.is_silhouette);
			Debug.Log("url : " + fuij.picture.data.url);
			
			Global._instance.Info._facebookID = fuij.id;
			Global._instance.Info.nickname = fuij.name;
			Global._instance.Info._isFacebookSilhouette = fuij.picture.data.is_silhouette;
			Global._instance.Info._facebookUrl = fuij.picture.data.url;
			
			FacebookHelper.friendListCallback = new FacebookHelper.Callback (OnFacebookFriends);
			FacebookHelper.GetFriendList ();
		}
	}
	
	/// <summary>
	/// Builds new friend data from scratch: daoList gets one facebookFrirnd per Facebook friend,
	/// and gameFriendList starts empty for OnFacebookFriend to fill. The collected IDs, in the same
	/// order, are sent with ReqFacebookFriend.
	/// </summary>
	void OnFacebookFriends(bool success, string msg = "") 
	{
		Debug.Log("[FriendListCallback]");
		Debug.Log("success : " + success);
		Debug.Log("msg length : " + (msg != null ? msg.Length : 0));
		
		if (success) {
			ResData.ResFacebookFriendList f0 = new ResData.ResFacebookFriendList ();
			f0.daoList = new System.Collections.Generic.List<object> ();
			f0.gameFriendList = new System.Collections.Generic.List<object> ();
			System.Collections.Generic.List<string> facebookIdList = new System.Collections.Generic.List<string> ();
			FacebookFriendDataJson fdj = JsonFx.Json.JsonReader.Deserialize<FacebookFriendDataJson>(msg);
			for (int i = 0; i < fdj.data.Count; i++) {
				Debug.Log("[" + i + "]id : " + fdj.data[i].id);
				Debug.Log("[" + i + "]name : " + fdj.data[i].name);
				Debug.Log("[" + i + "]is_silhouette : " + fdj.data[i].picture.data.is_silhouette);
				Debug.Log("[" + i + "]url : " + fdj.data[i].picture.data.url);
				
				ResData.facebookFrirnd f = new ResData.facebookFrirnd();
				f = new ResData.facebookFrirnd();
				f._facebookID = fdj.data [i].id;
				f.nickname = fdj.data [i].name;
				f._isFacebookSilhouette = fdj.data[i].picture.data.is_silhouette;
				f._facebookUrl = fdj.data[i].picture.data.url;
				f0.daoList.Add (f);	
				facebookIdList.Add (f._facebookID);
			}
			// Replaces any earlier Data, so friends cached before are dropped.
			Global._instance.Data = f0;		
			
			
			SendPacket.GetInstance ().ReqFacebookFriend (facebookIdList, OnFacebookFriend);			
		}
	}
	
	/// <summary>
	/// Looks up each server FriendInfo's Facebook entry by facebookId. Entries with no match are
	/// skipped, and matches are added to gameFriendList with state FacebookFriend. Ranking loading
	/// follows in every case.
	/// </summary>
	bool OnFacebookFriend(object doc)
	{
		System.Collections.Generic.List<Common.FriendInfo> findFrined = doc as System.Collections.Generic.List<Common.FriendInfo>;
		for (int i = 0; i < findFrined.Count; i++) {
			ResData.facebookFrirnd ff = LeagueFriends.GetFacebookAndGameFriend(findFrined[i].userInfo.facebookId);
			if (ff != null) {
				ResData.ResFacebookFriend rff = new ResData.ResFacebookFriend ();
				rff.facebookFriend = new ResData.facebookFrirnd ();
				// Takes the looked-up Facebook entry ff that matches this server entry.
				rff.facebookFriend = ff;
				rff.friendInfo = new ResData.FriendInfo (findFrined[i], Client.Enum.eFriendState.FacebookFriend);
				Global._instance.Data.gameFriendList.Add (rff);
			
			}
		}


		LoadWolrdRanking ();
		return true;
	}

	/// <summary>
	/// When IsCanEnterLeagueMode is true, the player's own match info is fetched first and stored
	/// in m_battleInfo. Either way ReqRanking follows, and OnResRanking runs last.
	/// </summary>
	void LoadWolrdRanking()
	{
		if (Global._instance.IsCanEnterLeagueMode ()) {
			SendPacket.GetInstance().ReqMyRankingInfo(OnResMyRankingInfo);
		} else {
			SendPacket.GetInstance ().ReqRanking(OnResRanking);	
		}
	}
	
	bool OnResMyRankingInfo(object doc)
	{
		Global._instance.m_battleInfo = doc as game.tbl_match;
		SendPacket.GetInstance ().ReqRanking(OnResRanking);	
		return true;
	}
	
	/// <summary>
	/// Replaces m_rankingList with a fresh list holding the reply's RankingInfo entries in reply
	/// order, then starts League_Ranking_Play.
	/// </summary>
	bool OnResRanking(object doc)
	{
		Global._instance.m_rankingList = null;	
		Global._instance.m_rankingList = new ResData.ResRankingList ();
		Global._instance.m_rankingList.ranking = new System.Collections.Generic.List<object>();
		
		System.Collections.Generic.List<Common.RankingInfo> findRank = doc as System.Collections.Generic.List<Common.RankingInfo>;
		for(int i=0; i<findRank.Count; i++) {
			Global._instance.m_rankingList.ranking.Add( findRank[i] ) ;
		}

		StartCoroutine (League_Ranking_Play());
		return true;
	}
	
	IEnumerator League_Ranking_Play()
	{
		// A main deck ID of 0 means there is no main deck. Instead of entering the league, a popup
		// offers OnClick_DirectDeck on the MenuBottomUI found as Panel_BottomUI under UI Root, not
		// necessarily this instance.
		if (Singleton<CardDeckManager>.Instance.GetMainDeckId () == 0) {
			MenuBottomUI bottomUI = Util.FindChildObject (GameObject.Find ("UI Root"), "Panel_BottomUI").GetComponent<MenuBottomUI> ();
			PopupManager.GetInstance ().OpenPopupDefault (149, 161, new PopupEvent.ButtonDelegate (bottomUI.OnClick_DirectDeck), "Popup_00005");
		} else {
			_goNote.SetActive (false);
			SetLeagueUI ();
			PopupManager.GetInstance ().OpenFadeIn ();
			// SetState is skipped when there is no StateManager instance, but the panels are still
			// switched.
			if (StateManager.GetInstance () != null) {
				StateManager.GetInstance ().SetState (StateManager.eState.RANKING_MATCH, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN);
			}
		}
		yield return null;
	}

	/// <summary>
	/// If already in the boss state, it only hides the note panel and returns without any request.
	/// </summary>
	public void OnClick_LeagueBoss()
	{
		if (StateManager.Instance.eCurState == StateManager.eState.BOSS_LEAGUE) {
			if (_goNote.activeSelf) {
				_goNote.SetActive (false);
			}
			return;
		}

		SendPacket.GetInstance ().ReqCardList (OnResCardList_Boss);
	}

	bool OnResCardList_Boss(object doc)
	{
		Singleton<CardInventoryManager>.Instance.LoadSeverData(doc as System.Collections.Generic.List<account.tbl_card>);
		SendPacket.GetInstance ().ReqCardDeckList (OnResCardDeckList_Boss);
		return true;
	}

	bool OnResCardDeckList_Boss(object doc)
	{
		Singleton<CardDeckManager>.Instance.LoadSeverData(doc as System.Collections.Generic.List<account.tbl_card_deck>);
		// The vigilante reply is not read; OnResVigilanteCorps only starts League_Boss.
		SendPacket.GetInstance ().ReqVigilanteCorps (OnResVigilanteCorps);
		return true;
	}

	bool OnResVigilanteCorps(object doc)
	{
		StartCoroutine (League_Boss ());
		return true;
	}

	IEnumerator League_Boss()
	{
		_goNote.SetActive (false);
		SetBossUI ();
		PopupManager.GetInstance ().OpenFadeIn ();
		if (StateManager.GetInstance () != null) {
			StateManager.GetInstance ().SetState (StateManager.eState.BOSS_LEAGUE, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN);
		}
		yield return null;
	}
	
	/// <summary>
	/// SetStoryUI, SetLeagueUI and SetBossUI each hide _goLeague and _goLog.
	/// </summary>
	public void SetStoryUI()
	{
		_goLeague.SetActive (false);
		_goLog.SetActive (false);
	}

	public void SetLeagueUI()
	{
		_goLeague.SetActive (false);
		_goLog.SetActive (false);
	}

	public void SetBossUI()
	{
		_goLeague.SetActive (false);
		_goLog.SetActive (false);
	}

	public void OnClick_Note()
	{
		if (_goNote.activeSelf == false) {
			// An empty stage list fails the Count check and shows the popup, so the note opens
			// only when the first stage's is_only_clear is 1.
			if(Global._instance.m_stageListData.stageList.Count > 0 && Global._instance.m_stageListData.stageList[0].is_only_clear == 1)
			{
				//노트 여는데 필요한 스테이지 클리어함
				PopupManager.GetInstance ().OpenFadeIn ();
				_goLeagueTotal.SetActive(false);
				_goNote.SetActive(true);
			}
			else
			{
				//노트 여는데 필요한 스테이지 클리어 안함
				PopupManager.GetInstance ().OpenPopupDefault(149, 383, null, "Popup_00005");
			}
		}
	}
	
	public void OnClick_Store()
	{
		// The tutorial UI is disabled only during the unfinished TCG tutorial in its MESSAGE
		// state; OpenStore(0) runs either way.
		if(Option._instance.m_isPlayedTutorialTCG == false && DontDestroy<TutorialMenuManager>.Instance != null && DontDestroy<TutorialMenuManager>.Instance.m_state == TutorialMenuManager.eTutorialMenuManagerState.MESSAGE)
		{
			DontDestroy<TutorialMenuManager>.Instance.DisableUI();
		}
		KochavaManager.GetInstance ().FireEvent (KochavaManager.eEvent.Click_Store, "Click_Store");
		StoreManager.GetInstance ().OpenStore (0);
	}

	/// <summary>
	/// Closes the no-deck popup and reuses the card request chain; the flag makes
	/// ChangeCardInventory open the first deck.
	/// </summary>
	public void OnClick_DirectDeck()
	{
		PopupManager.GetInstance ().ClosePopup ();
		isReserveDirectCard = true;
		ReqCardList_Card ();
	}
	
	public void OnClick_Card()
	{
		// In the unfinished TCG tutorial's CARD state, the tutorial cover is enabled before the
		// card requests go out.
		if(Option._instance.m_isPlayedTutorialTCG == false && DontDestroy<TutorialMenuManager>.Instance != null && DontDestroy<TutorialMenuManager>.Instance.m_state == TutorialMenuManager.eTutorialMenuManagerState.CARD)
		{
			DontDestroy<TutorialMenuManager>.Instance.EnableCover();
		}
		ReqCardList_Card ();
	}

	public void ReqCardList_Card ()
	{
		SendPacket.GetInstance().ReqCardList(OnResCardList_Card);
	}

	bool OnResCardList_Card(object doc) 
	{
		Singleton<CardInventoryManager>.Instance.LoadSeverData(doc as System.Collections.Generic.List<account.tbl_card>);
		ReqCardDeckList_Card ();
		return true;
	}

	private void ReqCardDeckList_Card()
	{
		SendPacket.GetInstance().ReqCardDeckList(OnResCardDeckList_Card);
	}

	bool OnResCardDeckList_Card(object doc) 
	{
		Singleton<CardDeckManager>.Instance.LoadSeverData(doc as System.Collections.Generic.List<account.tbl_card_deck>);
		StartCoroutine (ChangeCardInventory());
		return true;
	}

	/// <summary>
	/// 카드 컬렉션1,2 전환
	/// </summary>
	private IEnumerator ChangeCardInventory ()
	{
		PopupManager.GetInstance ().OpenFadeIn (); 
		// Waits one frame after starting the fade-in before swapping the panels.
		yield return null;

		_goNote.SetActive (false);
		_goCard.SetActive(true);
		_goLeagueTotal.SetActive(false);
		// Panel_BottomDeckSlot is looked up among the children of _goCard's parent each time it is
		// used.
		Util.FindChildObject (_goCard.transform.parent.gameObject, "Panel_BottomDeckSlot").SetActive (true);

		// A pending direct-deck request wins: when it is handled, the tutorial is not advanced in
		// this call.
		if(isReserveDirectCard == true) {
			isReserveDirectCard = false;		
			Util.FindChildObject (_goCard.transform.parent.gameObject, "Panel_BottomDeckSlot").GetComponent<BottomDeckSlot>().OnClick_FirstDeck ();
		}
		else 
		if(Option._instance.m_isPlayedTutorialTCG == false) 
		{
			DontDestroy<TutorialMenuManager>.Instance.TutorialNextState();
		}
	}
	
	/// <summary>
	/// Hides only the story element, story and card panels; the league panels are left as they are.
	/// </summary>
	private void DisableBottomUI()
	{
		if(_goStoryElement.activeSelf == true){
			_goStoryElement.SetActive(false);
		}
		
		if(_goStory.activeSelf == true){
			_goStory.SetActive(false);
		}
		
		if(_goCard.activeSelf == true){
			_goCard.SetActive(false);
		}
	}
	
	private void PlayTCGGame()
	{
		Singleton<DesignTable>.Instance.SetTableData(null, "tbl_card", DesignTable.LoadingType.File);
		DontDestroy<StateManager>.Instance.LoadLevel("TCGGame", StateManager.eState.PLAY_TCGGAME);
	}
	
	public void OnClick_Log()
	{
	}

	/// <summary>
	/// Deactivates the object at the end of a tween only when _isDisable is set.
	/// </summary>
	public void OnFinish_Tween()
	{
		if (_isDisable) {
			gameObject.SetActive (false);
		}
	}
}
