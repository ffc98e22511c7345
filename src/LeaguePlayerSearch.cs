/*
 * Shows a scrolling list of players who can be added, held in Global's friendSearch list. Refresh
 * asks the server for random players. Search asks for one player by the nickname typed into the
 * sibling "Nickname" input. Each response replaces friendSearch with a fresh list that keeps only
 * NotFriend entries, then rebuilds the panel through Init. OnEnable defers Init to the next
 * Update, and OnDisable empties the list and puts the placeholder text back in the input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Common;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class LeaguePlayerSearch : MonoBehaviour 
{
	public UIDraggableLoadingPanel panelAnimation;
	public GameObject listItem;
	/// <summary>
	/// Raised by OnEnable and cleared by Init, so the panel is rebuilt once per enable.
	/// </summary>
	private bool update = false;
	
	void Start ()
	{
		Init();
	}
	
	private void Update()
	{
		if (update)
		{
			Init();
		}
	}
	
    private void OnEnable()
    {
        update = true;
    }

    private void OnDisable()
    {
        RefreshSearch();
    }
    
    private void Init()
    {
        update = false;
	
		// The row prefab must be assigned before the panel's Init, which builds rows from it.
		this.panelAnimation.rowPrefab = listItem;
        
		// 가로와 세로 형태의 동적인 리스트 형태 설정
		this.panelAnimation.Init(Singleton<Global>.instance.friendSearch.list,
			new UIDraggableLoadingPanel.ChangeIndexDelegate(OnItemChangeCallback),
			new UIDraggableLoadingPanel.HeadScrollEndDelegate(OnHeadEndCallback),
			new UIDraggableLoadingPanel.TailScrollEndDelegate(OnTailEndCallback));
	
		// 값의 다른 간격에 대한 설정
		this.panelAnimation.SetDragAmount(0.0f, 0.0f, false);
	}
	
	public void OnItemChangeCallback(UILoadingListItem item, object o)
	{
		// Guards the index lookup when the search list is empty or null.
		if (Singleton<Global>.instance.friendSearch.list != null && Singleton<Global>.instance.friendSearch.list.Count > 0)
		{
			item.itemPrefab.GetComponent<LeaguePlayerSearchListItem>().SetInfo(Singleton<Global>.instance.friendSearch.list[item.index]);
		}
	}
	
	public void OnHeadEndCallback()
	{
	}
	
	public void OnTailEndCallback()
	{
	}
	
	public void OnClickRefresh()
	{
		SendPacket.Instance.ReqRandomFriendList(OnRandomFriends);
	}
	
	private bool OnRandomFriends(object obj)
	{
		// Clears the old results and resets the input to its placeholder before the new list is
		// built.
		RefreshSearch();
		// The random-list response is expected to be a List<Common.FriendInfo>, and each entry is
		// wrapped in ResData.FriendInfo.
		List<Common.FriendInfo> friends = (List<Common.FriendInfo>)obj;
		
		Singleton<Global>.instance.friendSearch = new ResData.ResRealFriendList();
		Singleton<Global>.instance.friendSearch.list = new List<object>();
		for (int i = 0; i < friends.Count; i++)
		{
			ResData.FriendInfo info = new ResData.FriendInfo(friends[i]);
			// Players already befriended or already requested are left out, so only addable
			// players are listed.
			if (info.state == Client.Enum.eFriendState.NotFriend)
			{
				Singleton<Global>.instance.friendSearch.list.Add(info);
			}
		}
		Init();
		
		return true;
	}
	
	public void OnClickSearch()
	{
		UIInput input = Util.FindChildObject(gameObject.transform.parent.gameObject, "Nickname").GetComponent<UIInput>();
		
		// An empty input, or one still showing placeholder text 56, sends no request.
		if (input != null && !input.text.Equals(string.Empty) && !input.text.Equals(Singleton<DesignText>.instance.GetText(56)))
			SendPacket.Instance.ReqFindFriend(input.text, OnResSearch);
	}
	
	private bool OnResSearch(object obj)
	{
		RefreshSearch();
		
		Singleton<Global>.instance.friendSearch = new ResData.ResRealFriendList();
		Singleton<Global>.instance.friendSearch.list = new List<object>();
		// Search answers with a single player, so the list ends with either that one entry or
		// none.
		ResData.FriendInfo info = (ResData.FriendInfo)obj;
		if (info.state == Client.Enum.eFriendState.NotFriend)
		{
			Singleton<Global>.instance.friendSearch.list.Add(info);
		}
		Init();

		return true;
	}
	
	private void RefreshSearch()
	{
		Singleton<Global>.instance.friendSearch = new ResData.ResRealFriendList();
		Singleton<Global>.instance.friendSearch.list = new List<object>();
		// Looks up the input under the parent object each time.
		UIInput input = Util.FindChildObject(gameObject.transform.parent.gameObject, "Nickname").GetComponent<UIInput>();
		input.text = Singleton<DesignText>.instance.GetText(56);
	}
}
