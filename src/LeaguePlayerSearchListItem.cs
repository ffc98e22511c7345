/*
 * One row of the player-search list shows a FriendInfo's nickname, point text and avatar, and can
 * send a friend request for that player. After the server answers, the row marks the entry
 * RequestTrue, moves it from friendSearch into Global's friend list, and removes itself from its
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Common;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class LeaguePlayerSearchListItem : cUIScrollLoadingListBase 
{
	public UIDraggableLoadingPanel affectPanel;
	public UILabel	LabelNickname;
	public UILabel	LabelPoint;
	public UITexture TextureFacebookIcon;
	
	/// <summary>
	/// Holds the object from the last SetInfo call, and is needed later by the add button and the
	/// response.
	/// </summary>
	private object objInfo = null;
	
	public void SetInfo(object obj)
	{
		objInfo = obj;
		ResData.FriendInfo info = (ResData.FriendInfo)obj;
		LabelNickname.text = info.nickname;
		// Uses template 402 here, while the ranking rows use 401.
		LabelPoint.text = LeagueRanking.GetPointStr(Singleton<DesignText>.instance.GetText(50), 402, info.point);
		
		string url = LeagueRanking.GetFacebookURL(info.fid);
		
		// The avatar is loaded whenever there is an address; otherwise it is cleared.
		if (!string.IsNullOrEmpty(url))
		{
			TextureFacebookIcon.GetComponent<LoadTextureFromURL>().LoadTexture(url);
		}
		else
		{
			// Clearing the texture keeps an avatar from an earlier SetInfo call on this row from
			// staying visible.
			TextureFacebookIcon.mainTexture = null;
		}
	}
	
	public void OnClickDrag()
	{
	}
	
	public void OnClickDefaultAdd()
	{
		if (objInfo != null)
		{
			ResData.FriendInfo info = (ResData.FriendInfo)objInfo;
			SendPacket.Instance.ReqRequestFriend(info.userNo, OnDefaultAdd);
		}
	}
	
	private bool OnDefaultAdd(object obj)
	{
		if (objInfo != null)
			DelCell();
		
		return true;
	}
	
	private void DelCell()
	{
		// The state is changed before the move, so the friend list receives the entry as an
		// already-sent request.
		ResData.FriendInfo item = (ResData.FriendInfo)objInfo;
		item.state = Client.Enum.eFriendState.RequestTrue;
		Singleton<Global>.instance.m_friendList.friendList.Add(item);
		
		Singleton<Global>.instance.friendSearch.list.Remove(item);
		
		// indexCount comes from the base list class and identifies this row in the panel.
		affectPanel.RemoveItem(this.indexCount);
		affectPanel.Scroll(0.001f);
	}
}
