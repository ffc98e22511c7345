using System.Collections.Generic;

/// <summary>
/// The player's cards as ResCardList brought them, found by inventory id or by design card id,
/// with the deck screen's filters and sorts.
/// </summary>
public class CardInventoryManager : Singleton<CardInventoryManager>
{
	/// <summary>
	/// Same order as the type buttons of DeckFillter.
	/// </summary>
	public enum EFilterType
	{
		None,
		Leader,
		Type_001,
		Type_003,
		Type_004,
		Type_002,
		Type_005,
	}

	/// <summary>
	/// Same order as the grade buttons of DeckFillter; the value is the design grade.
	/// </summary>
	public enum EFilterGrade
	{
		None,
		D,
		C,
		B,
		A,
		S,
		SS,
		SSS,
	}

	public enum ESortState
	{
		None,
		Cost,
		Value,
		HP,
		Type,
	}

	/// <summary>
	/// Design card type id of each EFilterType after Leader.
	/// </summary>
	private static readonly uint[] s_filterTypeIds = { 0, 0, 1, 3, 4, 2, 5 };

	/// <summary>
	/// Cards by inventory id.
	/// </summary>
	public Dictionary<long, Card> m_hsInventoryList = new Dictionary<long, Card>();

	/// <summary>
	/// Cards by design card id.
	/// </summary>
	public Dictionary<uint, Card> m_cardList = new Dictionary<uint, Card>();

	public Dictionary<long, Card> m_cardInventory
	{
		get { return m_hsInventoryList; }
	}

	public Dictionary<uint, Card> _mapCardInventory
	{
		get { return m_cardList; }
	}

	/// <summary>
	/// Replaces the whole inventory with the server's list.
	/// </summary>
	public void LoadSeverData(List<account.tbl_card> cards)
	{
		m_hsInventoryList.Clear();
		m_cardList.Clear();
		if (cards == null)
		{
			return;
		}
		for (int i = 0; i < cards.Count; i++)
		{
			Card card = new Card();
			card.SetTableData(cards[i]);
			m_hsInventoryList[(long)cards[i].id] = card;
			m_cardList[cards[i].card_id] = card;
		}
	}

	/// <summary>
	/// Null when no card has that inventory id.
	/// </summary>
	public Card GetCard(long inventoryId)
	{
		Card card;
		m_hsInventoryList.TryGetValue(inventoryId, out card);
		return card;
	}

	public bool IsHaveCard(uint cardId)
	{
		return m_cardList.ContainsKey(cardId);
	}

	/// <summary>
	/// Cards of the given type (Leader: leader cards) and design grade; None lets every card
	/// through.
	/// </summary>
	public List<Card> GetListFilter(EFilterType type, EFilterGrade grade)
	{
		List<Card> list = new List<Card>();
		foreach (Card card in m_hsInventoryList.Values)
		{
			if (type == EFilterType.Leader && !card.IsLeader())
			{
				continue;
			}
			if (type > EFilterType.Leader && card.GetCardData().card_type_id != s_filterTypeIds[(int)type])
			{
				continue;
			}
			if (grade != EFilterGrade.None && card.GetGrade() != (byte)grade)
			{
				continue;
			}
			list.Add(card);
		}
		return list;
	}

	/// <summary>
	/// Highest grade first; equal grades by design card id.
	/// </summary>
	public void SortDescendingGrade(List<Card> list)
	{
		list.Sort((a, b) =>
		{
			int order = b.GetGrade().CompareTo(a.GetGrade());
			return order != 0 ? order : a.GetCardId().CompareTo(b.GetCardId());
		});
	}

	/// <summary>
	/// Sorts by cost, value, HP or card type, largest first when descending; equal keys keep grade
	/// order.
	/// </summary>
	public void SortFilter(List<Card> list, ESortState state, bool descending)
	{
		SortDescendingGrade(list);
		List<Card> byGrade = new List<Card>(list);
		list.Sort((a, b) =>
		{
			int order = SortKey(a, state).CompareTo(SortKey(b, state));
			if (descending)
			{
				order = -order;
			}
			return order != 0 ? order : byGrade.IndexOf(a).CompareTo(byGrade.IndexOf(b));
		});
	}

	private static long SortKey(Card card, ESortState state)
	{
		switch (state)
		{
		case ESortState.Cost:
			return card.GetCost();
		case ESortState.Value:
			return card.GetValue();
		case ESortState.HP:
			return card.GetHP();
		case ESortState.Type:
			return card.GetCardData().card_type_id;
		}
		return 0;
	}
}
