/*
 * Fills a draggable loading list with Global.m_ResLeagueFriendList once that list has entries.
 * OnEnable only raises m_bInit, and Update calls Init every frame until a non-empty list arrives.
 * Init sorts the shared list in place before giving it to the panel, and OnItemChangeCallback
 * binds each row by its index in that same list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Client;
using Client.Enum;
using Common;

public class LeagueManageFriends : MonoBehaviour
{
	public UIDraggableLoadingPanel m_LoadingPanel;
	public GameObject m_ListItemObject;

	/// <summary>
	/// Raised on enable and cleared once Init finds data.
	/// </summary>
	private bool						m_bInit;
	private Friend_Rate					m_FriendRate	= new Friend_Rate();


	#region Unity Signal Function

	private void Start()
	{
		Init();
	}
	
	private void Update()
	{
		if (m_bInit == true)
		{
			Init();
		}
	}

	private void OnEnable()
	{
		m_bInit = true;
	}

	/// <summary>
	/// Public so LeagueManageFriendsListItem can rebuild the list after a refresh; when the list is
	/// null or empty, it does nothing and m_bInit stays raised.
	/// </summary>
	public void Init()
	{
		if (Singleton<Global>.instance.m_ResLeagueFriendList != null
		&& Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList != null
		&& Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList.Count > 0)
		{
			m_bInit = false;

			SetSortFriendList();

			m_LoadingPanel.rowPrefab	= m_ListItemObject;
			m_LoadingPanel.Init( Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList,
								OnItemChangeCallback,
								OnHeadEndCallback,
								OnTailEndCallback );

			m_LoadingPanel.SetDragAmount( 0.0f, 0.0f, false );
		}
	}
	#endregion

	public void OnItemChangeCallback( UILoadingListItem item, object data )
	{
		if (Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList != null
		&&  Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList.Count > 0)
		{
			// item.index points into the sorted list that was passed to Init.
			item.m_pDummyGameObject.GetComponent<LeagueManageFriendsListItem>().SetInfo(Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList[item.index]);
		}
	}
	
	public void OnHeadEndCallback() { }
	
	public void OnTailEndCallback() { }

	/// <summary>
	/// Reorders the shared list: entries not in RequestWait state come first, sorted by points from
	/// highest to lowest, then RequestWait entries, sorted the same way and given m_Rank 1, 2, 3 in
	/// that order. Example: others with 50 and 80 points and waits with 30 and 90 give [80, 50, 90
	/// (rank 1), 30 (rank 2)].
	/// </summary>
	private void SetSortFriendList()
	{
		List<ResData.FriendInfo>  rankingWeb = new List<ResData.FriendInfo>();
		List<ResData.FriendInfo>  rankingWait = new List<ResData.FriendInfo>();
		for (int i = 0; i < Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList.Count; i++)
		{
			ResData.FriendInfo fInfo = (ResData.FriendInfo)Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList[i];
			if (fInfo.m_LeagueFriendRequest_Wait == eFriendState.RequestWait)
			{
				rankingWait.Add((ResData.FriendInfo)Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList[i]);
			}
			else
			{
				rankingWeb.Add((ResData.FriendInfo)Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList[i]);
			}
		}

		rankingWeb.Sort(m_FriendRate);
		rankingWait.Sort(m_FriendRate);
		
		// The list is cleared and refilled in place, so every holder of this list sees the new
		// order.
		Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList.Clear();

		for (int i = 0; i < rankingWeb.Count; i++)
		{
			Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList.Add(rankingWeb[i]);
		}

		uint rank = 1;
		for (int i = 0; i < rankingWait.Count; i++)
		{
			rankingWait[i].m_Rank = rank++;
			Singleton<Global>.instance.m_ResLeagueFriendList.m_FriendList.Add(rankingWait[i]);
		}
	}

	/// <summary>
	/// 랭킹 오름차순 정렬
	/// </summary>
	public class Friend_Rate : IComparer<ResData.FriendInfo>, System.Collections.IComparer
	{
		/// <summary>
		/// The operands are swapped, so larger m_Point values sort first.
		/// </summary>
		public int Compare(ResData.FriendInfo lhs, ResData.FriendInfo rhs)
		{
			return rhs.m_Point.CompareTo(lhs.m_Point);
		}

		/// <summary>
		/// Non-generic overload; it throws when an item is not a FriendInfo.
		/// </summary>
		public int Compare(object lhs, object rhs)
		{
			return Compare((ResData.FriendInfo)lhs, (ResData.FriendInfo)rhs);
		}
	}
}
