/*
 * Drives the title screen: on enable it resets its intro tweens and shows either the Start button
 * or the Login and Guest buttons, depending on whether a saved account name exists. Start reuses
 * the saved login data, Login goes through Google Play Games authentication, and Guest opens the
 * account-name popup. A successful login starts a fixed chain of server requests in which each
 * response handler sends the next one: account, time sync, maps, stages, gift box, cards, decks,
 * shop period, optional attendance, ranking and notices. The chain ends in a coroutine that may
 * mark tutorials as done and switches the state manager to the boss league state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



using Common;

/// <summary>
/// 타이틀 컨트롤 클래스.
/// </summary>
public class Title : MonoBehaviour 
{
	Transform BackPatternGround;
	Transform Logo;
	Transform FirstBuild;
	Transform Pattern;
	GameObject Button_Start;
	Transform Button_Login;
	Transform Button_Guest;
	
	bool TitleTweenFinished = false;

    /// <summary>
    /// Tween으로 시작 시 애니메이션으로 움직이는 오브젝트들.
    /// </summary>
    List<UITweener> TitleTween = new List<UITweener>();
 
	/// <summary>
	/// Finds each panel and button by child name and gathers every UITweener on them into
	/// TitleTween, so OnEnable and PlaySelectTween can treat them as one group. Button_Start is
	/// looked up but adds no tweens.
	/// </summary>
	void Awake()
	{
		// Background pattern.
		BackPatternGround = Util.FindChildObject(gameObject, "Panel_Background").transform;
		// Appends each tweener on the background panel in component order; a child with no
		// tweeners adds nothing.
		for( int i = 0; i < BackPatternGround.GetComponents<UITweener>().Length; ++i )
		{
			TitleTween.Add( BackPatternGround.GetComponents<UITweener>()[i] );
		}

		Pattern = Util.FindChildObject(gameObject, "Panel_Pattern").transform;
		for( int i = 0; i < Pattern.GetComponents<UITweener>().Length; ++i )
		{
			TitleTween.Add( Pattern.GetComponents<UITweener>()[i] );
		}

		Logo = Util.FindChildObject(gameObject, "Panel_Subject").transform;
		for( int i = 0; i < Logo.GetComponents<UITweener>().Length; ++i )
		{
			TitleTween.Add( Logo.GetComponents<UITweener>()[i] );
		}
		
		// The button panel is stored in FirstBuild, and its tweens join the same list.
		FirstBuild = Util.FindChildObject(gameObject, "Panel_Button").transform;
		for( int i = 0; i < FirstBuild.GetComponents<UITweener>().Length; ++i )
		{
			TitleTween.Add( FirstBuild.GetComponents<UITweener>()[i] );
		}
		
		Button_Start = Util.FindChildObject(gameObject, "Button_Start");
		Button_Login = Util.FindChildObject(gameObject, "Button_Login").transform;
		for( int i = 0; i < Button_Login.GetComponents<UITweener>().Length; ++i )
		{
			TitleTween.Add( Button_Login.GetComponents<UITweener>()[i] );
		}
		Button_Guest = Util.FindChildObject(gameObject, "Button_Guest").transform;
		for( int i = 0; i < Button_Guest.GetComponents<UITweener>().Length; ++i )
		{
			TitleTween.Add( Button_Guest.GetComponents<UITweener>()[i] );
		}
	}
	
	/// <summary>
	/// Activates the Google Play Games helper when the component starts, ahead of Authenticate
	/// being called from a Login click.
	/// </summary>
	void Start()
	{
		GPGSHelper.Activate();
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// Runs on every enable. It rewinds each collected tween to its start and disables it, so
	/// nothing animates until PlaySelectTween. It then writes fixed alpha, scale and positions for
	/// the panels and login buttons before choosing which buttons to show.
	/// </summary>
	void OnEnable()
	{
		for( int i = 0; i < TitleTween.Count; ++i )
		{
			TitleTween[i].ResetToBeginning();
			TitleTween[i].enabled = false;
		}

		BackPatternGround.GetComponent<UIPanel>().alpha = 1.0f;
		Pattern.localScale = Vector3.one;
		Pattern.GetComponent<UIPanel>().alpha = 1.0f;
		Logo.localScale = Vector3.one;
		Logo.GetComponent<UIPanel>().alpha = 1.0f;
		FirstBuild.GetComponent<UIPanel>().alpha = 1.0f;
		Button_Login.localPosition = new Vector3(0, -340, 0 );
		Button_Guest.localPosition = new Vector3(0, -430, 0 );

		RefreshButton();
	}
	
	/// <summary>
	/// Shows only Start when a saved account name exists, otherwise only Login and Guest; for
	/// example, an empty or null account_name hides Start.
	/// </summary>
	public void RefreshButton()
	{
		if (string.IsNullOrEmpty(SendPacket.Instance.LoginSaveData.account_name))
		{
			Button_Start.SetActive(false);
			Button_Login.gameObject.SetActive(true);
			Button_Guest.gameObject.SetActive(true);
		} 
		else 
		{
			Button_Start.SetActive(true);
			Button_Login.gameObject.SetActive(false);
			Button_Guest.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Opens the loading popup with a null argument and plays every collected tween forward from
	/// the state OnEnable left them in.
	/// </summary>
	void PlaySelectTween()
	{
		PopupManager.Instance.OpenLoading(null);

		for( int i = 0; i < TitleTween.Count; ++i )
		{
			TitleTween[i].PlayForward();
		}
	}

	public void OnFinish_TitleTween()
	{
	}

	/// <summary>
	/// Logs in again with the saved login type, id, OS type and serial number. The push id stays an
	/// empty string when no NativePlugin instance exists. OnResLogin receives the reply and starts
	/// the request chain.
	/// </summary>
	public void OnClick_Start()
	{
		var pushId = string.Empty;
		if (NativePlugin.Instance != null)
		{
			pushId = NativePlugin.Instance.GetPushId();
		}

		SendPacket.Instance.ReqLogin( SendPacket.Instance.LoginSaveData.login_type, SendPacket.Instance.LoginSaveData.login_id, SendPacket.Instance.LoginSaveData.login_os_type, SendPacket.Instance.LoginSaveData.account_serial_no, pushId, new ReceiveDelegate( OnResLogin ) );
	}
	
	/// <summary>
	/// Stores the login reply as the account info, then requests the account; the chain continues
	/// in OnResAccount.
	/// </summary>
	public bool OnResLogin( object resData )
	{
		Global.Instance.m_accountInfo = (accountinfo.tbl_account_info)resData;
		// 계정 갱신.
		ReqAccount();
		
		return true;
	}
	
	public void ReqAccount()
	{
		SendPacket.Instance.ReqAccount( new ReceiveDelegate( OnResAccount ) );
	}
	
	/// <summary>
	/// Refreshes the global account data, then asks for a time sync before the map list is
	/// requested.
	/// </summary>
	bool OnResAccount( object data )
	{
		// 글로벌 갱신.
		Global.Instance.RefreshAccountInfo( (AccountInfo)data );
		
		SendPacket.Instance.ReqSyncTime(new ReceiveDelegate(OnResSyncTime));
		
		return true;
	}
	
	/// <summary>
	/// The sync reply's data isn't read here; the handler only moves on to the map list.
	/// </summary>
	bool OnResSyncTime(object data)
	{
		ReqMapList();
		
		return true;
	}
	
	void ReqMapList()
	{
		SendPacket.Instance.ReqMapList( new ReceiveDelegate( OnResMapList ) );
	}

	/// <summary>
	/// The map list reply isn't read in this handler; it only sends the stage list request.
	/// </summary>
	bool OnResMapList( object data )
	{		
		SendPacket.Instance.ReqStageList( new ReceiveDelegate( OnResStageList ) );
		
		return true;
	}

	bool OnResStageList( object data )
	{
		SendPacket.Instance.ReqGiftBoxCount( new ReceiveDelegate( OnResGiftBoxCount ) );
		
		return true;
	}
	
	bool OnResGiftBoxCount( object data )
	{		
		SendPacket.Instance.ReqCardList( new ReceiveDelegate( OnResCardList_Boss ) );
		
		return true;
	}
	
	/// <summary>
	/// Loads the card list into the card inventory, then asks for the deck list, which the next
	/// handler hands to the deck manager.
	/// </summary>
	bool OnResCardList_Boss( object data )
	{
		CardInventoryManager.Instance.LoadSeverData( (List<account.tbl_card>)data );
		
		SendPacket.Instance.ReqCardDeckList( new ReceiveDelegate( OnResCardDeckList_Boss ) );
		
		return true;
	}

	bool OnResCardDeckList_Boss( object data )
	{
		CardDeckManager.Instance.LoadSeverData( (List<account.tbl_card_deck>)data );
		
		SendPacket.Instance.ReqVigilanteCorps( new ReceiveDelegate( OnResVigilanteCorps ) );
		
		return true;
	}

	bool OnResVigilanteCorps( object data )
	{

		SendPacket.Instance.ReqRunShopPeriod( new ReceiveDelegate( OnResRunShopPeriod ) );
		
		return true;
	}

	
	/// <summary>
	/// Skips the attendance request once m_attendanceDay exceeds 7. For example, day 8 goes
	/// straight to ranking, while day 7 or lower requests attendance first; both paths meet in
	/// OnResRankingRecord.
	/// </summary>
	bool OnResRunShopPeriod( object data )
	{		
		if( Option.Instance.m_attendanceDay > 7 )
		{
			SendPacket.Instance.ReqRankingRecord( new ReceiveDelegate( OnResRankingRecord ) );
		}
		else
		{
			SendPacket.Instance.ReqAttendance( new ReceiveDelegate( OnResAttendance ) );
		}
		
		return true;
	}

	bool OnResAttendance( object data )
	{
		SendPacket.Instance.ReqRankingRecord( new ReceiveDelegate( OnResRankingRecord ) );

		return true;
	}


	/// <summary>
	/// 다음 랭킹 초기화 시간을 구합니다.
	/// </summary>
	/// <returns>The next rank init date time.</returns>
	private System.DateTime GetNextRankInitDateTime()
	{
		// Counts days from today to the next Thursday (DayOfWeek value 4), giving 1 to 7, so
		// Thursday itself moves a full week ahead. Monday (1) gives 4-1+7=10, reduced to 3;
		// Thursday (4) gives 7 and stays; Friday (5) gives 6.
		System.DayOfWeek dayOfWeek = Global.Instance.curDateTime.DayOfWeek;
		int rankReqDay = 4 - (int)dayOfWeek + 7;
		if( rankReqDay > 7 ) rankReqDay -= 7;
		
		System.DateTime curWeekDay = Global.Instance.curDateTime.AddDays( rankReqDay );
		// Keeps only the date and fixes the time at 03:00:00, so the result is 03:00 on that
		// Thursday.
		System.DateTime curWeekResetTime = new System.DateTime( curWeekDay.Year, curWeekDay.Month, curWeekDay.Day, 3, 0, 0 );
		
		return curWeekResetTime;
	}
	
	/// <summary>
	/// Clears rankedName first, so it stays empty unless the reply carries a name and the stored
	/// next reset time has passed. In that case the next Thursday 03:00 is saved before rankedName
	/// is set, so the same period is not reported again.
	/// </summary>
	bool OnResRankingRecord( object data )
	{
		string ranked = (string)data;
		Global.Instance.rankedName = string.Empty;
		
		// 1) 랭킹 정보가있고
		// 2) 새로운 랭킹 기간이 시작되었으면
		// 1주일 주기로 받아서, 랭킹 반영 전에 새로운 시간을 갱신.
		if( !string.IsNullOrEmpty( ranked ) && Global.Instance.curDateTime > Option.Instance.m_nextRankInitDateTime )
		{
			// 마지막 받은 주소기를 현재 것으로 갱신
			Option.Instance.m_nextRankInitDateTime = GetNextRankInitDateTime();
			// 새로운 주기 저장.
			Option.Instance.Save();
			
			// 알리도 연출 할 수 있도록 이름 저장.
			Global.Instance.rankedName = ranked;
		}
		
		SendPacket.Instance.ReqNoticeList( new ReceiveDelegate( OnResNoticeList ) );
		
		return true;
	}
	
	bool OnResNoticeList( object data )
	{
		// Records the current time as the next notice request time, then starts League_Boss as a
		// coroutine, which ends the chain.
		Global.Instance.nextNoticeReqTime = Global.Instance.curDateTime;
		
		StartCoroutine(League_Boss());
		
		return true;
	}
	
	IEnumerator League_Boss()
	{
		// Because && binds tighter than ||, this holds when the TCG tutorial is already played,
		// when the stage list has any entries, or when the receive-message tutorial is played. In
		// that case every tutorial flag is set and saved; otherwise the flags are left unchanged.
		// Both paths then close popups and switch to BOSS_LEAGUE.
		if (!Option.Instance.m_isPlayedTutorialTCG 
		    && Global.Instance.m_stageListData.stageList.Count > 0
		    || Option.Instance.m_isPlayedTutorialTCG 
		    || (!Option.Instance.m_isPlayedTutorialTCG 
		        && Option.Instance.m_isPlayedTutorialReceiveMessage))
		{
			Option.Instance.m_isPlayedTutorialKochava = true;
			Option.Instance.m_isPlayedTutorialTCG = true;
			Option.Instance.m_isPlayedTutorialGame = true;
			Option.Instance.m_isPlayedTutorialCard = true;
			Option.Instance.m_isPlayedTutorialDeck = true;
			Option.Instance.m_isPlayedTutorialMessage = true;
			if (Global.Instance.m_stageListData.stageList.Count > 0)
			{
				// The free-game tutorial flags are also set when the first stage's is_clear or
				// is_only_clear is non-zero.
				if (Global.Instance.m_stageListData.stageList[0].is_clear != 0
				    ||Global.Instance.m_stageListData.stageList[0].is_only_clear != 0)
				{
					Option.Instance.m_isPlayedTutorialFreeGame = true;
					Option.Instance.m_isPlayedTutorialFreeGameIcon = true;
				}
			}
			Option.Instance.Save();
			PopupManager.Instance.ClosePopupAll();
			// Fades in only when SelectStageInfo is at or beyond the map count; for example, 5
			// with 5 maps fades in.
			if( Global.Instance.SelectStageInfo >= Global.Instance.m_mapListData.mapList.Count )
			{
				PopupManager.Instance.OpenFadeIn();
			}
			
			{
				if( StateManager.Instance != null )
				{
					// Marks the league boss screen as entered from the title before switching
					// state. No switch happens when StateManager.Instance is null.
					LeagueBoss.m_isFromTitle = true;
					StateManager.Instance.SetState(StateManager.eState.BOSS_LEAGUE, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN);
				}
			}
		}
		else
		{
			PopupManager.Instance.ClosePopupAll();
			if( Global.Instance.SelectStageInfo >= Global.Instance.m_mapListData.mapList.Count )
			{
				PopupManager.Instance.OpenFadeIn();
			}

			{
				if( StateManager.Instance != null )
				{
					LeagueBoss.m_isFromTitle = true;
					StateManager.Instance.SetState(StateManager.eState.BOSS_LEAGUE, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN);
				}
			}
		}
		// Yields once after all the work above, so everything runs in the frame the coroutine
		// starts.
		yield return null;
	}
	
	/// <summary>
	/// Prepares Google account-creation data with empty strings for the remaining fields, then
	/// authenticates; the result arrives in Callback_GoogleLogin.
	/// </summary>
	public void OnClick_Login()
	{
		SendPacket.Instance.SetReqCreateAccountData( EAccountLoginType.Google, string.Empty, Common.EAccountLoginOSType.Google, string.Empty );
		
		Authenticate();
	}
	/// <summary>
	/// Prepares guest account-creation data and opens the account-name popup instead of
	/// authenticating.
	/// </summary>
	public void OnClick_Guest()
	{
		SendPacket.Instance.SetReqCreateAccountData( EAccountLoginType.Guest, string.Empty, Common.EAccountLoginOSType.Google, string.Empty);
		
		PopupManager.Instance.OpenPopupAccountName();
	}

	/// <summary>
	/// Closes the network loading popup that Authenticate opened. On success it sets login_id from
	/// the Google Play Games id and logs in with the same parameters as OnClick_Start; on failure
	/// it opens a default popup.
	/// </summary>
	void Callback_GoogleLogin(bool success)
	{
		PopupManager.Instance.ClosePopupNetworkLoading(true);
		if(success)
		{		
			SendPacket.Instance.LoginSaveData.login_id = GPGSHelper.GetID();
			
			var pushId = NativePlugin.Instance.GetPushId();
			SendPacket.Instance.ReqLogin( SendPacket.Instance.LoginSaveData.login_type, SendPacket.Instance.LoginSaveData.login_id, SendPacket.Instance.LoginSaveData.login_os_type, SendPacket.Instance.LoginSaveData.account_serial_no, pushId, new ReceiveDelegate( OnResLogin ) );		
		}
		else
		{
			PopupManager.Instance.OpenPopupDefault((uint)280, (uint)281, null, "Popup_00005");
		}
	}
	
	void Callback_AppleLogin(bool success)
	{
	}
	
	/// <summary>
	/// Shows the network loading popup before authentication, so the callback has one to close.
	/// </summary>
	void Authenticate()
	{
		PopupManager.Instance.OpenPopupNetworkLoading();
		GPGSHelper.Authenticate(Callback_GoogleLogin);
	}
}
