/*
 * Keeps one player deck and one enemy deck for the card battle and fills them from a saved deck
 * list, from server battle info, or by random draws from the design card table. Every builder
 * clears the deck first, then applies buff totals where it has them, then adds cards, with slots 0
 * to 5 going to the main deck and slots 6 to 11 going to the sub deck. During play, Die moves
 * cards from the main deck to the tomb. Other queries pick sub deck cards for a board line, or
 * read line counts from the table manager for whichever side's turn it is.
 */
using System;
using System.Collections.Generic;
using Client;
using Client.Enum;
using Common;
using UnityEngine;

public class TCGDeckManager : SingletonMonoBehaviour<TCGDeckManager>
{
	/// <summary>
	/// The values 1 to 3 are compared directly with a card type's card_position throughout this
	/// class; MAX also equals 3, the same as LEAD.
	/// </summary>
	public enum eLineType
	{
		DEF = 1,
		ATT,
		LEAD,
		MAX = 3
	}

	/// <summary>
	/// In every method below, PLAYER selects m_myDeck and any other value, including MAX, selects
	/// m_enemyDeck.
	/// </summary>
	public enum eTeamType
	{
		PLAYER,
		ENEMY,
		MAX
	}

	public enum eDECK_LEVEL
	{
		EASY,
		NORMAL,
		HARD
	}

	public enum eDECK_TYPE
	{
		NORMAL,
		ATTACK,
		DEFENCE,
		HEAL,
		FOOL
	}

	/// <summary>
	/// One side's battle cards: a main deck of BattleCards and sub and tomb decks of plain Cards,
	/// plus friend point counters and six buff totals.
	/// </summary>
	public class Deck
	{
		/// <summary>
		/// Backs LimitFriendPoint and all of the cost aliases. Clear sets it to 5, and CalcDeckBuff
		/// sets it to 5 plus the buff total at index 4.
		/// </summary>
		public CInt m_baseFriend;

		public string m_keco;

		public TCGDeckManager.eDECK_TYPE m_deckType;

		/// <summary>
		/// Six totals indexed by casting an eBuffStat to int. CalcDeckBuff fills them and Clear
		/// zeroes them.
		/// </summary>
		public uint[] m_buffStats = new uint[6];

		public TCGDeckManager.eDECK_LEVEL m_level = TCGDeckManager.eDECK_LEVEL.NORMAL;

		/// <summary>
		/// Shared by UsedFriendPoint, m_DrawCard and subDeckCount, so writing any of the three
		/// changes all of them. Clear resets it to 1.
		/// </summary>
		private int m_usedFriendPoint;

		private int m_AIaddFriendPoint;

		private List<BattleCard> m_mainDeck = new List<BattleCard>();

		private List<Card> m_subDeck = new List<Card>();

		private List<Card> m_tombDeck = new List<Card>();

		public int m_iDrawCount;

		public int m_DrawCard { get { return this.m_usedFriendPoint; } set { this.m_usedFriendPoint = value; } }

		public string player_name;

		/// <summary>
		/// Each of these aliases returns the same m_mainDeck list instance, so adding or removing
		/// through any one of them is seen through all the others.
		/// </summary>
		public List<BattleCard> battleCardList { get { return this.m_mainDeck; } }
		public List<BattleCard> m_BattleCardList { get { return this.m_mainDeck; } }
		public List<BattleCard> list_battlecard { get { return this.m_mainDeck; } }
		public List<BattleCard> m_List { get { return this.m_mainDeck; } }
		public List<BattleCard> m_cardList { get { return this.m_mainDeck; } }
		public List<Card> subList { get { return this.m_subDeck; } }
		public uint[] m_AddCardStats { get { return this.m_buffStats; } }
		/// <summary>
		/// Converts the uint time buff total to float. It stays 0 until CalcDeckBuff has run.
		/// </summary>
		public float MyTimer { get { return this.m_buffStats[(int)eBuffStat.Time]; } }
		/// <summary>
		/// MyCost, currentCost, bIgnis and mCurrCost all read m_baseFriend through
		/// LimitFriendPoint.
		/// </summary>
		public int MyCost { get { return this.LimitFriendPoint; } set { this.LimitFriendPoint = value; } }
		public int currentCost { get { return this.MyCost; } }
		public int bIgnis { get { return this.MyCost; } }
		public int mCurrCost { get { return this.MyCost; } }
		public int subDeckCount { get { return this.m_usedFriendPoint; } set { this.m_usedFriendPoint = value; } }
		public int iAddSubCount { get { return this.m_AIaddFriendPoint; } set { this.m_AIaddFriendPoint = value; } }

		public List<BattleCard> MainDeck
		{
			get
			{
				return this.m_mainDeck;
			}
		}

		public List<Card> SubDeck
		{
			get
			{
				return this.m_subDeck;
			}
		}

		public List<Card> TombDeck
		{
			get
			{
				return this.m_tombDeck;
			}
		}

		public int UsedFriendPoint
		{
			get
			{
				return this.m_usedFriendPoint;
			}
			set
			{
				this.m_usedFriendPoint = value;
			}
		}

		public int LimitFriendPoint
		{
			get
			{
				return this.m_baseFriend.value;
			}
			set
			{
				this.m_baseFriend.value = value;
			}
		}

		public int AIaddFriendPoint
		{
			get
			{
				return this.m_AIaddFriendPoint;
			}
			set
			{
				this.m_AIaddFriendPoint = value;
			}
		}

		/// <summary>
		/// Wraps the Card in a new BattleCard and returns it. When the main deck already holds 12
		/// cards, nothing is added and null is returned.
		/// </summary>
		public BattleCard AddMainDeck(Card card, bool isUserCard)
		{
			if (this.m_mainDeck.Count < 12)
			{
				BattleCard battleCard = new BattleCard();
				battleCard.SetCard(card, isUserCard);
				this.m_mainDeck.Add(battleCard);
				return battleCard;
			}
			return null;
		}

		public void RemoveMainDeck(BattleCard card)
		{
			this.m_mainDeck.Remove(card);
		}

		/// <summary>
		/// Refuses with false once the sub deck holds 6 cards, which is how builders silently drop
		/// any card past the sixth sub card.
		/// </summary>
		public bool AddSubDeck(Card card)
		{
			if (this.SubDeck.Count < 6)
			{
				this.SubDeck.Add(card);
				return true;
			}
			return false;
		}

		public void RemoveSubDeck(Card card)
		{
			this.SubDeck.Remove(card);
		}

		/// <summary>
		/// The tomb is capped at 12; a refused card is not stored anywhere.
		/// </summary>
		public bool AddTombDeck(Card card)
		{
			if (this.m_tombDeck.Count < 12)
			{
				this.m_tombDeck.Add(card);
				return true;
			}
			return false;
		}

		public void RemoveTombDeck(Card card)
		{
			this.m_tombDeck.Remove(card);
		}

		/// <summary>
		/// Resets the three lists, the buff totals and the point counters to their starting values
		/// (used 1, base 5, AI add 1). m_keco, m_level, m_deckType, m_iDrawCount and player_name
		/// keep their previous values.
		/// </summary>
		public void Clear()
		{
			this.m_mainDeck.Clear();
			this.m_subDeck.Clear();
			this.m_tombDeck.Clear();
			this.m_usedFriendPoint = 1;
			for (int i = 0; i < this.m_buffStats.Length; i++)
			{
				this.m_buffStats[i] = 0u;
			}
			this.m_baseFriend.value = 5;
			this.m_AIaddFriendPoint = 1;
		}

		public int GetLineCardCount(BattleCard battleCard)
		{
			return this.GetLineCardCount((int)battleCard.GetTypeData().card_position);
		}

		/// <summary>
		/// Counts main deck cards whose type position equals positionType. For example, three cards
		/// with card_position 2 give 3 for eLineType.ATT.
		/// </summary>
		public int GetLineCardCount(int positionType)
		{
			int count = 0;
			for (int i = 0; i < this.m_mainDeck.Count; i++)
			{
				if (this.m_mainDeck[i].GetTypeData().card_position == positionType)
				{
					count++;
				}
			}
			return count;
		}
	}

	/// <summary>
	/// Both decks are created once with the manager and reused for every battle, so each builder
	/// must Clear them before filling them.
	/// </summary>
	private TCGDeckManager.Deck m_myDeck = new TCGDeckManager.Deck();

	private TCGDeckManager.Deck m_enemyDeck = new TCGDeckManager.Deck();

	public TCGDeckManager.Deck MyDeck
	{
		get
		{
			return this.m_myDeck;
		}
	}

	public TCGDeckManager.Deck EnemyDeck
	{
		get
		{
			return this.m_enemyDeck;
		}
	}

	public TCGDeckManager.Deck m_pDECK { get { return this.m_myDeck; } }
	public TCGDeckManager.Deck m_PlayerCardDeck { get { return this.m_myDeck; } }
	public TCGDeckManager.Deck m_PlayerDeck { get { return this.m_myDeck; } }
	public TCGDeckManager.Deck playerDeck { get { return this.m_myDeck; } }
	public TCGDeckManager.Deck deckPlayer { get { return this.m_myDeck; } }
	public TCGDeckManager.Deck player { get { return this.m_myDeck; } }
	public TCGDeckManager.Deck mPlayerState { get { return this.m_myDeck; } }
	public TCGDeckManager.Deck m_pENEMY_DECK { get { return this.m_enemyDeck; } }
	public TCGDeckManager.Deck m_EnemyCardDeck { get { return this.m_enemyDeck; } }
	public TCGDeckManager.Deck m_EnemyDeck { get { return this.m_enemyDeck; } }
	public TCGDeckManager.Deck enemyDeck { get { return this.m_enemyDeck; } }
	public TCGDeckManager.Deck deckEnemy { get { return this.m_enemyDeck; } }
	public TCGDeckManager.Deck enemy { get { return this.m_enemyDeck; } }

	/// <summary>
	/// Fills each buff slot from the deck's buff ids, then derives the friend point limit. For
	/// example, a total of 3 at index 4 gives a limit of 8.
	/// </summary>
	private void CalcDeckBuff(TCGDeckManager.Deck deck, account.tbl_card_deck tblCardDeck)
	{
		for (int i = 0; i < deck.m_buffStats.Length; i++)
		{
			deck.m_buffStats[i] = this.GetTotalBuffStat((eBuffStat)i, tblCardDeck);
		}
		deck.LimitFriendPoint = (int)(5u + deck.m_buffStats[4]);
	}

	/// <summary>
	/// Scans the whole saved list without breaking, so the last entry whose type equals deckNo is
	/// used. If none matches, an error is logged and the deck is left as it was. Zero ids mark
	/// empty slots and are skipped. card_ids must hold at least 12 entries.
	/// </summary>
	public void SetDeckFromDeckList(TCGDeckManager.Deck deck, byte deckNo, bool isMyDeck)
	{
		account.tbl_card_deck tbl_card_deck = null;
		for (int i = 0; i < Singleton<CardDeckManager>.Instance.con.m_card_deck_list.Count; i++)
		{
			if (Singleton<CardDeckManager>.Instance.con.m_card_deck_list[i].type == deckNo)
			{
				tbl_card_deck = Singleton<CardDeckManager>.Instance.con.m_card_deck_list[i];
			}
		}
		if (tbl_card_deck == null)
		{
			global::Util.LogError("SetDeckFromDeckList:" + deckNo);
			return;
		}
		deck.Clear();
		this.CalcDeckBuff(deck, tbl_card_deck);
		for (int j = 0; j < 6; j++)
		{
			if (tbl_card_deck.card_ids[j] != 0L)
			{
				Card card = Singleton<CardInventoryManager>.Instance.GetCard(tbl_card_deck.card_ids[j]);
				deck.AddMainDeck(card, isMyDeck);
			}
		}
		for (int k = 6; k <= 11; k++)
		{
			if (tbl_card_deck.card_ids[k] != 0L)
			{
				Card card2 = Singleton<CardInventoryManager>.Instance.GetCard(tbl_card_deck.card_ids[k]);
				deck.AddSubDeck(card2);
			}
		}
	}

	/// <summary>
	/// Builds the deck from the player's current main deck id, marking its cards as user cards.
	/// </summary>
	public void SetMyDeck(TCGDeckManager.Deck deck)
	{
		this.SetDeckFromDeckList(deck, Singleton<CardDeckManager>.Instance.GetMainDeckId(), true);
	}

	/// <summary>
	/// A null keco defaults to the current medal id, but only for the player's deck. Buffs and the
	/// active line-up are used only once both tutorials are played. In the other two paths, cards
	/// are taken in list order with no buff calculation, so the buff totals stay 0 and the limit
	/// stays 5.
	/// </summary>
	public void SetDeck(TCGDeckManager.Deck deck, Common.CardDeckInfo info, bool isMyDeck, string keco)
	{
		deck.Clear();
		if (keco == null && isMyDeck)
		{
			deck.m_keco = Singleton<Global>.Instance.currentMedalId;
		}
		else
		{
			deck.m_keco = keco;
		}
		deck.m_level = TCGDeckManager.eDECK_LEVEL.NORMAL;
		deck.m_deckType = TCGDeckManager.eDECK_TYPE.NORMAL;
		if (Singleton<Option>.Instance.m_isPlayedTutorialTCG)
		{
			if (Singleton<Option>.Instance.m_isPlayedTutorialFreeGame)
			{
				this.CalcDeckBuff(deck, info.activeLineUp);
				// The slot index, not the count of cards added, decides main or sub, so a zero id
				// in slot 2 leaves only five main deck cards.
				for (int i = 0; i < info.activeLineUp.card_ids.Count; i++)
				{
					if (info.activeLineUp.card_ids[i] != 0L)
					{
						account.tbl_card tblCard = this.GetTblCard(info.cards, info.activeLineUp.card_ids[i]);
						if (tblCard == null)
						{
							global::Util.LogError("SetDeck Error:" + info.activeLineUp.card_ids[i]);
						}
						else
						{
							Card card = new Card();
							if (i < 6)
							{
								card.SetTableData(tblCard);
								deck.AddMainDeck(card, isMyDeck);
							}
							else
							{
								card.SetTableData(tblCard);
								deck.AddSubDeck(card);
							}
						}
					}
				}
			}
			else
			{
				for (int j = 0; j < info.cards.Count; j++)
				{
					Card card2 = new Card();
					if (j < 6)
					{
						card2.SetTableData(info.cards[j]);
						deck.AddMainDeck(card2, isMyDeck);
					}
					else
					{
						card2.SetTableData(info.cards[j]);
						deck.AddSubDeck(card2);
					}
				}
			}
		}
		else
		{
			for (int k = 0; k < info.cards.Count; k++)
			{
				Card card3 = new Card();
				if (k < 6)
				{
					card3.SetTableData(info.cards[k]);
					deck.AddMainDeck(card3, isMyDeck);
				}
				else
				{
					card3.SetTableData(info.cards[k]);
					deck.AddSubDeck(card3);
				}
			}
		}
	}

	/// <summary>
	/// Linear search returning the first card with a matching id, or null when there is none.
	/// </summary>
	private account.tbl_card GetTblCard(List<account.tbl_card> cards, long id)
	{
		for (int i = 0; i < cards.Count; i++)
		{
			if (cards[i].id == id)
			{
				return cards[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Sends the card's underlying Card to the tomb and removes the BattleCard from the main deck.
	/// The removal happens even when the tomb is full and refuses the card.
	/// </summary>
	public void Die(TCGDeckManager.Deck deck, BattleCard card)
	{
		for (int i = 0; i < deck.MainDeck.Count; i++)
		{
			if (deck.MainDeck[i].Equals(card))
			{
				deck.AddTombDeck(card.GetCard());
				deck.RemoveMainDeck(card);
			}
		}
	}

	/// <summary>
	/// Resets TurnBlock on every main deck card of both sides.
	/// </summary>
	public void TurnBlockClear()
	{
		this.TurnBlockClear(this.m_myDeck);
		this.TurnBlockClear(this.m_enemyDeck);
	}

	private void TurnBlockClear(TCGDeckManager.Deck deck)
	{
		for (int i = 0; i < deck.MainDeck.Count; i++)
		{
			deck.MainDeck[i].TurnBlock = false;
		}
	}

	/// <summary>
	/// Starts from shiftCost and adds each main deck card's cost. For example, a shift of 2 with
	/// cards costing 3 and 4 gives 9.
	/// </summary>
	public uint GetMainDeckCostSum(bool isMyDeck, uint shiftCost)
	{
		uint sum = shiftCost;
		TCGDeckManager.Deck deck;
		if (isMyDeck)
		{
			deck = this.MyDeck;
		}
		else
		{
			deck = this.m_enemyDeck;
		}
		foreach (BattleCard current in deck.MainDeck)
		{
			sum += current.GetCost();
		}
		return sum;
	}

	/// <summary>
	/// Loops until 12 cards have been placed. Until the main deck holds both a leader and an attack
	/// card, a draw is recorded and placed only if it supplies whichever of the two is still
	/// missing; other draws are discarded unrecorded. After that, every draw is recorded and placed
	/// if SetCardDeck finds room. Finally, the leader is moved to the front.
	/// </summary>
	public void SetRandomDeck(TCGDeckManager.Deck deck)
	{
		deck.Clear();
		int count = Singleton<DesignTable>.Instance.Data.postCards.idList.Count;
		int[] drawnIds = new int[count - 1];
		uint drawnCount = 0u;
		uint placedCount = 0u;
		while (placedCount < 12u)
		{
			// Draws a design card id: a number from 1 to 52, skipping ids already in the drawnIds,
			// plus 100000. For example, a roll of 7 gives id 100007.
			int cardId = Util.RandExceptIntArray(1, 52, drawnIds, (int)drawnCount) + 100000;
			// placedCount rises only when SetCardDeck succeeds, so a refused card costs a draw but
			// not a slot.
			if (this.GetHaveLeader(deck.MainDeck) && this.GetHaveAttack(deck.MainDeck))
			{
				drawnIds[(int)drawnCount] = cardId;
				drawnCount += 1u;
				if (this.SetCardDeck(deck, cardId, false))
				{
					placedCount += 1u;
				}
			}
			else
			{
				design.tbl_card tbl_card = Singleton<DesignTable>.Instance.Data.postCards.baseValue[(uint)cardId];
				design.tbl_card_type tbl_card_type = Singleton<DesignTable>.Instance.Data.cardTypes.card_types[tbl_card.card_type_id];
				if ((Util.ByteToBool(tbl_card_type.is_leader) && !this.GetHaveLeader(deck.MainDeck)) || (Util.ByteToBool(tbl_card_type.is_attack) && !this.GetHaveAttack(deck.MainDeck)))
				{
					drawnIds[(int)drawnCount] = cardId;
					drawnCount += 1u;
					if (this.SetCardDeck(deck, cardId, false))
					{
						placedCount += 1u;
					}
				}
			}
		}
		this.SortNainDeck(deck.MainDeck);
	}

	/// <summary>
	/// A leader goes to the main deck only while the deck has no leader yet. Any other card goes to
	/// the main deck while it holds fewer than 6 cards and its line has fewer than 4; otherwise it
	/// goes to the sub deck if that has room. For example, with 5 main cards of which 4 are in
	/// position 2, a position 2 card goes to the sub deck.
	/// </summary>
	private bool SetCardDeck(TCGDeckManager.Deck deck, int randId, bool isMyCard)
	{
		design.tbl_card tbl_card = Singleton<DesignTable>.Instance.Data.postCards.baseValue[(uint)randId];
		design.tbl_card_type tbl_card_type = Singleton<DesignTable>.Instance.Data.cardTypes.card_types[tbl_card.card_type_id];
		if (Util.ByteToBool(tbl_card_type.is_leader))
		{
			if (!this.GetHaveLeader(deck.MainDeck))
			{
				Card card = new Card();
				card.SetTableData((uint)randId);
				deck.AddMainDeck(card, isMyCard);
				return true;
			}
		}
		else
		{
			if (deck.MainDeck.Count < 6 && !this.GetListMainLineMax(tbl_card_type.card_position, deck.MainDeck))
			{
				Card card2 = new Card();
				card2.SetTableData((uint)randId);
				deck.AddMainDeck(card2, isMyCard);
				return true;
			}
			if (deck.SubDeck.Count < 6)
			{
				Card card3 = new Card();
				card3.SetTableData((uint)randId);
				deck.AddSubDeck(card3);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true at the first leader; an empty list gives false.
	/// </summary>
	private bool GetHaveLeader(List<BattleCard> battleCards)
	{
		foreach (BattleCard current in battleCards)
		{
			if (current.IsLeader())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true at the first card whose type has is_attack set; an empty list gives false.
	/// </summary>
	private bool GetHaveAttack(List<BattleCard> battleCards)
	{
		foreach (BattleCard current in battleCards)
		{
			if (Util.ByteToBool(current.GetTypeData().is_attack))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True once 4 or more cards share posType, which is the per-line limit SetCardDeck keeps.
	/// </summary>
	private bool GetListMainLineMax(int posType, List<BattleCard> battleCards)
	{
		int count = 0;
		foreach (BattleCard current in battleCards)
		{
			if (posType == (int)current.GetTypePosition())
			{
				count++;
			}
		}
		return count >= 4;
	}

	/// <summary>
	/// Returns the first main deck card flagged as a leader, or null.
	/// </summary>
	public BattleCard GetDectToLeaderCard(TCGDeckManager.Deck deck)
	{
		foreach (BattleCard current in deck.MainDeck)
		{
			if (Util.ByteToBool(current.GetTypeData().is_leader))
			{
				return current;
			}
		}
		return null;
	}

	/// <summary>
	/// Moves the first leader to index 0. The break right after Remove ends the foreach, since a
	/// List enumerator rejects further steps once the list has changed.
	/// </summary>
	private void SortNainDeck(List<BattleCard> mainDeck)
	{
		BattleCard item = new BattleCard();
		foreach (BattleCard current in mainDeck)
		{
			if (Util.ByteToBool(current.GetTypeData().is_leader))
			{
				item = current;
				mainDeck.Remove(current);
				break;
			}
		}
		mainDeck.Insert(0, item);
	}

	/// <summary>
	/// After the TCG tutorial, the player's keco is passed as null so SetDeck substitutes the medal
	/// id, and the enemy uses the opponent's icon id. Before it, both sides use fixed tutorial keco
	/// strings.
	/// </summary>
	public void InitCardBlock(ResData.ResStartTcgBattle resData)
	{
		if (Singleton<Option>.Instance.m_isPlayedTutorialTCG)
		{
			this.SetDeck(this.m_myDeck, resData.info, true, null);
			this.SetDeck(this.m_enemyDeck, resData.enemy_info, false, resData.opponent.user_team_edit.icon_id);
		}
		else
		{
			this.SetDeck(this.m_myDeck, resData.info, true, "TutorialPlayer");
			this.SetDeck(this.m_enemyDeck, resData.enemy_info, false, "TutorialEnemy");
		}
	}

	/// <summary>
	/// The player deck comes from the saved main deck list with its buffs. The enemy's keco is an
	/// empty string rather than null, so SetDeck does not replace it.
	/// </summary>
	public void InitCardBlock(ResData.ResEnterStage resData)
	{
		this.SetMyDeck(this.m_myDeck);
		this.SetDeck(this.m_enemyDeck, resData.enemy_info, false, string.Empty);
	}

	/// <summary>
	/// True when the chosen side has at least one sub card and fewer than 12 main deck cards.
	/// </summary>
	public bool IsAddSubDeckCard(TCGDeckManager.eTeamType teamType)
	{
		return (teamType == TCGDeckManager.eTeamType.PLAYER && this.m_myDeck.SubDeck.Count > 0 && this.m_myDeck.MainDeck.Count < 12) || (teamType != TCGDeckManager.eTeamType.PLAYER && this.m_enemyDeck.SubDeck.Count > 0 && this.m_enemyDeck.MainDeck.Count < 12);
	}

	/// <summary>
	/// Reads how many cards sit on the table line matching the card's position, for whichever
	/// side's turn it is, and allows the card when that count is under 4. A position outside 1 to 3
	/// leaves the count at 0 and returns true; any other play state returns false.
	/// </summary>
	public bool IsAddCardEmptyPosition(Card card)
	{
		int count = 0;
		int cardPosition = card.GetTypeData().card_position;
		if (SingletonMonoBehaviour<TCGManager>.Instance.PlayState == TCGManager.ePlayState.PLAYER_TURN)
		{
			if (cardPosition == 1)
			{
				count = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.MyStatus.DefenceStatus.Count;
			}
			else if (cardPosition == 2)
			{
				count = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.MyStatus.AttackStatus.Count;
			}
			else if (cardPosition == 3)
			{
				count = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.MyStatus.LeaderStatus.Count;
			}
			if (count < 4)
			{
				return true;
			}
		}
		else if (SingletonMonoBehaviour<TCGManager>.Instance.PlayState == TCGManager.ePlayState.ENEMY_TURN)
		{
			if (cardPosition == 1)
			{
				count = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.EnemyStatus.DefenceStatus.Count;
			}
			else if (cardPosition == 2)
			{
				count = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.EnemyStatus.AttackStatus.Count;
			}
			else if (cardPosition == 3)
			{
				count = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.EnemyStatus.LeaderStatus.Count;
			}
			if (count < 4)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the current card count of the chosen table line, which is the index the next card
	/// would take; for example, 2 attack cards give 2. It returns -1 only when lineType is none of
	/// DEF, ATT or LEAD.
	/// </summary>
	public int GetEmptyPosition(TCGDeckManager.eTeamType teamType, TCGDeckManager.eLineType lineType)
	{
		int result = -1;
		if (teamType == TCGDeckManager.eTeamType.PLAYER)
		{
			if (lineType == TCGDeckManager.eLineType.DEF)
			{
				result = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.MyStatus.DefenceStatus.Count;
			}
			else if (lineType == TCGDeckManager.eLineType.ATT)
			{
				result = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.MyStatus.AttackStatus.Count;
			}
			else if (lineType == TCGDeckManager.eLineType.LEAD)
			{
				result = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.MyStatus.LeaderStatus.Count;
			}
		}
		else if (lineType == TCGDeckManager.eLineType.DEF)
		{
			result = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.EnemyStatus.DefenceStatus.Count;
		}
		else if (lineType == TCGDeckManager.eLineType.ATT)
		{
			result = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.EnemyStatus.AttackStatus.Count;
		}
		else if (lineType == TCGDeckManager.eLineType.LEAD)
		{
			result = SingletonMonoBehaviour<TCGTableManager>.Instance.TableAllStatus.EnemyStatus.LeaderStatus.Count;
		}
		return result;
	}

	/// <summary>
	/// True when the chosen side's sub deck holds any card for that line.
	/// </summary>
	public bool GetSubCardToPosition(TCGDeckManager.eTeamType teamType, TCGDeckManager.eLineType lineType)
	{
		if (teamType == TCGDeckManager.eTeamType.PLAYER)
		{
			for (int i = 0; i < this.m_myDeck.SubDeck.Count; i++)
			{
				if ((int)lineType == this.m_myDeck.SubDeck[i].GetTypeData().card_position)
				{
					return true;
				}
			}
		}
		else
		{
			for (int j = 0; j < this.m_enemyDeck.SubDeck.Count; j++)
			{
				if ((int)lineType == this.m_enemyDeck.SubDeck[j].GetTypeData().card_position)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// From the sub cards on the requested line, keeps the one with the highest HP for DEF and the
	/// highest GetValue for the other lines. On a tie the earlier card wins; null is returned when
	/// there is no match.
	/// </summary>
	public Card GetPositionSubCard(TCGDeckManager.eTeamType teamType, TCGDeckManager.eLineType lineType, int lpositionNum)
	{
		Card card = null;
		TCGDeckManager.Deck deck = null;
		if (teamType == TCGDeckManager.eTeamType.PLAYER)
		{
			deck = this.m_myDeck;
		}
		else
		{
			deck = this.m_enemyDeck;
		}
		foreach (Card current in deck.SubDeck)
		{
			if ((int)lineType == current.GetTypeData().card_position)
			{
				if (card == null)
				{
					card = current;
				}
				else if (lineType == TCGDeckManager.eLineType.DEF)
				{
					if (card.GetHP() < current.GetHP())
					{
						card = current;
					}
				}
				else if (lineType == TCGDeckManager.eLineType.ATT)
				{
					if (card.GetValue() < current.GetValue())
					{
						card = current;
					}
				}
				else if (card.GetValue() < current.GetValue())
				{
					card = current;
				}
			}
		}
		return card;
	}

	/// <summary>
	/// The inverse of GetSubCardToPosition, but it takes the deck directly: true only when no sub
	/// card belongs to the line.
	/// </summary>
	public bool GetSubDeckEmptyPosition(TCGDeckManager.Deck battlecard, TCGDeckManager.eLineType lineType)
	{
		foreach (Card current in battlecard.SubDeck)
		{
			if ((int)lineType == current.GetTypeData().card_position)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Adds up one buff table field for every nonzero buff id. Attack and Heal both read value, and
	/// stats without a case give 0. For example, ids 3, 0 and 7 with hp 10 and 20 give an Hp total
	/// of 30.
	/// </summary>
	private uint GetTotalBuffStat(eBuffStat type, account.tbl_card_deck tblCardDeck)
	{
		if (tblCardDeck == null)
		{
			return 0u;
		}
		uint sum = 0u;
		List<uint> buffIDs = tblCardDeck.buffIDs;
		switch (type)
		{
		case eBuffStat.Attack:
		{
			for (int i = 0; i < buffIDs.Count; i++)
			{
				if (buffIDs[i] > 0u)
				{
					sum += Singleton<DesignTable>.Instance.Data.buffTable.buffs[buffIDs[i]].value;
				}
			}
			break;
		}
		case eBuffStat.Heal:
		{
			for (int j = 0; j < buffIDs.Count; j++)
			{
				if (buffIDs[j] > 0u)
				{
					sum += Singleton<DesignTable>.Instance.Data.buffTable.buffs[buffIDs[j]].value;
				}
			}
			break;
		}
		case eBuffStat.Hp:
		{
			for (int k = 0; k < buffIDs.Count; k++)
			{
				if (buffIDs[k] > 0u)
				{
					sum += Singleton<DesignTable>.Instance.Data.buffTable.buffs[buffIDs[k]].hp;
				}
			}
			break;
		}
		case eBuffStat.Cost:
		{
			for (int l = 0; l < buffIDs.Count; l++)
			{
				if (buffIDs[l] > 0u)
				{
					sum += Singleton<DesignTable>.Instance.Data.buffTable.buffs[buffIDs[l]].cost;
				}
			}
			break;
		}
		case eBuffStat.TcgCost:
		{
			for (int m = 0; m < buffIDs.Count; m++)
			{
				if (buffIDs[m] > 0u)
				{
					sum += Singleton<DesignTable>.Instance.Data.buffTable.buffs[buffIDs[m]].turn_cost;
				}
			}
			break;
		}
		case eBuffStat.Time:
		{
			for (int n = 0; n < buffIDs.Count; n++)
			{
				if (buffIDs[n] > 0u)
				{
					sum += Singleton<DesignTable>.Instance.Data.buffTable.buffs[buffIDs[n]].limit_time;
				}
			}
			break;
		}
		}
		return sum;
	}
}
