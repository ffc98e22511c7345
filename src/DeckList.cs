/*
 * Fills a UIDraggablePanel2 with card icons for the card list held by CardDeckSettingManager.
 * InitDraggablePanel sizes the panel to the list's count and registers SetDelegate, which the
 * panel calls to set up the item at a given index.
 */
using UnityEngine;
using System;

public class DeckList : MonoBehaviour
{
	public UIDraggablePanel2 mDraggablePanel;
	public int nowCardNum = 0;

	void Start()
	{
	}


	//
	//カードデッキ用
	public void InitDraggablePanel()
	{
		// The count is read once here. If the manager's list changes later, InitDraggablePanel
		// must be called again, or indexes passed to SetDelegate may no longer match.
		nowCardNum  = Singleton<CardDeckSettingManager>.Instance.GetCardList().Count;
		
		mDraggablePanel.Init( nowCardNum, 0, new UIDraggablePanel2.ChangeIndexDelegate(SetDelegate) );
		mDraggablePanel.SetDragAmount( -1.0f, 0.0f, false );
	}

	
	//
	//ドラッガブルパネルの各座標に合わせてイベントとアイテムをセット
	private void SetDelegate( UIListItem aListItem, int aIndexNum )
	{
		// With an empty list the item is left untouched. Otherwise aIndexNum must be within the
		// list.
		if( Singleton<CardDeckSettingManager>.Instance.GetCardList().Count <= 0 )
		{
			return;
		}
		
		// The scale is reset to 1 before SetCardInfo and set to 0.9 after it, so the icon always
		// ends at 0.9 scale and z -6, whatever SetCardInfo does to its transform.
		GameObject obj = Util.FindChildObject( aListItem.item, "CardIcon" );
		obj.transform.localScale = Vector3.one;
		CardIcon cardIcon = obj.GetComponent< CardIcon >();
		cardIcon.SetCardInfo( Singleton<CardDeckSettingManager>.Instance.GetCardList()[aIndexNum], true, true );
		obj.transform.localPosition = new Vector3(0.0f,0.0f,-6.0f);
		obj.transform.localScale = Vector3.one * 0.9f;
		
		cardIcon.CardBlackCover_.UpdateEnable();
		
		if( aListItem.item.activeSelf == false )
		{
			aListItem.item.SetActive( true );
		}
	}
	
	//
	//ScrollViewのスクロールの有効・無効を切り替える
	private void SetScroll( bool aFlag )
	{
		mDraggablePanel.GetComponent<UIDraggablePanel2>().enabled = aFlag;
	}

}
