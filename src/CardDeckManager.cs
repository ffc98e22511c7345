using System.Collections.Generic;

/// <summary>
/// The player's decks as ResCardDeckList brought them, the main deck and the deck being edited.
/// A deck has 12 slots holding card inventory ids: 0 to 5 the main deck, 6 to 11 the reserve;
/// 0 marks an empty slot.
/// </summary>
public class CardDeckManager : Singleton<CardDeckManager>
{
	/// <summary>
	/// The design card types' card_position.
	/// </summary>
	public enum eType
	{
		eDefense = 1,
		eAttack,
		eHeal,
	}

	/// <summary>
	/// Where a card stands for the deck being edited: nowhere yet, in its main deck, in its
	/// reserve, or already in another saved deck.
	/// </summary>
	public enum eIsStartCard
	{
		eNone,
		eStartDeck,
		eSubDeck,
		eAlready_In_SubDeck,
	}

	public const int START_COUNT = 6;

	public const int SUB_COUNT = 6;

	/// <summary>
	/// Main deck cards of one position, as many as a line of the battle table holds.
	/// </summary>
	public const int LINE_COUNT = 4;

	/// <summary>
	/// The deck being edited: a copy of a saved deck with its cards, changed slot by slot until it
	/// is saved. DeckData is null while no deck is edited; data, CardDeckData and m_cmDeckInfo
	/// are then null too.
	/// </summary>
	public class EditDeck
	{
		public account.tbl_card_deck DeckData;

		public List<Card> m_arrCard = new List<Card>();

		/// <summary>
		/// Number of the saved deck this copy was taken from.
		/// </summary>
		public byte m_last_used_deck_id;

		public account.tbl_card_deck deckData
		{
			get { return DeckData; }
		}

		public EditDeck data
		{
			get { return DeckData != null ? this : null; }
		}

		public EditDeck CardDeckData
		{
			get { return data; }
		}

		public EditDeck m_cmDeckInfo
		{
			get { return data; }
		}

		public byte index
		{
			get { return DeckData.deck_number; }
		}

		public byte _DeckIndex
		{
			get { return DeckData.deck_number; }
		}

		public byte deck_no
		{
			get { return DeckData.deck_number; }
		}

		public List<uint> card_deck_buff_ids
		{
			get { return DeckData.buffs; }
		}

		/// <summary>
		/// Takes a copy of the saved deck at that place of the deck list (0-based).
		/// </summary>
		public void SetDeckClone(int listIndex)
		{
			Load(CardDeckManager.Instance.m_card_deck_list[listIndex]);
		}

		public void Load(account.tbl_card_deck saved)
		{
			DeckData = saved.Clone();
			m_last_used_deck_id = saved.deck_number;
			while (DeckData.card_inventory_ids.Count < START_COUNT + SUB_COUNT)
			{
				DeckData.card_inventory_ids.Add(0);
			}
			m_arrCard.Clear();
			for (int i = 0; i < DeckData.card_inventory_ids.Count; i++)
			{
				long id = DeckData.card_inventory_ids[i];
				m_arrCard.Add(id != 0 ? CardInventoryManager.Instance.GetCard(id) : null);
			}
		}

		public void Clear()
		{
			DeckData = null;
			m_arrCard.Clear();
		}

		/// <summary>
		/// Takes the server's copy of the saved deck: it replaces the saved one, and the cards
		/// record which deck they are in. The edited copy starts again from it.
		/// </summary>
		public void ApplyDeckList(account.tbl_card_deck saved)
		{
			CardDeckManager.Instance.SetSavedDeck(saved);
			foreach (KeyValuePair<long, Card> pair in CardInventoryManager.Instance.m_hsInventoryList)
			{
				if (saved.card_inventory_ids.Contains(pair.Key))
				{
					pair.Value.CardData.card_deck_id = saved.deck_number;
				}
				else if (pair.Value.CardData.card_deck_id == saved.deck_number)
				{
					pair.Value.CardData.card_deck_id = 0;
				}
			}
			Load(saved);
		}

		/// <summary>
		/// A deck can be saved once its main deck holds a leader card.
		/// </summary>
		public bool IsCanMakeDeck()
		{
			return HasLeaderCard();
		}

		public Card GetCard(int slot)
		{
			return m_arrCard[slot];
		}

		public bool HasCard(long inventoryId)
		{
			return Slot(inventoryId) >= 0;
		}

		public int GetCardIsStart(Card card)
		{
			int slot = Slot(card.CardData.id);
			if (slot >= 0)
			{
				return (int)(slot < START_COUNT ? eIsStartCard.eStartDeck : eIsStartCard.eSubDeck);
			}
			if (card.CardData.card_deck_id != 0 && card.CardData.card_deck_id != m_last_used_deck_id)
			{
				return (int)eIsStartCard.eAlready_In_SubDeck;
			}
			return (int)eIsStartCard.eNone;
		}

		public int GetStartCount()
		{
			return CountCards(0, START_COUNT, 0);
		}

		/// <summary>
		/// Main deck cards of that position; for the reserve (inDeck false) all its cards.
		/// </summary>
		public int GetPositionCount(int position, bool inDeck)
		{
			return inDeck ? CountCards(0, START_COUNT, position) : CountCards(START_COUNT, SUB_COUNT, 0);
		}

		public bool IsStartFull(Card card)
		{
			return GetPositionCount(card.GetTypeData().card_position, true) >= LINE_COUNT;
		}

		public bool IsSubFull()
		{
			return GetPositionCount(0, false) >= SUB_COUNT;
		}

		public bool HasLeaderCard()
		{
			for (int i = 0; i < START_COUNT && i < m_arrCard.Count; i++)
			{
				if (m_arrCard[i] != null && m_arrCard[i].IsLeader())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Cost of the main deck's cards.
		/// </summary>
		public int GetCurrentDeckCost()
		{
			int cost = 0;
			for (int i = 0; i < START_COUNT && i < m_arrCard.Count; i++)
			{
				if (m_arrCard[i] != null)
				{
					cost += m_arrCard[i].GetCost();
				}
			}
			return cost;
		}

		public bool AddStartCard(Card card)
		{
			if (GetStartCount() >= START_COUNT || IsStartFull(card))
			{
				return false;
			}
			return Put(card, 0);
		}

		public bool AddSubCard(Card card)
		{
			if (IsSubFull())
			{
				return false;
			}
			return Put(card, START_COUNT);
		}

		public bool RemoveCard(long inventoryId)
		{
			int slot = Slot(inventoryId);
			if (slot < 0)
			{
				return false;
			}
			m_arrCard[slot] = null;
			DeckData.card_inventory_ids[slot] = 0;
			return true;
		}

		private bool Put(Card card, int from)
		{
			if (DeckData == null || HasCard(card.CardData.id))
			{
				return false;
			}
			for (int i = from; i < from + START_COUNT; i++)
			{
				if (m_arrCard[i] == null)
				{
					m_arrCard[i] = card;
					DeckData.card_inventory_ids[i] = card.CardData.id;
					return true;
				}
			}
			return false;
		}

		private int Slot(long inventoryId)
		{
			if (DeckData == null || inventoryId == 0)
			{
				return -1;
			}
			return DeckData.card_inventory_ids.IndexOf(inventoryId);
		}

		private int CountCards(int from, int count, int position)
		{
			int n = 0;
			for (int i = from; i < from + count && i < m_arrCard.Count; i++)
			{
				if (m_arrCard[i] != null && (position == 0 || m_arrCard[i].GetTypeData().card_position == position))
				{
					n++;
				}
			}
			return n;
		}
	}

	/// <summary>
	/// The saved decks, by deck number.
	/// </summary>
	public List<account.tbl_card_deck> m_card_deck_list = new List<account.tbl_card_deck>();

	private EditDeck m_editDeck = new EditDeck();

	public CardDeckManager con
	{
		get { return this; }
	}

	public EditDeck m_cmStartCard
	{
		get { return m_editDeck; }
	}

	public EditDeck SelectedCardDeck
	{
		get { return m_editDeck; }
	}

	public EditDeck CurrDeck
	{
		get { return m_editDeck; }
	}

	public EditDeck _EditCardDeck
	{
		get { return m_editDeck; }
	}

	public EditDeck cloneDeck
	{
		get { return m_editDeck; }
	}

	public EditDeck currentCardDeck
	{
		get { return m_editDeck; }
	}

	/// <summary>
	/// Null while no deck is edited.
	/// </summary>
	public EditDeck mCurrentDeck
	{
		get { return m_editDeck.data; }
	}

	public void LoadSeverData(List<account.tbl_card_deck> decks)
	{
		m_card_deck_list = decks != null ? new List<account.tbl_card_deck>(decks) : new List<account.tbl_card_deck>();
		m_card_deck_list.Sort((a, b) => a.deck_number.CompareTo(b.deck_number));
	}

	public int Count()
	{
		return m_card_deck_list.Count;
	}

	/// <summary>
	/// The main deck's number from the account; 0 while there is none.
	/// </summary>
	public byte GetMainDeckId()
	{
		Common.AccountInfo info = Singleton<Global>.Instance.accountInfo;
		return info != null ? info.tblAccount.m_LeaderDeckID : (byte)0;
	}

	/// <summary>
	/// A saved deck can become the main deck when its main deck holds a leader card.
	/// </summary>
	public bool CanSetMainDeck(byte deckNo)
	{
		account.tbl_card_deck saved = GetSavedDeck(deckNo);
		if (saved == null)
		{
			return false;
		}
		for (int i = 0; i < START_COUNT && i < saved.card_inventory_ids.Count; i++)
		{
			Card card = CardInventoryManager.Instance.GetCard(saved.card_inventory_ids[i]);
			if (card != null && card.IsLeader())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A bought deck slot joins the saved decks.
	/// </summary>
	public void ExtendSlot(account.tbl_card_deck deck)
	{
		SetSavedDeck(deck);
	}

	/// <summary>
	/// The server's buffs of a deck replace those of the saved deck and of its edited copy.
	/// </summary>
	public void ApplyDeckBuff(account.tbl_card_deck deck)
	{
		account.tbl_card_deck saved = GetSavedDeck(deck.deck_number);
		if (saved != null)
		{
			saved.buffs = new List<uint>(deck.buffs);
		}
		if (m_editDeck.DeckData != null && m_editDeck.DeckData.deck_number == deck.deck_number)
		{
			m_editDeck.DeckData.buffs = new List<uint>(deck.buffs);
		}
	}

	private account.tbl_card_deck GetSavedDeck(byte deckNo)
	{
		return m_card_deck_list.Find(d => d.deck_number == deckNo);
	}

	private void SetSavedDeck(account.tbl_card_deck deck)
	{
		m_card_deck_list.RemoveAll(d => d.deck_number == deck.deck_number);
		m_card_deck_list.Add(deck);
		m_card_deck_list.Sort((a, b) => a.deck_number.CompareTo(b.deck_number));
	}
}
