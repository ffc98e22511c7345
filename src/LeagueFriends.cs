/*
 * Drives a friends panel with four tabs (server-managed friends, Facebook friends, Facebook
 * invites and player search), Facebook login placeholders, and an escape path to the ranking
 * screen. Each tab click sends a request through SendPacket or FacebookHelper. The reply callback
 * stores its data in the shared Global singleton, then calls SetFriendTab, which hides the five
 * content objects and shows the one for the chosen tab. Facebook friends load in two steps: the
 * Facebook JSON is parsed into Global.m_ResFacebookFriendList, then its ids are sent to the server
 * and the matches are appended to its m_GameFriendList. Escape closes the search overlay if it is
 * open; otherwise it may fetch missing Facebook data before LoadWolrdRanking starts LeagueRanking
 * and deactivates this panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Client;
using Client.Enum;
using Common;
using game;
using MATCH_INFO = game.tbl_match;
	
public class LeagueFriends : MonoBehaviour
{
	/// <summary>
	/// The _LOGIN values keep the highlight on a Facebook tab button but show
	/// goProgram_LeagueFacebookFriendsNone instead of a list; OnFacebookLogin reads them back from
	/// StateManager to decide what to fetch after login.
	/// </summary>
	public enum FRIEND_TAB
	{
		MANAGER_FRIENDS			= 0,
		FACEBOOK_FRIENDS		= 1,
		FACEBOOK_FRIENDS_LOGIN	= 2,
		FACEBOOK_INVITE			= 3,
		FACEBOOK_INVITE_LOGIN	= 4,
		PLAYER_SEARCH			= 5,
	}

	/// <summary>
	/// Holds the LeagueRanking component that OnResRanking starts just before this panel
	/// deactivates itself.
	/// </summary>
	public GameObject goLeagueRanking;

	public GameObject goTabManageFriends;	// Tab
	public GameObject goTabFacebookFriends;	// Tab
	public GameObject goTabFacebookInvite;	// Tab
	public GameObject goTabPlayerSearch;	// Tab

	/// <summary>
	/// Shown instead of a list in both Facebook login states.
	/// </summary>
	public GameObject goProgram_LeagueFacebookFriendsNone;

	/// <summary>
	/// Parent of the tab buttons; SetFriendTab finds the children ManageFriends, FacebookFriends,
	/// FacebookInvite and PlayerSearch here.
	/// </summary>
	public GameObject goACTIVE;

	/// <summary>
	/// Moved onto the selected tab button's local position by SetFriendTab.
	/// </summary>
	public GameObject goTabUI;

	/// <summary>
	/// Overlay that OnClickEscape closes before anything else happens.
	/// </summary>
	public GameObject goProgram_LeaguePlayerSearch;

	/// <summary>
	/// Local copy of the tab; OnFacebookLogin reads the copy kept in StateManager instead.
	/// </summary>
	private FRIEND_TAB		m_FriendTab;

	void Start ()
	{
	}

	/// <summary>
	/// Each opening resets to the managed-friends tab with the overlay hidden, without requesting
	/// data, so the tab shows whatever Global.m_ResLeagueFriendList already holds.
	/// </summary>
	public void OnEnable() 
	{
		goACTIVE.SetActive(true);
		goProgram_LeaguePlayerSearch.SetActive(false);
		goTabManageFriends.SetActive(true);
		goTabFacebookFriends.SetActive(false);
		goTabFacebookInvite.SetActive(false);
		goTabPlayerSearch.SetActive(false);

		SetFriendTab(FRIEND_TAB.MANAGER_FRIENDS);
	}

	void Update ()
	{
	}

	/// <summary>
	/// If the search overlay is visible, it is only closed. Otherwise the ranking screen loads,
	/// except that a Facebook-logged-in player without a cached, non-empty friend list first gets
	/// the missing data through the *Escape callbacks, and that chain ends in LoadWolrdRanking.
	/// </summary>
	public void OnClickEscape()
	{
		if (goProgram_LeaguePlayerSearch.activeSelf == true)
		{
			goProgram_LeaguePlayerSearch.SetActive(false);
		}
		else
		{
			if (FacebookHelper.IsLoggedIn() == true)
			{
				// The friend list and the user id are both cached, so no Facebook call is needed.
				if (Singleton<Global>.instance.m_ResFacebookFriendList != null		&& Singleton<Global>.instance.m_ResFacebookFriendList.m_FriendList.Count > 0
				&&  Singleton<Global>.instance.user_Data != null					&& !string.IsNullOrEmpty(Singleton<Global>.instance.user_Data.m_Id))
				{
					// 세계 순위로 이동
					LoadWolrdRanking();
				}
				else if (Singleton<Global>.instance.user_Data != null && !string.IsNullOrEmpty(Singleton<Global>.instance.user_Data.m_Id))
				{
					// The user id is known but the friend list is missing or empty, so friends are
					// fetched and then matched on the server.
					FacebookHelper.FriendListCallback = OnFacebookFriendsEscape;
					FacebookHelper.GetFriendList();
				}
				else
				{
					// With no user id yet, the profile is fetched first, and
					// OnFacebookUserInfoEscape chains on to the friend list.
					FacebookHelper.UserInfoCallback = OnFacebookUserInfoEscape;
					FacebookHelper.GetUserInfo();
				}
			}
			else
			{
				// 세계 순위로 이동
				LoadWolrdRanking();
			}
		}
	}

	/// <summary>
	/// Copies the Facebook profile into Global.user_Data, then requests the friend list; when
	/// success is false, the chain stops here.
	/// </summary>
	private void OnFacebookUserInfoEscape(bool success, string msg = "")
	{
		if (success == true)
		{
			Debug.Log("[UserInfoCallback]" );
			Debug.Log("success : " + success );
			Debug.Log("msg : " + msg );

			// msg is expected to carry id, name and picture.data with is_silhouette and url.
			FacebookUserInfoJson json = JsonFx.Json.JsonReader.Deserialize<FacebookUserInfoJson>(msg);

			Debug.Log("id : " + json.id );
			Debug.Log("name : " + json.name );
			Debug.Log("is_silhouette : " + json.picture.data.is_silhouette );
			Debug.Log("url : " + json.picture.data.url );
				
			Singleton<Global>.instance.user_Data.m_Id			= json.id;
			Singleton<Global>.instance.user_Data.m_Name			= json.name;
			Singleton<Global>.instance.user_Data.m_IsSilhouette	= json.picture.data.is_silhouette;
			Singleton<Global>.instance.user_Data.m_PictureUrl	= json.picture.data.url;

			FacebookHelper.FriendListCallback = OnFacebookFriendsEscape;
			FacebookHelper.GetFriendList();
		}
		else
		{
		
		}
	}
	
	/// <summary>
	/// Parses friends the same way as OnFacebookFriends, but the server reply goes to
	/// OnFacebookFriendEscape, which ends at the ranking screen rather than a tab.
	/// </summary>
	private void OnFacebookFriendsEscape(bool success, string msg = "")
	{
		Debug.Log("[FriendListCallback]" );
		Debug.Log("success : " + success );
		Debug.Log("msg : " + msg );

		if (success == true)
		{
			ResData.ResFacebookFriendList FFL = new ResData.ResFacebookFriendList();
				
			// Both lists start empty, so a reply with no friends still leaves a non-null cache.
			FFL.m_FriendList = new List<object>();
			FFL.m_GameFriendList = new List<object>();

			// Ids are collected in the same order as m_FriendList.
			List<string> serverFriendList = new List<string>();
				
			FacebookFriendDataJson json;

			json = JsonFx.Json.JsonReader.Deserialize<FacebookFriendDataJson>(msg);

			for (int i=0; i<json.data.Count; i++)
			{
				Debug.Log("[" + i + "]id : " + json.data[i].id );
				Debug.Log("[" + i + "]name : " + json.data[i].name );
				Debug.Log("[" + i + "]is_silhouette : " + json.data[i].picture.data.is_silhouette );
				Debug.Log("[" + i + "]url : " + json.data[i].picture.data.url );

				ResData.facebookFrirnd friendData = new ResData.facebookFrirnd();

				friendData = new ResData.facebookFrirnd();

				friendData.m_Id				= json.data[i].id;
				friendData.m_Name			= json.data[i].name;
				friendData.m_IsSilhouette	= json.data[i].picture.data.is_silhouette;
				friendData.m_PictureUrl		= json.data[i].picture.data.url;

				FFL.m_FriendList.Add(friendData);

				serverFriendList.Add(friendData.m_Id);
			}

			// Stored before the server request because GetFacebookAndGameFriend, called from the
			// reply, searches this list.
			Singleton<Global>.instance.m_ResFacebookFriendList = FFL;
				
			DontDestroy<SendPacket>.instance.ReqFacebookFriend(serverFriendList, OnFacebookFriendEscape);
		}
		else
		{

		}
	}

	/// <summary>
	/// Appends to m_GameFriendList each server entry whose pf_id matches a cached Facebook friend,
	/// pairing that profile with the server FriendInfo marked FacebookFriend; unmatched entries are
	/// dropped. Example: Facebook ids [a, b] and server pf_ids [b, c] give one entry, for b.
	/// </summary>
	private bool OnFacebookFriendEscape(object data)
	{
		List<FriendInfo> receiveFriendListInfo = (List<FriendInfo>)data;

		for (int i = 0; i < receiveFriendListInfo.Count; i++)
		{
			ResData.facebookFrirnd FbFdInfo = GetFacebookAndGameFriend(receiveFriendListInfo[i].m_EntityInfo.pf_id);
			if (FbFdInfo != null)
			{
				ResData.ResFacebookFriend bfi = new ResData.ResFacebookFriend();
				bfi.m_FacebookFriend = new ResData.facebookFrirnd();
				// The stored profile is the same object held in m_FriendList, not a copy.
				bfi.m_FacebookFriend = FbFdInfo;
				bfi.m_FriendInfo = new ResData.FriendInfo(receiveFriendListInfo[i], eFriendState.FacebookFriend);
				Singleton<Global>.instance.m_ResFacebookFriendList.m_GameFriendList.Add(bfi);
			}
		}
		LoadWolrdRanking();
		return true;
	}

	/// <summary>
	/// If the player can enter league mode, their own match info is fetched first and
	/// OnResMyRankingInfo then asks for the ranking; otherwise the ranking is requested directly.
	/// Both paths end in OnResRanking.
	/// </summary>
	private void LoadWolrdRanking ()
	{
		if (Singleton<Global>.instance.IsCanEnterLeagueMode() == true)
		{
			DontDestroy<SendPacket>.instance.ReqMyRankingInfo(OnResMyRankingInfo);
		}
		else
		{
			DontDestroy<SendPacket>.instance.ReqRanking(OnResRanking);
		}
	}

	bool OnResMyRankingInfo(object data)
	{
		Singleton<Global>.instance.m_battleInfo		= (MATCH_INFO)data;

		DontDestroy<SendPacket>.instance.ReqRanking(OnResRanking);
		return true;
	}

	/// <summary>
	/// Rebuilds Global.m_rankingList from the server list in its order, starts LeagueRanking, hides
	/// this panel, then switches StateManager to RANKING_MATCH.
	/// </summary>
	bool OnResRanking(object data)
	{
		Singleton<Global>.instance.m_rankingList = null;
		Singleton<Global>.instance.m_rankingList		= new ResData.ResRankingList();
			
		Singleton<Global>.instance.m_rankingList.ranking =	new List<object>();
			
		List<RankingInfo> cRRankingList = (List<RankingInfo>)data;
		for (int i =0; i<cRRankingList.Count; i++)
		{
			Singleton<Global>.instance.m_rankingList.ranking.Add(cRRankingList[i]);
		}

		// OnStart runs after m_rankingList is filled, so LeagueRanking sees the new data.
		goLeagueRanking.GetComponent<LeagueRanking>().OnStart();
			
		gameObject.SetActive(false);

		// The state change is skipped when no StateManager instance exists.
		if( null != DontDestroy<StateManager>.instance )
		{
			DontDestroy<StateManager>.instance.SetState( StateManager.eState.RANKING_MATCH, MenuEnableTween.eDir.ENABLE_TO_UP, MenuEnableTween.eDir.DISABLE_TO_DOWN );
		}

		return true;
	}

	/// <summary>
	/// The tab does not change until OnResFriendList receives the reply.
	/// </summary>
	public void OnClickTabManageFriends()
	{
		DontDestroy<SendPacket>.instance.ReqFriendList(OnResFriendList);
	}

	bool OnResFriendList(object datas)
	{
		// Replaces the cached list that LeagueManageFriends displays.
		Singleton<Global>.instance.m_ResLeagueFriendList = (ResData.ResRealFriendList)datas;
		SetFriendTab(FRIEND_TAB.MANAGER_FRIENDS);

		return true;
	}

	public void OnClickTabFacebookFriends()
	{
		if (FacebookHelper.IsLoggedIn() == true)
		{
			FacebookHelper.FriendListCallback = OnFacebookFriends;
			FacebookHelper.GetFriendList();
		}
		else
		{
			// When not logged in, the placeholder is shown; after login, OnFacebookLogin resumes
			// this fetch.
			SetFriendTab(FRIEND_TAB.FACEBOOK_FRIENDS_LOGIN);
		}
	}

	/// <summary>
	/// Parses the Facebook friend JSON into a new Global.m_ResFacebookFriendList that replaces any
	/// earlier one, then sends every id to the server; OnFacebookFriend then fills the game-friend
	/// list and opens the tab. When success is false, the tab is not switched.
	/// </summary>
	private void OnFacebookFriends(bool success, string msg = "")
	{
		Debug.Log("[FriendListCallback]" );
		Debug.Log("success : " + success );
		Debug.Log("msg : " + msg );

		if (success == true)
		{
			ResData.ResFacebookFriendList FFL = new ResData.ResFacebookFriendList();
			
			FFL.m_FriendList = new List<object>();
			FFL.m_GameFriendList = new List<object>();

			List<string> serverFriendList = new List<string>();
			
			FacebookFriendDataJson json;

			json = JsonFx.Json.JsonReader.Deserialize<FacebookFriendDataJson>(msg);

			for (int i=0; i<json.data.Count; i++)
			{
				Debug.Log("[" + i + "]id : " + json.data[i].id );
				Debug.Log("[" + i + "]name : " + json.data[i].name );
				Debug.Log("[" + i + "]is_silhouette : " + json.data[i].picture.data.is_silhouette );
				Debug.Log("[" + i + "]url : " + json.data[i].picture.data.url );

				ResData.facebookFrirnd friendData = new ResData.facebookFrirnd();

				friendData = new ResData.facebookFrirnd();

				friendData.m_Id				= json.data[i].id;
				friendData.m_Name			= json.data[i].name;
				friendData.m_IsSilhouette	= json.data[i].picture.data.is_silhouette;
				friendData.m_PictureUrl		= json.data[i].picture.data.url;

				FFL.m_FriendList.Add(friendData);

				serverFriendList.Add(friendData.m_Id);
			}

			Singleton<Global>.instance.m_ResFacebookFriendList = FFL;
			
			DontDestroy<SendPacket>.instance.ReqFacebookFriend(serverFriendList, OnFacebookFriend);
		}
		else
		{

		}
	}

	/// <summary>
	/// Uses the same matching as OnFacebookFriendEscape, but ends on the Facebook friends tab.
	/// </summary>
	private bool OnFacebookFriend(object data)
	{
		List<FriendInfo> receiveFriendListInfo = (List<FriendInfo>)data;

		for (int i = 0; i < receiveFriendListInfo.Count; i++)
		{
			ResData.facebookFrirnd FbFdInfo = GetFacebookAndGameFriend(receiveFriendListInfo[i].m_EntityInfo.pf_id);
			if (FbFdInfo != null)
			{
				ResData.ResFacebookFriend bfi = new ResData.ResFacebookFriend();
				bfi.m_FacebookFriend = new ResData.facebookFrirnd();
				bfi.m_FacebookFriend = FbFdInfo;
				bfi.m_FriendInfo = new ResData.FriendInfo(receiveFriendListInfo[i], eFriendState.FacebookFriend);
				Singleton<Global>.instance.m_ResFacebookFriendList.m_GameFriendList.Add(bfi);
			}
		}

		SetFriendTab(FRIEND_TAB.FACEBOOK_FRIENDS);
		return true;
	}

	/// <summary>
	/// Scans the cached Facebook friend list in order and returns the first entry whose id equals
	/// checkId exactly (case-sensitive), or null. Global.m_ResFacebookFriendList must be set, and
	/// checkId must be non-null because Equals is called on it.
	/// </summary>
	public static ResData.facebookFrirnd GetFacebookAndGameFriend(string checkId)
	{
		for (int i = 0; i < Singleton<Global>.instance.m_ResFacebookFriendList.m_FriendList.Count; i++)
		{
			ResData.facebookFrirnd listFBF = (ResData.facebookFrirnd)Singleton<Global>.instance.m_ResFacebookFriendList.m_FriendList[i];

			if (checkId.Equals(listFBF.m_Id) == true)
			{
				return listFBF;
			}
		}

		return null;
	}

	public void OnClickTabFacebookInvite()
	{
		if (FacebookHelper.IsLoggedIn() == true)
		{
			// Invitable friends are fetched only when nothing is cached or the cached list is
			// empty; otherwise the cached list is shown again without a request.
			if (Singleton<Global>.instance.m_facebookInviteFriendList == null || Singleton<Global>.instance.m_facebookInviteFriendList != null && Singleton<Global>.instance.m_facebookInviteFriendList.m_InviteList.Count == 0)
			{
				FacebookHelper.InvitableListCallback = OnFacebookInvite;
				FacebookHelper.GetInvitableList();
			}
			else
			{
				SetFriendTab(FRIEND_TAB.FACEBOOK_INVITE);
			}
		}
		else
		{
			SetFriendTab(FRIEND_TAB.FACEBOOK_INVITE_LOGIN);		
		}
	}
	
	/// <summary>
	/// Parses the invitable-friends JSON into a new Global.m_facebookInviteFriendList and shows the
	/// invite tab; unlike the friend list, nothing is sent to the server.
	/// </summary>
	private void OnFacebookInvite(bool success, string msg = "")
	{
		Debug.Log("[InvitableListCallback]" );
		Debug.Log("success : " + success );
		Debug.Log("msg : " + msg );

		if (success == true)
		{	
			ResData.ResFacebookInviteList FIL = new ResData.ResFacebookInviteList();
				
			FIL.m_InviteList = new List<object>();
				
			FacebookFriendDataJson json;			
			json = JsonFx.Json.JsonReader.Deserialize<FacebookFriendDataJson>(msg);

			for (int i=0; i<json.data.Count; i++)
			{
				Debug.Log("[" + i + "]id : " + json.data[i].id );
				Debug.Log("[" + i + "]name : " + json.data[i].name );
				Debug.Log("[" + i + "]is_silhouette : " + json.data[i].picture.data.is_silhouette );
				Debug.Log("[" + i + "]url : " + json.data[i].picture.data.url );

				ResData.facebookFrirnd inviteData = new ResData.facebookFrirnd();

				inviteData.m_Id				= json.data[i].id;
				inviteData.m_Name			= json.data[i].name;
				inviteData.m_IsSilhouette	= json.data[i].picture.data.is_silhouette;
				inviteData.m_PictureUrl		= json.data[i].picture.data.url;

				FIL.m_InviteList.Add(inviteData);
			}

			Singleton<Global>.instance.m_facebookInviteFriendList = FIL;
				
			SetFriendTab(FRIEND_TAB.FACEBOOK_INVITE);
		}
		else
		{
		
		}
	}

	public void OnClickTabPlayerSearch()
	{
		DontDestroy<SendPacket>.instance.ReqRandomFriendList(OnRandomFriends);
	}
	
	/// <summary>
	/// Keeps only entries whose state is NotFriend. Example: states NotFriend, RequestWait and
	/// NotFriend keep two entries.
	/// </summary>
	private bool OnRandomFriends(object data)
	{
		List<FriendInfo> receiveFriendListInfo = (List<FriendInfo>)data;

		Singleton<Global>.instance.m_ResRandomFriendList				= new ResData.ResRealFriendList();
		Singleton<Global>.instance.m_ResRandomFriendList.m_FriendList	= new List<object>();

		for (int i = 0; i < receiveFriendListInfo.Count; i++)
		{
			ResData.FriendInfo FdInfo = new ResData.FriendInfo(receiveFriendListInfo[i]);
			if (FdInfo.m_LeagueFriendRequest_Wait == eFriendState.NotFriend)
			{
				Singleton<Global>.instance.m_ResRandomFriendList.m_FriendList.Add(FdInfo);
			}
		}
		
		SetFriendTab(FRIEND_TAB.PLAYER_SEARCH);
		return true;
	}

	public void SetFriendTab(FRIEND_TAB tab)
	{
		// StateManager's copy is what OnFacebookLogin checks after a login completes.
		DontDestroy<StateManager>.instance.m_FriendTab = tab;

		m_FriendTab		= tab;
		
		// Everything is hidden first, so at most one content object is visible after the switch.
		goTabManageFriends.SetActive(false);
		goTabFacebookFriends.SetActive(false);
		goTabFacebookInvite.SetActive(false);
		goTabPlayerSearch.SetActive(false);
		goProgram_LeagueFacebookFriendsNone.SetActive(false);

		switch (tab)
		{
		case FRIEND_TAB.MANAGER_FRIENDS:
			goTabManageFriends.SetActive(true);
			// The FindChildObject result is used directly, so each named child must exist under
			// goACTIVE.
			goTabUI.transform.localPosition = Util.FindChildObject(goACTIVE, "ManageFriends").transform.localPosition;
			break;
		case FRIEND_TAB.FACEBOOK_FRIENDS:
			goTabFacebookFriends.SetActive(true);
			goTabUI.transform.localPosition = Util.FindChildObject(goACTIVE, "FacebookFriends").transform.localPosition;
			break;
		case FRIEND_TAB.FACEBOOK_FRIENDS_LOGIN:
			goProgram_LeagueFacebookFriendsNone.SetActive(true);
			goTabUI.transform.localPosition = Util.FindChildObject(goACTIVE, "FacebookFriends").transform.localPosition;
			break;
		case FRIEND_TAB.FACEBOOK_INVITE:
			goTabFacebookInvite.SetActive(true);
			goTabUI.transform.localPosition = Util.FindChildObject(goACTIVE, "FacebookInvite").transform.localPosition;
			break;
		case FRIEND_TAB.FACEBOOK_INVITE_LOGIN:
			goProgram_LeagueFacebookFriendsNone.SetActive(true);
			goTabUI.transform.localPosition = Util.FindChildObject(goACTIVE, "FacebookInvite").transform.localPosition;
			break;
		case FRIEND_TAB.PLAYER_SEARCH:
			goTabPlayerSearch.SetActive(true);
			goTabUI.transform.localPosition = Util.FindChildObject(goACTIVE, "PlayerSearch").transform.localPosition;
			break;
		}
	}

	/// <summary>
	/// Starts Facebook login; LoginCallback receives the result.
	/// </summary>
	public void OnClickFacebookLogin()
	{
		FacebookHelper.LoginCallback = LoginCallback;
		FacebookHelper.Connect();
	}

	private void LoginCallback(bool success, string exMsg = "")
	{
		if (success == true)
		{
			// The flag is saved as false before the server is told about the login.
			Singleton<Option>.instance.m_isIgnoreFacebookLogin = false;
			Singleton<Option>.instance.Save();

			// Packet Send
			DontDestroy<SendPacket>.instance.ReqFacebookLogin(FacebookHelper.UserId(), OnFacebookLogin);
		}
		else
		{
			// Login fail
		}
	}

	/// <summary>
	/// After the server replies, resumes the Facebook fetch that the login placeholder stood in
	/// for; for any other tab, nothing is loaded.
	/// </summary>
	private bool OnFacebookLogin(object data)
	{
		if (DontDestroy<StateManager>.instance.m_FriendTab == FRIEND_TAB.FACEBOOK_FRIENDS_LOGIN)
		{
			FacebookHelper.FriendListCallback = OnFacebookFriends;
			FacebookHelper.GetFriendList();
		}
		else if (DontDestroy<StateManager>.instance.m_FriendTab == FRIEND_TAB.FACEBOOK_INVITE_LOGIN)
		{
			FacebookHelper.InvitableListCallback = OnFacebookInvite;
			FacebookHelper.GetInvitableList();
		}

		return true;
	}
}
