/*
 * Binds Global's ranking list to a draggable list panel, filling each visible row through
 * LeagueRankingListItem.SetInfo with the entry at that row's index. Each time the object is
 * enabled, a coroutine waits for one fixed-update step before Init builds the panel. This keeps
 * the build out of OnEnable itself.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Common;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class LeagueRankingList : MonoBehaviour 
{
	public UIDraggableLoadingPanel panelAnimation;
	public GameObject listItem;
	
	void Start ()
	{
	}
	
	void Update () 
	{

	}
	
	public void Init()
	{
		this.panelAnimation.rowPrefab = listItem;

		// 가로와 세로 형태의 동적인 리스트 형태 설정
		this.panelAnimation.Init(Singleton<Global>.instance.m_rankingList.ranking,
			new UIDraggableLoadingPanel.ChangeIndexDelegate(OnItemChangeCallback),
			new UIDraggableLoadingPanel.HeadScrollEndDelegate(OnHeadEndCallback),
			new UIDraggableLoadingPanel.TailScrollEndDelegate(OnTailEndCallback));
	
		// 값의 다른 간격에 대한 설정
		this.panelAnimation.SetDragAmount(0.0f, 0.0f, false);
	}
	
	private void OnEnable()
	{
		StartCoroutine(Coroutine_DragAmount());
	}
	
	IEnumerator Coroutine_DragAmount()
	{
		// Delays Init until after the next fixed update instead of running it during enable.
		yield return new WaitForFixedUpdate();
		
		// 초기 값 진행
		Init();
	}
	
	public void OnItemChangeCallback(UILoadingListItem item, object o)
	{
		// Skips filling when the ranking list is null or empty.
		if (Singleton<Global>.instance.m_rankingList.ranking != null && Singleton<Global>.instance.m_rankingList.ranking.Count > 0)
		{
			item.itemPrefab.GetComponent<LeagueRankingListItem>().SetInfo(Singleton<Global>.instance.m_rankingList.ranking[item.index]);
		}
	}
	
	public void OnHeadEndCallback()
	{
	}
	
	public void OnTailEndCallback()
	{
	}
}
