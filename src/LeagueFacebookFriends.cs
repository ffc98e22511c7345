/*
 * Fills a loading scroll list with the ranking list entries, using itemPrefab for the rows. Init
 * runs at start. After each enable it is retried every frame until the ranking list has entries,
 * then it stops. Each row is filled by its index through OnItemChangeCallback.
 */
using UnityEngine;

public class LeagueFacebookFriends : MonoBehaviour {
	
	public UIDraggableLoadingPanel	uiLoadScroll;
	public GameObject		itemPrefab;

	bool					isDelayInit = false;

	// Use this for initialization
	void Start () {
		Init();
	}

	// Update is called once per frame
	void Update () {
		if( isDelayInit ) Init();
	}

	void OnEnable(){
		isDelayInit = true;
	}

	void Init(){
		// ランキング一覧.
		if( Global.Instance.m_ranking != null && 
			Global.Instance.m_ranking.ranking_list != null && 
			Global.Instance.m_ranking.ranking_list.Count > 0 ){
			isDelayInit = false;

			uiLoadScroll.rowPrefab	= itemPrefab;
			uiLoadScroll.Init( Global.Instance.m_ranking.ranking_list, OnItemChangeCallback, OnHeadEndCallback, OnTailEndCallback);
			uiLoadScroll.SetDragAmount( 0.0f, 0.0f, false);
		}
	}
	
	/// <summary>
	/// item.m_index indexes the ranking list directly, so it must stay below the list's count.
	/// </summary>
	public void OnItemChangeCallback( UILoadingListItem item, object info ) {
		if( Global.Instance.m_ranking.ranking_list != null && 
		    Global.Instance.m_ranking.ranking_list.Count > 0 ){
			// フレンド一覧.
			item.ItemObject.GetComponent<LeagueFacebookFriendsListItem>().SetInfo( Global.Instance.m_ranking.ranking_list[item.m_index] );
		}
	}
	public void OnHeadEndCallback(){
	}
	public void OnTailEndCallback(){
	}
}
