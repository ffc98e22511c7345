using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common;
using StandInServer;
using UnityEngine;
using Xunit;

public class CardDeckTests
{
	/// <summary>Boot, start the client behind the signature check, create an account and load the design tables through PatchTable.</summary>
	static Player Login()
	{
		GameFixture.Boot();
		Player player = GameFixture.NewAccount("c" + Guid.NewGuid().ToString("N").Substring(0, 10));
		// What StateManager's next state (TALMERIA_CI) loads; the menu root it needs is in the scene.
		NewCardCheck.Instance.Load();
		GameFixture.PopupDefault();
		return player;
	}

	/// <summary>The cards and decks, as the card menu loads them.</summary>
	static void LoadCards()
	{
		// The deck list is emptied before the request is made; the wait then polls
		// CardDeckManager's count for up to 20 until the reply has filled it again.
		CardDeckManager.Instance.m_card_deck_list.Clear();
		new GameObject("MenuBottomUI").AddComponent<MenuBottomUI>().ReqCardList_Card();
		Assert.True(GameFixture.RunUntil(() => CardDeckManager.Instance.Count() > 0, 20f));
	}

	/// <summary>
	/// Creates a child object of the given name under the parent and returns the added component;
	/// with Transform it serves to make a bare named child whose gameObject the caller keeps.
	/// </summary>
	static T Add<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	static uint Cp()
	{
		return Global.Instance.AccountInfo.tblAccount.m_CP;
	}

	static Card Owned(uint cardId)
	{
		return CardInventoryManager.Instance.m_cardList[cardId];
	}

	/// <summary>Calls a handler as the engine calls a button's: an exception (a blank popup's missing parts) is logged and the frame goes on.</summary>
	static void Press(Action handler)
	{
		try
		{
			handler();
		}
		catch (NullReferenceException e)
		{
			Debug.LogException(e);
		}
	}

	/// <summary>The card collection screen with the parts its handlers read, on the page of grade B (the leader card 1001's).</summary>
	static CardInventory OpenCardInventory()
	{
		// The card tutorial is marked unplayed here, and
		// TheCollectionTurnsItsPagesAndFocusesAnOwnedCard relies on the cover lifting even so.
		Option.Instance.m_isPlayedTutorialTCG = false;
		new GameObject("UI Root");
		GameObject root = new GameObject("Panel_CardInventory");
		// The root stays inactive while its fields and children are filled, so whatever the screen
		// does when it turns on already finds every part set.
		root.SetActive(false);
		CardInventory inventory = root.AddComponent<CardInventory>();
		inventory.m_cardInfo = new GameObject("CardInfo");
		foreach (string n in new[] { "CardName", "RankName", "TypeName", "LevelNumber", "CostNumber", "LifeNumber", "ValueSubject", "ValueNumber", "RangeNumber", "SkillText" })
		{
			Add<UILabel>(inventory.m_cardInfo, n);
		}
		Add<UISprite>(inventory.m_cardInfo, "RankIcon");
		Add<UISprite>(inventory.m_cardInfo, "TypeIcon");
		Add<Transform>(inventory.m_cardInfo, "Range");
		Add<Transform>(inventory.m_cardInfo, "LevelupLock");
		Add<CardInfo>(inventory.m_cardInfo, "CardIcon");
		inventory.m_spriteRankPrev = Add<UISprite>(root, "RankPrev");
		inventory.m_spriteRankNow = Add<UISprite>(root, "RankNow");
		inventory.m_spriteRankNext = Add<UISprite>(root, "RankNext");
		inventory.m_cover = Add<Transform>(root, "Cover").gameObject;
		inventory.m_pagePrev = Add<Transform>(root, "PagePrev").gameObject;
		inventory.m_cursorLeft = Add<Transform>(root, "CursorLeft").gameObject;
		inventory.m_charInfo = Add<CharInfo>(root, "CharInfo");
		inventory.m_charInfo.m_panel = inventory.m_charInfo.gameObject.AddComponent<UIPanel>();
		inventory.m_charInfo.m_tween = inventory.m_charInfo.gameObject.AddComponent<TweenAlpha>();
		inventory.m_topMarker = Add<Transform>(root, "TopMarker");
		inventory.m_botMarker = Add<Transform>(root, "BotMarker");
		// The grid and its row, as the screen's prefab holds them.
		inventory.m_panelInventory = Add<UIDraggablePanel2>(root, "Grid");
		inventory.m_panelInventory.gameObject.AddComponent<UIPanel>().mRect = new Vector4(0f, 0f, 300f, 600f);
		// The row template is kept inactive; the grid is given it as itemPrefab and makes its rows
		// from it.
		GameObject row = new GameObject("CardInventoryItem");
		row.SetActive(false);
		CardIconSimple icon = row.AddComponent<CardIconSimple>();
		foreach (string n in new[] { "Background", "Rare", "Rank", "Sprite_Type", "Sprite_Value" })
			Add<UISprite>(row, n);
		foreach (string n in new[] { "Name", "Label_Cost", "Label_Value", "Label_HP" })
			Add<UILabel>(row, n);
		foreach (string n in new[] { "InactiveCover", "Deck", "BlackCover", "Card_UI", "Type_LeaderFx", "Char", "NewMark" })
			Add<Transform>(row, n);
		Add<UITexture>(row, "Texture_Wholebody");
		row.AddComponent<CardInventoryItem>().m_cardIcon = icon;
		inventory.m_panelInventory.itemPrefab = row;
		// Activation comes last, after itemPrefab is set; the two NextPage calls then step to the
		// grade B page.
		root.SetActive(true);
		inventory.NextPage();
		inventory.NextPage();
		return inventory;
	}

	/// <summary>The popup's OK button calls this handler of the screen (the popup itself is a blank placeholder).</summary>
	static void LevelUpBuy(CardInventory inventory)
	{
		// The handler is private, so it is found by reflection; DoNotWrapExceptions lets a
		// NullReferenceException from the blank popup reach Press as itself instead of inside a
		// TargetInvocationException, which Press would not catch.
		Press(() => typeof(CardInventory).GetMethod("OnClick_LevelUpBuy", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(inventory, BindingFlags.DoNotWrapExceptions, null, null, null));
	}

	[Fact]
	public void UpgradeRaisesTheLevelAndTakesItsPrice()
	{
		Player player = Login();
		LoadCards();
		CardInventory inventory = OpenCardInventory();
		Card card = Owned(1001);
		uint cp = Cp();
		// One upgrade of card 1001 from level 1 to 2: the CP drops by 1, the HP is the table HP
		// plus 1, and the server's copy shows level 2.
		LevelUpBuy(inventory);
		Assert.True(GameFixture.RunUntil(() => card.GetLevel() == 2, 20f));
		Assert.Equal(cp - 1, Cp());
		Assert.Equal(card.GetCardData().hp + 1, card.GetHP());
		Assert.Equal(2u, player.cards.Single(c => c.card_id == 1001).level);
	}

	static GameObject Row(CardInventory inventory, int index)
	{
		// The grid names its rows "CardInventoryItem:" followed by their index, so index 1 is the
		// second row.
		return Util.FindChildObject(inventory.m_panelInventory.gameObject, "CardInventoryItem:" + index);
	}

	[Fact]
	public void TheCollectionTurnsItsPagesAndFocusesAnOwnedCard()
	{
		Login();
		LoadCards();
		// Before the card tutorial is played, and with no tutorial manager: the cover still lifts.
		CardInventory inventory = OpenCardInventory();
		EngineLoop.RunFrames(5);
		Assert.False(inventory.m_cover.activeSelf);
		// Grade B: the leader card 1001 (owned), then 1007; a header row named Title stands in the grid.
		Add<Transform>(inventory.m_panelInventory.gameObject, "Title");
		inventory.OnClick_Item(Row(inventory, 0));
		Assert.True(GameFixture.RunUntil(() => inventory.m_state == CardInventory.eState.Focus, 5f));
		inventory.CancelFocus();
		Assert.True(GameFixture.RunUntil(() => inventory.m_state == CardInventory.eState.Ready, 5f));

		// Grade C's second row shows an owned card; back on grade B the same row shows 1007, not owned.
		inventory.NextPage();
		EngineLoop.RunFrames(5);
		Assert.True(Row(inventory, 1).FindChildObject("Card_UI").activeSelf);
		inventory.PrevPage();
		EngineLoop.RunFrames(5);
		CardIconSimple icon = Row(inventory, 1).GetComponent<CardInventoryItem>().m_cardIcon;
		// With no owned card behind it the row's icon holds no card, its Card_UI is hidden and
		// InactiveCover is shown.
		Assert.Null(icon.Card_);
		Assert.False(Row(inventory, 1).FindChildObject("Card_UI").activeSelf);
		Assert.True(Row(inventory, 1).FindChildObject("InactiveCover").activeSelf);
	}

	[Fact]
	public void BoughtSlotsCostCpAndGiveDecksAndWithoutCpSlotAndUpgradeAreRefused()
	{
		Player player = Login();
		LoadCards();
		PopupExtendDeck popup = new GameObject("PopupExtendDeck").AddComponent<PopupExtendDeck>();
		int price = DesignCommonValue.Instance.GetValue(ECommonValue.Card_Deck_Add_CP);
		// Two purchases, for decks 4 and 5: each must take exactly the table price
		// Card_Deck_Add_CP and leave the new deck last, numbered n, on both client and server.
		for (int n = 4; n <= 5; n++)
		{
			uint cp = Cp();
			popup.OnClick_Buy();
			Assert.True(GameFixture.RunUntil(() => CardDeckManager.Instance.Count() == n, 20f));
			Assert.Equal(cp - (uint)price, Cp());
			Assert.Equal(n, CardDeckManager.Instance.m_card_deck_list.Last().deck_number);
			Assert.Equal(n, player.decks.Count);
		}
		// After the second purchase the CP is below both the slot price and the one CP an upgrade
		// took in UpgradeRaisesTheLevelAndTakesItsPrice, so both refusals below are tested on an
		// account that cannot pay.
		Assert.True(Cp() < price && Cp() < 1);
		CardInventory inventory = OpenCardInventory();
		// Both the purchase and the upgrade go through Press because the refusal opens a blank
		// popup whose missing parts can throw.
		Press(popup.OnClick_Buy);
		LevelUpBuy(inventory);
		// Ten frames give any request time to be answered; the deck count, the server's decks and
		// card 1001's level must all stay unchanged.
		EngineLoop.RunFrames(10);
		Assert.Equal(5, CardDeckManager.Instance.Count());
		Assert.Equal(5, player.decks.Count);
		Assert.Equal(1u, Owned(1001).GetLevel());
		Assert.Equal(1u, player.cards.Single(c => c.card_id == 1001).level);
	}

	static DeckTable Table()
	{
		return Add<DeckTable>(new GameObject("DeckSetting"), "DeckTable");
	}

	[Fact]
	public void ASavedDeckComesBackAsSavedWithItsBuff()
	{
		Player player = Login();
		LoadCards();
		Option.Instance.m_isPlayedTutorialTCG = true;
		CardDeckManager.EditDeck deck = CardDeckManager.Instance.cloneDeck;
		// Index 0 is the first deck; removing card 1006 must succeed, and the ids left are what
		// the save is expected to send.
		deck.SetDeckClone(0);
		Assert.True(deck.RemoveCard(Owned(1006).CardData.id));
		List<long> sent = new List<long>(deck.DeckData.card_inventory_ids);
		BottomUIDeckSetting bottom = new GameObject("BottomUIDeckSetting").AddComponent<BottomUIDeckSetting>();
		bottom.OnClick_SaveDeck();
		// The save is done once card 1006 no longer names a deck (deck id 0); the reload after it
		// checks the stored list matches exactly what was sent.
		Assert.True(GameFixture.RunUntil(() => Owned(1006).CardData.card_deck_id == 0, 20f));
		Assert.Equal(0, player.cards.Single(c => c.card_id == 1006).card_deck_id);
		LoadCards();
		Assert.Equal(sent, CardDeckManager.Instance.m_card_deck_list[0].card_inventory_ids);
		Assert.Equal(0, Owned(1006).CardData.card_deck_id);

		// Its buffs: one slot (no map cleared yet); buff 2 needs a card of level 2, buff 3 two rare cards.
		deck.SetDeckClone(0);
		bottom.OnClick_ManageBuff();
		Assert.True(GameFixture.RunUntil(() => Global.Instance.m_cardDeckBuffListData.cardDeckBuffList != null, 20f));
		GameObject go = new GameObject("PopupDeckBuffList");
		go.SetActive(false);
		PopupDeckBuffList popup = go.AddComponent<PopupDeckBuffList>();
		// A single label stands in for all eight counters, since only the rows' text is checked.
		popup.CheckCountLabel = popup.MaxCountLabel = popup.AttackStatLabel = popup.HealStatLabel = popup.HpStatLabel = popup.CostStatLabel = popup.TurnCostStatLabel = popup.TimeStatLabel = go.AddComponent<UILabel>();
		// The list's rows, as the popup's prefab holds them: each shows its buff's condition and stats.
		popup.uiDragPanel = Add<UIDraggablePanel2>(go, "List");
		popup.uiDragPanel.gameObject.AddComponent<UIPanel>().mRect = new Vector4(0f, 0f, 300f, 300f);
		DeckBuffListItem row = Add<DeckBuffListItem>(go, "Row");
		row.gameObject.SetActive(false);
		row.m_parent = popup;
		// Empty sprite and label arrays and one shared marker object are the least a row needs for
		// the popup to fill it.
		row.m_sprites = new UISprite[0];
		row.m_labels = new UILabel[0];
		row.m_lockObject = row.m_clockObject = row.m_checkObject = new GameObject("Mark");
		row.m_contentLabel = row.gameObject.AddComponent<UILabel>();
		popup.uiDragPanel.itemPrefab = row.gameObject;
		go.SetActive(true);
		// Two frames let the popup build its rows from the buff list the server returned.
		EngineLoop.RunFrames(2);
		List<DeckBuffListItem> rows = popup.uiDragPanel.GetComponentsInChildren<DeckBuffListItem>().ToList();
		Assert.Equal(3, rows.Count);
		// Text 6001 is formatted with 6 and must begin the first row's condition; the second row
		// is locked because no card meets its need.
		Assert.StartsWith(string.Format(DesignText.Instance.GetText(6001), 6), rows[0].m_contentLabel.text);
		Assert.Equal(DeckBuffListItem.EState.Lock, rows[1].state);
		// Three buffs are checked, but with one slot only one stays checked, and the saved deck
		// ends up holding buff 3 alone.
		popup.CheckAdd(1);
		popup.CheckAdd(2);
		popup.CheckAdd(0);
		Assert.Equal(1, popup.checkCount);
		popup.OnClick_SaveBuff();
		Assert.True(GameFixture.RunUntil(() => CardDeckManager.Instance.m_card_deck_list[0].buffs.Contains(3u), 20f));
		Assert.Equal(new List<uint> { 3 }, player.decks[0].buffs);
		Assert.Equal("Deck|The deck is saved.", GameFixture.TopPopup());
	}

	[Fact]
	public void TheLeaderDeckChanges()
	{
		Player player = Login();
		// A second leader card, as a reward would bring it: the first is in deck 1.
		GameFixture.Server.State.Give(player, EObjectType.Card, 2001, 1);
		LoadCards();
		Option.Instance.m_isPlayedTutorialTCG = true;
		new GameObject("KochavaManager").AddComponent<KochavaManager>();
		CardDeckManager.EditDeck deck = CardDeckManager.Instance.cloneDeck;
		deck.SetDeckClone(1);
		Assert.Equal(DeckTable.EIsCanDeck.OK, Table().IsCanDeckEquip(Owned(2001)));
		Assert.True(deck.AddStartCard(Owned(2001)));
		Assert.Equal(1, CardDeckManager.Instance.GetMainDeckId());
		// Deck 2 as saved has no leader yet: the button saves it first, then makes it the leader deck.
		new GameObject("BottomUIDeckSetting").AddComponent<BottomUIDeckSetting>().OnClick_MakeLeader();
		// The leader deck id goes from 1 to 2; the server's account and card 2001's deck id must
		// both show deck 2.
		Assert.True(GameFixture.RunUntil(() => CardDeckManager.Instance.GetMainDeckId() == 2, 20f));
		Assert.Equal(2, player.account.m_LeaderDeckID);
		Assert.Equal(2, player.cards.Single(c => c.card_id == 2001).card_deck_id);
	}

	[Fact]
	public void ADeckThatBreaksARuleIsRefusedBeforeItIsSent()
	{
		Player player = Login();
		GameFixture.Server.State.Give(player, EObjectType.Card, 2001, 1);
		LoadCards();
		DeckTable table = Table();
		CardDeckManager.EditDeck deck = CardDeckManager.Instance.cloneDeck;
		deck.SetDeckClone(0);
		// Deck 1 already holds leader 1001, so a second leader is refused with Leader_Conflict and
		// the list click shows the popup instead of adding it.
		Assert.Equal(DeckTable.EIsCanDeck.Leader_Conflict, table.IsCanDeckEquip(Owned(2001)));
		table.OnClickCardDeckList(null, Owned(2001));
		Assert.Equal("Deck|The deck already has a leader card.", GameFixture.TopPopup());
		deck.SetDeckClone(1);
		// Card 1002 is already in another deck, so deck 2 refuses it with HasDeck.
		Assert.Equal(DeckTable.EIsCanDeck.HasDeck, table.IsCanDeckEquip(Owned(1002)));
		deck.SetDeckClone(0);
		// Without its leader the deck cannot be made, and saving only shows the popup.
		Assert.True(deck.RemoveCard(Owned(1001).CardData.id));
		Assert.False(deck.IsCanMakeDeck());
		Press(new GameObject("BottomUIDeckSetting").AddComponent<BottomUIDeckSetting>().OnClick_SaveDeck);
		Assert.Equal("Deck|The deck needs a leader card.", GameFixture.TopPopup());
		bool sent = false;
		// A deck list request is sent and its reply awaited before the server record is read, so
		// that check follows a finished round trip; 1001 must still be in deck 1 there.
		SendPacket.Instance.ReqCardDeckList(o => sent = true);
		Assert.True(GameFixture.RunUntil(() => sent, 20f));
		Assert.Equal(1, player.cards.Single(c => c.card_id == 1001).card_deck_id);
		Assert.Contains(Owned(1001).CardData.id, player.decks[0].card_inventory_ids);
	}

	[Fact]
	public void SortingAndFilteringOrderTheCardsAsTheCodeSays()
	{
		Login();
		LoadCards();
		CardDeckSettingManager screen = CardDeckSettingManager.Instance;
		screen.fillterUI = new GameObject("DeckFillter").AddComponent<DeckFillter>();
		screen.sortUI = new GameObject("DeckSort").AddComponent<DeckSort>();
		// Filter Type_002 gives 1006 then 1002 after the start sort; Leader gives 1001 alone;
		// grade C gives 1004, 1005 and 1006, compared sorted by id since their order is not
		// checked.
		screen.fillterUI.mCurrentType = (int)CardInventoryManager.EFilterType.Type_002;
		screen.InitFillterSortCardList();
		screen.sortUI.InitStartSort();
		Assert.Equal(new uint[] { 1006, 1002 }, screen.GetCardList().Select(c => c.GetCardId()));
		screen.fillterUI.mCurrentType = (int)CardInventoryManager.EFilterType.Leader;
		screen.InitFillterSortCardList();
		Assert.Equal(new uint[] { 1001 }, screen.GetCardList().Select(c => c.GetCardId()));
		screen.fillterUI.mCurrentType = (int)CardInventoryManager.EFilterType.None;
		screen.fillterUI.mCurrentGrade = (int)CardInventoryManager.EFilterGrade.C;
		screen.InitFillterSortCardList();
		Assert.Equal(new uint[] { 1004, 1005, 1006 }, screen.GetCardList().Select(c => c.GetCardId()).OrderBy(id => id));
		screen.fillterUI.mCurrentGrade = (int)CardInventoryManager.EFilterGrade.None;
		screen.InitFillterSortCardList();
		List<Card> list = screen.GetCardList();
		// With no filter the whole owned list is sorted by cost, the true argument putting higher
		// costs first.
		CardInventoryManager.Instance.SortFilter(list, CardInventoryManager.ESortState.Cost, true);
		// Cost 5, then the two of cost 4 by grade (C before D), the two of 3 likewise, then the leader's 0.
		Assert.Equal(new uint[] { 1006, 1005, 1003, 1004, 1002, 1001 }, list.Select(c => c.GetCardId()));
	}
}
