/*
 * Builds the deck selection list from the loaded battle-deck table. The hidden "Item" child serves
 * as a template and is cloned once per deck, with its name label and leader card icon filled in.
 * One more clone is then added for a random deck. The grid is told to reposition and the scroll
 * view is reset only after all clones exist, so the list lays out from its start.
 */
using UnityEngine;
using System.Collections.Generic;
using design;

/// <summary>
/// デッキ選択画面
/// </summary>
public class DeckSelectList : MonoBehaviour
{
	GameObject m_panelScrollView;
	GameObject m_itemObject;
	GameObject uiGrid;
	
	List<GameObject> m_listDeckItem = new List<GameObject>();
	
	void Awake()
	{
		m_panelScrollView = Util.FindChildObject(gameObject, "Panel_ScrollView");
		m_itemObject = Util.FindChildObject(gameObject, "Item");
		uiGrid = Util.FindChildObject(gameObject, "UIGrid");
		// Hiding the template keeps it out of the grid, and each clone is activated on its own
		// once it is filled in.
		m_itemObject.SetActive(false);
	}
	
	void Start()
	{
	}
	
	void SetData()
	{
		int i = 0;
		m_listDeckItem.Clear();
		
		foreach(KeyValuePair<uint, tbl_tcg_battle_deck> pair in DesignTable.Instance.LoadedObjects.tcg_battle_deck.byKey)
		{
			tbl_tcg_battle_deck _battleDeck = pair.Value;
			
			GameObject _instance = Instantiate(m_itemObject) as GameObject;
			// Clone names carry the deck id after a comma, so deck 3 gives "Item,3"; the random
			// deck entry below uses 0.
			_instance.name = m_itemObject.name + "," + _battleDeck.id;
			_instance.transform.parent = m_itemObject.transform.parent;
			
			Util.InitTransform(_instance.transform);
			
			UILabel _itemLabel = Util.FindChildObject(_instance, "Label_Subject").GetComponent<UILabel>();
			_itemLabel.text = DesignText.Instance.GetText(_battleDeck.name);
			
			tbl_card _leaderCard = GetLeaderCard(_battleDeck);	// リーダーカード情報取得
			Card _card = new Card();
			_card.SetTableData(_leaderCard.id);
			TCGManager.Instance.CreateCardInfo(Util.FindChildObject(_instance, "LeaderCardIcon").transform, null, _card, new Vector3(192, 10, -1), new Vector3(770, 770, 770));
			
			_instance.SetActive(true);
			
			m_listDeckItem.Add(_instance);
			
			i++;
		}
		
		// ランダムデッキ作成
		GameObject _instanceRandom = Instantiate(m_itemObject) as GameObject;
		_instanceRandom.name = m_itemObject.name + ",0";
		_instanceRandom.transform.parent = m_itemObject.transform.parent;
		
		Util.InitTransform(_instanceRandom.transform);
		
		UILabel _itemLabelRandom = Util.FindChildObject(_instanceRandom, "Label_Subject").GetComponent<UILabel>();
		_itemLabelRandom.text = "Random Deck";
		
		_instanceRandom.SetActive(true);
		
		m_listDeckItem.Add(_instanceRandom);
		
		uiGrid.GetComponent<UIGrid>().repositionNow = true;
		m_panelScrollView.GetComponent<UIScrollView>().ResetPosition();
	}
	
	/// <summary>
	/// Walks the deck's card ids in order and returns the first card whose card type has is_leader
	/// set, or null when none does.
	/// </summary>
	tbl_card GetLeaderCard(tbl_tcg_battle_deck _battleDeck)
	{
		foreach(uint id in _battleDeck.card_id)
		{
			tbl_card _card = DesignTable.Instance.LoadedObjects.card.ids[id];;
			tbl_card_type _cardType = DesignTable.Instance.LoadedObjects.card_type.ids[_card.card_type_id];
			
			if( Util.ByteToBool(_cardType.is_leader) )
			{
				return _card;
			}
		}
		
		return null;
	}
}
