/*
 * Fills a loading scroll list with the Facebook invite candidates from the league friend list.
 * Init runs at start. After every enable it is retried each frame until the list has entries. Rows
 * are filled by index through OnItemChangeCallback.
 */
using UnityEngine;
public class LeagueFacebookInvite : MonoBehaviour {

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
	
	/// <summary>
	/// A missing or empty list leaves isDelayInit set, so Update keeps calling Init until data
	/// arrives.
	/// </summary>
	void Init(){
		// 招待一覧.
		if( Global.Instance.m_leagueFriendList != null && 
		   Global.Instance.m_leagueFriendList.facebook_list != null && 
		   Global.Instance.m_leagueFriendList.facebook_list.Count > 0 ){
			isDelayInit = false;
			
			uiLoadScroll.rowPrefab	= itemPrefab;
			uiLoadScroll.Init( Global.Instance.m_leagueFriendList.facebook_list, OnItemChangeCallback, OnHeadEndCallback, OnTailEndCallback);
			uiLoadScroll.SetDragAmount( 0.0f, 0.0f, false);
		}
	}
	
	public void OnItemChangeCallback( UILoadingListItem item, object info ) {
		if( Global.Instance.m_leagueFriendList.facebook_list != null && 
		   Global.Instance.m_leagueFriendList.facebook_list.Count > 0 ){
			// 招待一覧.
			item.ItemObject.GetComponent<LeagueFacebookInviteListItem>().SetInfo( Global.Instance.m_leagueFriendList.facebook_list[item.m_index] );
		}
	}
	public void OnHeadEndCallback(){
	}
	public void OnTailEndCallback(){
	}
}
