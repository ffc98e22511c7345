/*
 * Shows the received-gift list in a draggable loading panel whose rows are read straight from
 * Singleton<Global>.Ins.ResRecvGiftBox.mList. Refresh binds the row prefab and that list to the
 * panel, and OnItemChangeCallback fills each visible row by its index. Receiving everything is a
 * chain of server callbacks: the receive-all reply opens the gift popup, then the count reply
 * replaces the global list with an empty one, then one or two page replies append to it. The last
 * page reply calls Refresh to rebuild the panel. Closing the popup may also advance the tutorial
 * before hiding the popup's root.
 */
using UnityEngine;
using System.Collections.Generic;

public class Messagelist : MonoBehaviour {
	#region Main Component
	public UIDraggableLoadingPanel mDraggablePanel;
	public GameObject mItemPrefab = null;	
	#endregion

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Plays the same one-shot sound at full volume every time this popup becomes active.
	/// </summary>
	void OnEnable() {
		DontDestroy<SoundFXManager>.Ins.PlayOneShotFromID(1006, 1.0f);		
	}
	
	#region Refresh Data
	/// <summary>
	/// rowPrefab is assigned before Init so the panel builds its rows from mItemPrefab; the scroll
	/// is then put back to 0,0 so a rebuilt list starts at its beginning.
	/// </summary>
	public void Refresh() {
		mDraggablePanel.rowPrefab = mItemPrefab;
		mDraggablePanel.Init(Singleton<Global>.Ins.ResRecvGiftBox.mList, OnItemChangeCallback, OnHeadEndCallback, OnTailEndCallback);
		mDraggablePanel.SetDragAmount(0.0f, 0.0f, false);
	}

	#region callback back
	/// <summary>
	/// The row's itemIndex indexes the global gift list directly; when that list is null or empty
	/// the row is left untouched.
	/// </summary>
	public void OnItemChangeCallback(UILoadingListItem item, object arg) {
		if(Singleton<Global>.Ins.ResRecvGiftBox != null && Singleton<Global>.Ins.ResRecvGiftBox.mList != null && Singleton<Global>.Ins.ResRecvGiftBox.mList.Count > 0) {			
			item.goHandle.GetComponent<MessageListItem>().SetInfo(Singleton<Global>.Ins.ResRecvGiftBox.mList[item.itemIndex]);
		}
	}
	
	public void OnHeadEndCallback() {	
	}
	
	public void OnTailEndCallback() {		
	}
	#endregion	
	#endregion
	
	#region PopupClick
	/// <summary>
	/// While the TCG tutorial has not been played, closing counts as the next tutorial step; the
	/// object hidden is this object's grandparent, not this object.
	/// </summary>
	public void OnClickClose() {
		if(!Singleton<Option>.Ins.m_isPlayedTutorialTCG) {			
			DontDestroy<TutorialMenuManager>.Ins.TutorialNextState();	
		}
		gameObject.transform.parent.parent.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The receive-all request is sent only when at least one gift is listed.
	/// </summary>
	public void OnClickAllReceive() {
		if(Singleton<Global>.Ins.ResRecvGiftBox != null && Singleton<Global>.Ins.ResRecvGiftBox.mList != null && Singleton<Global>.Ins.ResRecvGiftBox.mList.Count > 0) {
			DontDestroy<SendPacket>.Ins.ReqRecvTotalGiftBox(OnAllReceive);			
		}
	}
	
	/// <summary>
	/// Each box from the reply is appended to giftlist, and the gift popup is closed and reopened
	/// on every pass, so the last opening gets the full list. After that the gift count is
	/// requested to rebuild the global list. The method returns true on every reply, including an
	/// empty one.
	/// </summary>
	private bool OnAllReceive(object a_oRecvData) { 		
		ResData.ResRecvGiftBox res_a = (ResData.ResRecvGiftBox)a_oRecvData;
		if(res_a != null && res_a.mList != null && res_a.mList.Count > 0) {
			List<account.tbl_gift_box> giftlist = new List<account.tbl_gift_box>();

			for(int i = 0; i < res_a.mList.Count; i++) {
				account.tbl_gift_box box = (account.tbl_gift_box)res_a.mList[i];								
				giftlist.Add(box);
				DontDestroy<PopupManager>.Ins.ClosePopup();
				DontDestroy<PopupManager>.Ins.OpenGetGiftBox(giftlist);
			}
			
			DontDestroy<SendPacket>.Ins.ReqGiftBoxCount(OnResGiftBoxCount);
		}

		return true;
	}	
	
	/// <summary>
	/// The reply is unboxed as a uint. The global ResRecvGiftBox is swapped for a fresh one with an
	/// empty list, so the page callbacks append to a clean list rather than to the old gifts.
	/// </summary>
	private bool OnResGiftBoxCount(object a_oRecvData) { 		
		uint count = (uint)a_oRecvData;				
		Singleton<Global>.Ins.ResRecvGiftBox = null;
		Singleton<Global>.Ins.ResRecvGiftBox = new ResData.ResRecvGiftBox();
		Singleton<Global>.Ins.ResRecvGiftBox.mList = new System.Collections.Generic.List<object>();
		
		// With a page size of 30, a count of 45 fetches page 0 through OnResGiftBoxList30 and then
		// page 1; a count of 30 or less fetches page 0 only.
		if(count > Singleton<DesignCommonValue>.Ins.GetValue(Common.ECommonValue.GiftBox_Page_Count)) {			
			DontDestroy<SendPacket>.Ins.ReqGiftBoxList(0, OnResGiftBoxList30);
		}
		else {
			DontDestroy<SendPacket>.Ins.ReqGiftBoxList(0, OnResGiftBoxList);
		}

		return true;
	}	
	
	/// <summary>
	/// Appends page 0 and then chains a request for page 1, so at most two pages are loaded in this
	/// flow.
	/// </summary>
	private bool OnResGiftBoxList30(object a_oRecvData) { 
		System.Collections.Generic.List<account.tbl_gift_box> list = (System.Collections.Generic.List<account.tbl_gift_box>)a_oRecvData;
		for(int i = 0; i < list.Count; i++) {
			Singleton<Global>.Ins.ResRecvGiftBox.mList.Add(list[i]);
		}
		
		DontDestroy<SendPacket>.Ins.ReqGiftBoxList(1, OnResGiftBoxList);
		return true;
	}
	
	/// <summary>
	/// The final page callback in both chains: it appends its page and then calls Refresh so the
	/// panel shows the rebuilt list.
	/// </summary>
	private bool OnResGiftBoxList(object a_oRecvData) { 
		System.Collections.Generic.List<account.tbl_gift_box> list = (System.Collections.Generic.List<account.tbl_gift_box>)a_oRecvData;		
		for(int i = 0; i < list.Count; i++) {
			Singleton<Global>.Ins.ResRecvGiftBox.mList.Add(list[i]);
		}
		
		Refresh();
		return true;
	}
	#endregion
}
