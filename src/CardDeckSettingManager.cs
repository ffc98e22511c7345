using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The deck setting screen: finds its parts under the menu root, holds the filtered and sorted
/// card list and the screen state, and leaves the screen on escape.
/// </summary>
public class CardDeckSettingManager : Singleton<CardDeckSettingManager>
{
	/// <summary>
	/// DECK: the deck table is shown and takes input. ADD_CARD / DELECT_CARD: a card's detail is
	/// open to add it or take it out.
	/// </summary>
	public enum eDeckSettingScrollListState
	{
		DECK,
		ADD_CARD,
		DELECT_CARD,
	}

	/// <summary>
	/// The state names other scripts compare GetState with.
	/// </summary>
	public static class E_STATE
	{
		public const eDeckSettingScrollListState DEFAULT = eDeckSettingScrollListState.DECK;
	}

	public static class State
	{
		public const eDeckSettingScrollListState Default = eDeckSettingScrollListState.DECK;
	}

	/// <summary>
	/// The deck table as the touch input sees it: the equip check answers in Config's terms.
	/// </summary>
	public class DeckSetting
	{
		private DeckTable m_table;

		public DeckSetting(DeckTable table)
		{
			m_table = table;
		}

		public Config.eCardDeckEquip IsCanDeckEquip(Card card)
		{
			return (Config.eCardDeckEquip)m_table.IsCanDeckEquip(card);
		}

		public void AddCardDeck(Card card, bool bSubMoveStartDeckScene)
		{
			m_table.AddCardDeck(card, bSubMoveStartDeckScene);
		}

		public void DelCardDeck(Card card, bool bStart)
		{
			m_table.DelCardDeck(card, bStart);
		}

		public void OnClickCardDeckList(GameObject obj, Card card)
		{
			m_table.OnClickCardDeckList(obj, card);
		}

		public void OnClickListCard(GameObject obj)
		{
			m_table.OnClickListCard(obj);
		}
	}

	/// <summary>
	/// The deck table as the card covers see it: the equip check answers in the HUD's terms.
	/// </summary>
	public class Hud
	{
		private DeckTable m_table;

		public Hud(DeckTable table)
		{
			m_table = table;
		}

		public CardDeckSettingHUD.eDeckEquipResult IsCanDeckEquip(Card card)
		{
			return (CardDeckSettingHUD.eDeckEquipResult)m_table.IsCanDeckEquip(card);
		}
	}

	private eDeckSettingScrollListState m_state = eDeckSettingScrollListState.DECK;

	private List<Card> m_cardList = new List<Card>();

	public GameObject goDeckEdit;

	public GameObject goDeckSelect;

	public GameObject m_cardSelectwindow;

	public GameObject CardDetailPanel;

	public DeckTableCardDetail CardDetail;

	public DeckTable deckCardList;

	public DeckFillter fillterUI;

	public DeckSort sortUI;

	public DeckList cardListPanel;

	public DeckSetting m_deckSetting;

	public Hud hud;

	public bool bInitSort;

	/// <summary>
	/// True while the open detail adds selectCard to the deck, false while it takes it out.
	/// </summary>
	public bool isEdited;

	public Card selectCard;

	public DeckTable cardDeckController
	{
		get { return deckCardList; }
	}

	public DeckTable _cardDeckManager
	{
		get { return deckCardList; }
	}

	public DeckFillter CardScrollList
	{
		get { return fillterUI; }
	}

	public DeckSort mSettingOther
	{
		get { return sortUI; }
	}

	public DeckList mDraggablePanel
	{
		get { return cardListPanel; }
	}

	public DeckList ScrollviewPanel
	{
		get { return cardListPanel; }
	}

	/// <summary>
	/// Finds the screen's parts under the menu root and starts in the DECK state with the detail
	/// closed.
	/// </summary>
	public void SetCardDeckSettingManager()
	{
		GameObject root = DontDestroy<StateManager>.Instance.objRootMenu;
		goDeckEdit = Util.FindChildObject(root, "Panel_DeckSettingScrollList");
		goDeckSelect = Util.FindChildObject(root, "Panel_CardInventory");
		m_cardSelectwindow = Util.FindChildObject(goDeckEdit, "CardPanel");
		deckCardList = Find<DeckTable>(root);
		fillterUI = Find<DeckFillter>(root);
		sortUI = Find<DeckSort>(root);
		cardListPanel = Find<DeckList>(root);
		CardDetail = Find<DeckTableCardDetail>(root);
		CardDetailPanel = CardDetail != null ? CardDetail.gameObject : null;
		m_deckSetting = deckCardList != null ? new DeckSetting(deckCardList) : null;
		hud = deckCardList != null ? new Hud(deckCardList) : null;
		m_state = eDeckSettingScrollListState.DECK;
		if (CardDetailPanel != null)
		{
			CardDetailPanel.SetActive(false);
		}
	}

	/// <summary>
	/// The cards of the current filter, in the last sort order.
	/// </summary>
	public void InitFillterSortCardList()
	{
		SetCardList(CardInventoryManager.Instance.GetListFilter((CardInventoryManager.EFilterType)fillterUI.mCurrentType, (CardInventoryManager.EFilterGrade)fillterUI.mCurrentGrade));
		if (bInitSort)
		{
			sortUI.LastSort();
			cardListPanel.InitDraggablePanel();
		}
	}

	public List<Card> GetCardList()
	{
		return m_cardList;
	}

	public void SetCardList(List<Card> cards)
	{
		m_cardList = cards;
	}

	public eDeckSettingScrollListState GetState()
	{
		return m_state;
	}

	public void SetState(eDeckSettingScrollListState state)
	{
		m_state = state;
	}

	/// <summary>
	/// The card shown in the open detail, and whether the detail adds it (true) or takes it out.
	/// </summary>
	public void SetCurrentCardInfo(GameObject obj, Card card, bool bAdd)
	{
		selectCard = card;
		isEdited = bAdd;
	}

	/// <summary>
	/// With a card's detail open it closes the detail and the table returns to its base; on the
	/// table it leaves editing for the deck selection, the edited copy dropped.
	/// </summary>
	public void OnClickEscape(bool isFade = true)
	{
		if (m_state != eDeckSettingScrollListState.DECK)
		{
			m_state = eDeckSettingScrollListState.DECK;
			CardDetailPanel.SetActive(false);
			deckCardList.DeckTableEscape();
			return;
		}
		if (isFade)
		{
			DontDestroy<PopupManager>.Instance.OpenFadeIn();
		}
		deckCardList.CancelCurrentDeck();
		CardDeckManager.Instance.cloneDeck.Clear();
		goDeckEdit.SetActive(false);
		goDeckSelect.SetActive(true);
		DontDestroy<StateManager>.Instance.TopUIGoodsInfoSwitch(true);
	}

	private static T Find<T>(GameObject root) where T : Component
	{
		T[] found = root.GetComponentsInChildren<T>(true);
		return found.Length > 0 ? found[0] : null;
	}
}
