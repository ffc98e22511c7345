/*
 * Lists the sub-deck cards of whichever side's turn it is, cloning a hidden "Item" template once
 * per card, and lets the player move one card into play. Each clone is named with its card id.
 * Tutorial checks use that name to match a clicked item to the card the current tutorial state
 * expects. Selecting an item or closing the panel releases the touch lock set by the opener, hides
 * the panel and destroys the clones; SetData empties the list again before the next fill.
 */
using UnityEngine;
using System.Collections.Generic;
using design;

/// <summary>
/// デッキ選択画面
/// </summary>
public class SubDeckSelectList : MonoBehaviour
{
	GameObject m_panelScrollView;
	GameObject m_itemObject;
	GameObject uiGrid;
	
	List<GameObject> m_listSubDeckSelectItem = new List<GameObject>();
	
	void Awake()
	{
		m_panelScrollView = Util.FindChildObject(gameObject, "Panel_ScrollView");
		m_itemObject = Util.FindChildObject(gameObject, "Item");
		uiGrid = Util.FindChildObject(gameObject, "UIGrid");
		m_itemObject.SetActive(false);
	}
	
	void Start()
	{
	}
	
	void Update()
	{
		// 戻る
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			Close();
		}
	}
	
	// サブ手札選択ボタン
	public void OnClick_Item(GameObject obj)
	{
		// During the tutorial, an item is accepted only when the current state has targetCharaType
		// 0 and its cardID matches the item's name. SetData uses the same test to show the touch
		// marker.
		if( !Option.Instance.m_isPlayedTutorialTCG )
		{
			// チュートリアル中の場合、選択していいカードはチュートリアルのカードだけ
			if( TutorialManager.Instance.GetData(TutorialManager.Instance.currentState).targetCharaType != 0 || TutorialManager.Instance.GetData(TutorialManager.Instance.currentState).cardID.ToString().Equals(obj.name) == false )
				return;
		}
		
		Card _card = obj.GetComponent<TCGSubListItem>().card;
		
		// The card is added only when there is an empty position, sub-deck uses remain and it is
		// the player's turn. If uses remain but it is not the player's turn, nothing is added, yet
		// the panel still closes below.
		if( TCGDeckManager.Instance.IsAddCardEmptyPosition(_card) )
		{
			int _subDeckCount = TCGDeckManager.Instance.player.subDeckCount;
			if( _subDeckCount > 0 )
			{
				// 追加できる
				if( TCGManager.Instance.onMyTurn == TCGManager.ePlayState.PLAYER_TURN )
				{
					BattleCard _addCard = TCGDeckManager.Instance.player.AddMainDeck(_card, true);
					TCGDeckManager.Instance.player.RemoveSubDeck(_card);
					_addCard.bAppearedCard = true;
					
					GameObject _cardBlock = TCGTableManager.Instance.AddCardBlock(_addCard);
					// Each successful move decrements subDeckCount, so once it reaches 0 any later
					// pick shows warning 124 instead.
					TCGDeckManager.Instance.player.subDeckCount--;
					TCGManager.Instance.SetAddSubCardPerpomance(true, _cardBlock, _addCard);
				}
			}
			else
			{
				// チェンジ出来ない場合は警告
				TCGManager.Instance.OpenWarning(DesignText.Instance.GetText(124));
			}
		}
		else
		{
			// サブデッキから手札にカードを入れる時、カードがあるなエラー
			TCGManager.Instance.OpenWarning(DesignText.Instance.GetText(126));
		}
		
		// This runs on every path, both warnings included, so the panel never stays open after a
		// pick.
		TCGManager.Instance.SetTouchLock(false);
		gameObject.SetActive(false);
		
		DestroyObject();
	}
	
	// 閉じる
	public void Close()
	{
		// チュートリアル
		if( !Option.Instance.m_isPlayedTutorialTCG )
		{
			// サブデッキの説明中は閉じられない
			if( TutorialManager.Instance.currentState == 8 ||
				TutorialManager.Instance.currentState == 22 )
				return;
		}
		
		TCGManager.Instance.SetTouchLock(false);
		
		gameObject.SetActive(false);
		DestroyObject();
	}
	
	public void SetData()
	{
		m_listSubDeckSelectItem.Clear();
		
		List<Card> _cardList = null;
		
		if( TCGManager.Instance.onMyTurn == TCGManager.ePlayState.PLAYER_TURN )
		{
			_cardList = TCGDeckManager.Instance.player.subList;
		}
		else if( TCGManager.Instance.onMyTurn == TCGManager.ePlayState.ENEMY_TURN )
		{
			_cardList = TCGDeckManager.Instance.enemy.subList;
		}
		
		foreach(Card card in _cardList)
		{
			GameObject _instance = Instantiate(m_itemObject) as GameObject;
			_instance.name = card.GetCardData().id.ToString();
			_instance.transform.parent = m_itemObject.transform.parent;
			
			Util.InitTransform(_instance.transform);
			
			UILabel _itemLabel = Util.FindChildObject(_instance, "Label_Subject").GetComponent<UILabel>();
			// The label is text 168 formatted with the card name, its cost and its type name, in
			// that order.
			_itemLabel.text = Util.StringFormat(DesignText.Instance.GetText(168),
			                                    new object[]{
				DesignText.Instance.GetText(card.GetCardData().name),
				card.status.cost,
				DesignText.Instance.GetText(card.GetTypeData().name)
			});
			
			_instance.GetComponent<TCGSubListItem>().card = card;
			
			TCGManager.Instance.CreateCardInfo(Util.FindChildObject(_instance, "LeaderCardIcon").transform, null, card, new Vector3(193, 10, -1), new Vector3(770, 770, 770));
			
			_instance.SetActive(true);
			
			if( !Option.Instance.m_isPlayedTutorialTCG )
			{
				GameObject _objSelectableMsg = Util.FindChildObject(_instance, "Tutorial");
				GameObject _objSelectable = Util.FindChildObject(_instance, "TouchSprite");
				
				if( TutorialManager.Instance.GetData(TutorialManager.Instance.currentState).targetCharaType == 0 && TutorialManager.Instance.GetData(TutorialManager.Instance.currentState).cardID.ToString().Equals(_instance.name) )
				{
					_objSelectableMsg.SetActive(false);
					_objSelectable.SetActive(true);
				}
				else
				{
					_objSelectableMsg.SetActive(true);
					_objSelectable.SetActive(false);
				}
			}
			
			m_listSubDeckSelectItem.Add(_instance);
		}
		
		uiGrid.GetComponent<UIGrid>().repositionNow = true;
		m_panelScrollView.GetComponent<UIScrollView>().ResetPosition();
	}
	
	
	/// <summary>
	/// Destroys the clones but leaves the list and the inactive template alone; the list is emptied
	/// at the start of SetData.
	/// </summary>
	void DestroyObject()
	{
		foreach(GameObject obj in m_listSubDeckSelectItem)
		{
			Destroy(obj);
		}
	}
}
