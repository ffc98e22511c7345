/*
 * One row of the managed-friends list. SetInfo binds a FriendInfo and sets the row's layout from
 * its request state, and the buttons send accept or delete requests for that friend. After an
 * accept, the whole friend list is refetched and LeagueManageFriends.Init rebuilds the panel.
 * After a delete, the friend is removed from Global.m_ResLeagueFriendList and the row from the
 * panel locally. cellData is the row's only state, and each click handler checks it first.
 */
using UnityEngine;
using Common;
using game;
using Client;
using Client.Enum;

public class LeagueManageFriendsListItem : cUIScrollLoadingListBase
{
	public UIDraggableLoadingPanel m_LoadingPanel;
	public UILabel Rank;
	public UILabel m_FriendName;
	public UILabel m_League;
	public UIPanel m_TalkBox;
	public UITexture m_FriendPictureUrl;
	public GameObject m_TalkBoxWait;
	public GameObject m_TalkBoxRequest;
	public GameObject m_Ranking;

	/// <summary>
	/// The FriendInfo most recently bound by SetInfo; it changes when the row is rebound.
	/// </summary>
	object cellData;

	#region UI_CallBack
	public void SetInfo(object celldata)
	{
		cellData				= celldata;

		ResData.FriendInfo fInfo = (ResData.FriendInfo)celldata;
		m_FriendName.text		= fInfo.m_NickName;
		m_League.text			= LeagueRanking.GetPointStr(Singleton<DesignText>.instance.GetText(50), 402, fInfo.m_Point);

		// RequestTrue and RequestFalse dim the talk box, hide the rank and show the request box or
		// the wait box respectively. RequestWait shows m_Rank at full opacity with the talk box
		// shifted right. Any other state leaves the layout as it was.
		if (fInfo.m_LeagueFriendRequest_Wait == eFriendState.RequestTrue)
		{
			m_TalkBox.alpha				= 0.3f;
			m_TalkBoxWait.SetActive(false);
			m_TalkBoxRequest.SetActive(true);
			m_Ranking.SetActive(false);
			m_TalkBox.transform.localPosition	= new Vector3(-320, 0, 0);
			Rank.transform.parent.gameObject.SetActive(false);
		}
		else if (fInfo.m_LeagueFriendRequest_Wait == eFriendState.RequestFalse)
		{
			m_TalkBox.alpha				= 0.3f;
			m_TalkBoxWait.SetActive(true);
			m_TalkBoxRequest.SetActive(false);
			m_Ranking.SetActive(false);
			m_TalkBox.transform.localPosition	= new Vector3(-320, 0, 0);
			Rank.transform.parent.gameObject.SetActive(false);
		}
		else if (fInfo.m_LeagueFriendRequest_Wait == eFriendState.RequestWait)
		{
			m_TalkBox.alpha				= 1.0f;
			m_TalkBoxWait.SetActive(false);
			m_TalkBoxRequest.SetActive(false);
			m_Ranking.SetActive(true);
			m_TalkBox.transform.localPosition	= new Vector3(-270, 0, 0);
			Rank.transform.parent.gameObject.SetActive(true);
			Rank.text = fInfo.m_Rank.ToString();
		}

		string url = LeagueRanking.GetFacebookURL(fInfo.m_PictureUrl);

		// Loads the picture whenever there is a URL; the texture is cleared first, so a reused
		// cell drops its old picture.
		if (!string.IsNullOrEmpty(url))
		{
			m_FriendPictureUrl.mainTexture = null;
			m_FriendPictureUrl.GetComponent<LoadTextureFromURL>().LoadTexture(url);
		}
		else {
			m_FriendPictureUrl.mainTexture = null;
		}
	}
	#endregion

	public void OnClickDrag()
	{
		if (cellData != null)
		{
		}
	}

	public void OnClickWaitOK()
	{
		if (cellData != null)
		{
			ResData.FriendInfo info = (ResData.FriendInfo)cellData;
			// m_FriendLongId identifies the friend to the server.
			DontDestroy<SendPacket>.instance.ReqAcceptFriend(info.m_FriendLongId, OnWaitOK);
		}
	}

	/// <summary>
	/// Refetches the whole list so that LeagueManageFriends.Init recomputes the ordering and ranks.
	/// </summary>
	private bool OnWaitOK(object data)
	{
		if (cellData != null)
		{
			UpdateCell();
		}

		return true;
	}

	public void OnClickWaitCancel()
	{
		if (cellData != null)
		{
			ResData.FriendInfo info = (ResData.FriendInfo)cellData;
			DontDestroy<SendPacket>.instance.ReqDeleteFriend(info.m_FriendLongId, OnWaitCancel);
		}
	}

	private bool OnWaitCancel(object data)
	{
		if (cellData != null)
		{
			DelCell();
		}

		return true;
	}

	public void OnClickRequestCancel()
	{
		if (cellData != null)
		{
			ResData.FriendInfo info = (ResData.FriendInfo)cellData;
			DontDestroy<SendPacket>.instance.ReqDeleteFriend(info.m_FriendLongId, OnRequestCancel);
		}
	}

	private bool OnRequestCancel(object data)
	{
		if (cellData != null)
		{
			DelCell();
		}

		return true;
	}
	
	public void OnClickDefaultDel()
	{
		if (cellData != null)
		{
			// One callback only closes the popup; the other sends the delete request, and the
			// popup then stays open until OnDefaultDel closes it.
			DontDestroy<PopupManager>.instance.OpenPopupDefault(226, 96, () => {
				DontDestroy<PopupManager>.instance.ClosePopup();
			},
			() => {
				// cellData is read at confirmation time, not when the popup opened.
				ResData.FriendInfo info = (ResData.FriendInfo)cellData;
				DontDestroy<SendPacket>.instance.ReqDeleteFriend(info.m_FriendLongId, OnDefaultDel);
			},
			"Popup_00006", "Popup_00005");
        }
	}

	private bool OnDefaultDel(object data)
	{
		if (cellData != null)
		{
			DontDestroy<PopupManager>.instance.ClosePopup();
			DelCell();
		}

		return true;
	}

	private void UpdateCell()
	{
		DontDestroy<SendPacket>.instance.ReqFriendList(OnResFriendList);
	}

	private bool OnResFriendList(object data)
	{
		Singleton<Global>.instance.m_ResLeagueFriendList = (ResData.ResRealFriendList)data;
		// The panel is found by name under UI Root, so that object must keep the name
		// LeagueManageFriends.
		Util.FindChildObject(GameObject.Find("UI Root"), "LeagueManageFriends").GetComponent<LeagueManageFriends>().Init();

		return true;
	}

	/// <summary>
	/// Removes the friend from the shared list by reference, removes this row from the panel, then
	/// scrolls the panel slightly.
	/// </summary>
	private void DelCell()
	{
		ResData.FriendInfo info = (ResData.FriendInfo)cellData;
		Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList.Remove(info);

		m_LoadingPanel.RemoveItem(m_pItemObject);
		m_LoadingPanel.Scroll(0.001f);
	}
}
