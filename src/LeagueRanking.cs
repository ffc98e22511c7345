/*
 * Drives the league ranking screen. It shows the time left until the weekly schedule date, opens a
 * match-info panel for a chosen ranker, switches to friend management, and starts a random match.
 * A random match first checks league entry, then shows a popup with the TCG_AP cost, and on
 * confirm checks AP before requesting a battle start. The battle response is stored, an analytics
 * event is fired, the card table is loaded and the TCGGame level is loaded. Static helpers here
 * also format point, score and rate texts and look up Facebook avatar addresses for the other
 * league rows.
 */
using System;
using System.Diagnostics;
using Common;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class LeagueRanking : MonoBehaviour 
{
	public enum	LEAGUE_MANAGE_FRIENDS_TYPE
	{
		WAIT = 0,
		ING,
		DEFAULT,
	}

	public GameObject PanelMatchInfo;
	public GameObject PanelRankingList;
	public GameObject PanelMyRankingInfo;
	public UILabel	LabelTime;
	
	/// <summary>
	/// Becomes true only when the battle-start response arrives, which blocks further confirm
	/// presses. Nothing in this class sets it back to false.
	/// </summary>
	bool matching = false;
	
	void Start ()
	{

	}
	
	public void OnStart()
	{
		if (PanelMatchInfo.activeSelf)
			PanelMatchInfo.SetActive(false);
		
		if (gameObject.activeSelf && PanelMyRankingInfo.activeSelf)
        {
            PanelMyRankingInfo.GetComponent<LeagueMyRankingInfo>().Init();
        }
	}
	
	void OnEnable()
	{
		DateTime date = Util.GetScheduleDate(DayOfWeek.Thursday, 3, 0, 0);
		
		TimeSpan time = date - Singleton<Global>.instance.NowServerTime;
		
		// Example: 2 days 5 hours left gives text 374 with 2 and 5. 0 days 3 hours gives 375 with
		// 3. Under an hour, or a date already passed (negative parts), falls through to 376.
		if (time.Days > 0)
		{
			LabelTime.text = string.Format(Singleton<DesignText>.instance.GetText(374), time.Days, time.Hours);
		}
		else if (time.Hours > 0)
		{
			LabelTime.text = string.Format(Singleton<DesignText>.instance.GetText(375), time.Hours);
		}
		else
		{
			LabelTime.text = Singleton<DesignText>.instance.GetText(376);
		}
	}
	
	void Update ()
	{

	}
	
	public void SetMatchInfo(RankingInfo info)
	{
		PanelMatchInfo.SetActive(true);
		PanelMatchInfo.GetComponent<LeagueMatchInfo>().SetLeagueMatchInfo(info);
	}
	
	public void OnClickEscape()
	{
		// Escape closes the match-info panel first, and only leaves the screen through the bottom
		// menu when that panel is already hidden.
		if (PanelMatchInfo.activeSelf)
		{
			PanelMatchInfo.SetActive(false);
		}
		else
		{
			Util.FindChildObject(transform.parent.gameObject, "Panel_BottomUI").
				GetComponent<MenuBottomUI>().OnClick_LeagueBoss();
		}
	}
	
	public void OnClickRandomMatch()
	{
		if (Singleton<Global>.instance.IsCanEnterLeagueMode())
		{
			PopupManager.Instance.OpenRandomMatch(Singleton<DesignText>.instance.GetText(88), 
				Singleton<DesignCommonValue>.instance.GetValue(Common.ECommonValue.TCG_AP),
				OnClickRandomMatchGo);
		}
		else
		{
			PopupManager.Instance.OpenPopupDefault(226, 87, null,
			"Popup_00005");
		}
	}
	
	private void OnClickRandomMatchGo()
	{
		if (matching)
			return;
		
		// The cost is the same TCG_AP value shown in the confirm popup.
		int cost = Singleton<DesignCommonValue>.instance.GetValue(Common.ECommonValue.TCG_AP);
		
		// The current AP is compared with the TCG_AP cost. A shortfall offers to close
		// the popup or open the store.
		if (Singleton<Global>.instance.AccountInfo.info.ap < cost)
		{
			PopupManager.Instance.ClosePopup();
			// The first button only closes this popup. The second closes every popup and opens
			// store page 2.
			PopupManager.Instance.OpenPopupDefault(226, 352, delegate()
			{
				PopupManager.Instance.ClosePopup();
			}, delegate()
			{
				PopupManager.Instance.ClosePopupAll();
				StoreManager.Instance.OpenStore(2);
			}, "Popup_00006", "Popup_00005");
			return;
		}
		
		Singleton<Global>.instance.CurrentMatchType = Client.Enum.eMatchType.Normal;
		// Friend number 0 marks a random opponent rather than a chosen friend.
		ReqStartTcgBattle(0);
	}
	
	private void ReqFriendList()
	{
		SendPacket.Instance.ReqFriendList(OnResFriendList);
	}
	
	private bool OnResFriendList(object obj)
	{
		// The friend list is stored before the state change, so the friend-management screen can
		// read it.
		Singleton<Global>.instance.m_friendList = (ResData.ResRealFriendList)obj;
		
		if (StateManager.Instance != null)
		{
			StateManager.Instance.SetState(StateManager.eState.MANAGE_FRIENDS, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN);
		}
			
		return true;
	}
	
	public void OnClickFriends()
	{
		ReqFriendList();
	}
	
	/// <summary>
	/// The text argument is not used. Only template idx and the value are formatted.
	/// </summary>
	public static string GetPointStr(string text, uint idx, uint value)
	{
		return Util.StringFormat(Singleton<DesignText>.instance.GetText(idx), value.ToString());
	}
	
	public static string GetScoreStr(string text, uint idx, uint win, uint lose)
	{
		return Util.StringFormat(Singleton<DesignText>.instance.GetText(idx), 
			text,
			win.ToString(),
			lose.ToString());
	}
	
	public static string GetRateStr(string text, uint idx, uint win, uint lose)
	{
		// The rate is passed as a whole-number percent.
		return Util.StringFormat(Singleton<DesignText>.instance.GetText(idx), text, GetGetRate(win, lose));
	}
	
	/// <summary>
	/// Integer percent of wins, truncated. For example, win 2 and lose 1 gives 200 / 3 = 66. Zero
	/// games give 0 instead of dividing by zero.
	/// </summary>
	public static uint GetGetRate(uint win, uint lose)
	{
		uint rate = 0;
		
		if ((win+lose) == 0)	// win+lose 0이면 0% (처음 유저)
		{
			rate = 0;
		}
		else
		{
			rate = win * 100 / (win+lose);
		}
		
		return rate;
	}
	
	/// <summary>
	/// Returns the url of the first Facebook friend whose id equals fid. It returns an empty string
	/// when not logged in, when the friend list is missing or empty, or when nothing matches.
	/// </summary>
	public static string GetFacebookURL(string fid)
	{
		if (FacebookHelper.IsLoggedIn())
		{			
			if (Singleton<Global>.instance.m_facebookFriendList != null && Singleton<Global>.instance.m_facebookFriendList.facebookFriendList.Count > 0)
			{
				for (int i = 0 ; i < Singleton<Global>.instance.m_facebookFriendList.facebookFriendList.Count; i++)
				{
					ResData.facebookFrirnd friend = (ResData.facebookFrirnd)Singleton<Global>.instance.m_facebookFriendList.facebookFriendList[i];
					
					if (friend.id.Equals(fid))
					{
						return friend.url;
					}
				}
			}
		}
		
		return string.Empty;
	}

	private void ReqStartTcgBattle(long friendNo)
	{
		SendPacket.Instance.ReqStartTcgBattle(Common.EMatchType.Normal, friendNo, OnResStartTcgBattle);
	}

	private bool OnResStartTcgBattle(object obj)
	{
		// Set before anything else, so OnClickRandomMatchGo ignores presses from here on.
		matching = true;
		// 사전작업
		Singleton<Global>.instance.m_resStartTcgBattle = (ResData.ResStartTcgBattle)obj;
		
		KochavaManager.Instance.FireEvent(KochavaManager.eEvent.Play_Rank_Match, "Play_Rank_Match");
		
		// The card table is loaded from file before the TCGGame level is loaded.
		Singleton<DesignTable>.instance.SetTableData(null, "tbl_card", DesignTable.LoadingType.File);
		
		StateManager.Instance.LoadLevel("TCGGame", StateManager.eState.PLAY_TCGGAME);
		
		return true;
	}
}
