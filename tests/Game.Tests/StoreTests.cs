using System;
using System.Linq;
using System.Reflection;
using Common;
using StandInServer;
using UnityEngine;
using Xunit;
using static GameFixture;

public class StoreTests
{
	// Behind the signature check: a new account logged in, its account read, the design tables downloaded.
	static Player LogIn()
	{
		GameFixture.Boot();
		EngineLoop.RunFrames(3);
		PopupManager.Instance.ClosePopupAll();
		// The name gets 8 hex digits from a new Guid, so each call creates a separate account.
		Player player = GameFixture.NewAccount("store" + Guid.NewGuid().ToString("N").Substring(0, 8));
		Option.Instance.m_isPlayedTutorialTCG = true;
		Popups();
		new GameObject("KochavaManager").AddComponent<KochavaManager>();
		// AudioSource is added at creation, so it is on the object before SoundFXManager is
		// attached.
		new GameObject("SoundFXManager", typeof(AudioSource)).AddComponent<SoundFXManager>();
		return player;
	}

	// The store opened from its manager: the goods and the shop list, split into the tabs.
	static void OpenStore(int tab)
	{
		new GameObject("StoreManager").AddComponent<StoreManager>().OpenStore(tab);
		// Rows appear only after the store's replies are handled, so waiting for a StoreItem shows
		// the shop data has arrived. The limit is 20 seconds.
		Assert.True(GameFixture.RunUntil(() => PopupManager.Instance.GetComponentsInChildren<StoreItem>().Length > 0, 20f));
	}

	// A goods item of the store's open tab chosen: the store opens its buy popup.
	static PopupStoreBuy BuyPopup(uint shopId)
	{
		// Rows without ShopInfo are skipped. First throws if no row has that shop id.
		StoreItem item = PopupManager.Instance.GetComponentsInChildren<StoreItem>().First(i => i.ShopInfo != null && i.ShopInfo.shop.id == shopId);
		PopupManager.Instance.GetComponentsInChildren<PopupStore>().Single().OnClick_StoreItem(item);
		EngineLoop.RunFrame();
		// Last picks the newest buy popup among any that are still open.
		return PopupManager.Instance.GetComponentsInChildren<PopupStoreBuy>().Last();
	}

	// The popups' art is missing: the blank placeholders get the parts PopupManager reads, so a handler that opens
	// one goes on (a handler that throws would leave the web client waiting on its request).
	static void Popups()
	{
		// Resources.Load returns the prefab itself, so added components last for later instances.
		// The UIPanel check keeps repeated LogIn calls from adding them twice.
		GameObject store = (GameObject)Resources.Load("UI/Prefabs/Popup/PopupStore");
		if (store.GetComponent<UIPanel>() == null)
		{
			store.AddComponent<UIPanel>();
			PopupStore popupStore = store.AddComponent<PopupStore>();
			popupStore.m_buttonList = new GameObject[0];
			// Array position is the tab index: OpenStore(2) shows StoreItemAP rows and
			// OpenStore(3) shows the CP row.
			popupStore.m_contentList = new[] { Tab(store, typeof(StoreCardScrollView), typeof(StoreItemCard)), Tab(store, typeof(StoreLimitedScrollView), typeof(StoreItemLimited)),
				Tab(store, typeof(StoreAPScrollView), typeof(StoreItemAP)), Tab(store, typeof(StoreCPScrollView), typeof(StoreItemCP)) };
		}
		GameObject buy = (GameObject)Resources.Load("UI/Prefabs/Popup/PopupStoreBuy");
		if (buy.GetComponent<UIPanel>() == null)
		{
			buy.AddComponent<UIPanel>();
			Parts(buy.AddComponent<PopupStoreBuy>(), null);
		}
		GameObject notice = (GameObject)Resources.Load("UI/Prefabs/Popup/PopupNotice");
		if (notice.GetComponent<UIPanel>() == null)
		{
			notice.AddComponent<UIPanel>();
			PopupNotice popupNotice = notice.AddComponent<PopupNotice>();
			Parts(popupNotice, null);
			popupNotice.m_popupTitleLabel = new UILabel[0];
			// Exactly one text label, which the notice test reads as m_popupTextLabel[0].
			popupNotice.m_popupTextLabel = new[] { new GameObject("Label_Text", typeof(UILabel)).GetComponent<UILabel>() };
			popupNotice.m_popupTextLabel[0].transform.parent = notice.transform;
		}
		PopupDefault();
	}

	// A store tab: its list with a hidden row to copy, each with the parts their scripts name.
	static GameObject Tab(GameObject store, Type list, Type row)
	{
		GameObject tab = Hidden(store.transform, list.Name);
		tab.AddComponent<UIScrollView>();
		GameObject item = Hidden(tab.transform, row.Name);
		// The row template gets its own parts first. Then the list's GameObject fields point at
		// that row, the one to copy.
		Parts(item.AddComponent(row), null);
		Parts(tab.AddComponent(list), item);
		return tab;
	}

	static GameObject Hidden(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		// The object is made inactive before anything is added, so its scripts don't wake until
		// something activates it.
		go.SetActive(false);
		go.transform.parent = parent;
		return go;
	}

	static void Parts(Component script, GameObject row)
	{
		// Every public instance field gets a child named after it, even fields whose type matches
		// none of the cases below. Only UILabel, UIGrid, Transform and GameObject fields are
		// filled in.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			GameObject part = new GameObject(field.Name);
			part.transform.parent = script.transform;
			if (field.FieldType == typeof(UILabel)) field.SetValue(script, part.AddComponent<UILabel>());
			else if (field.FieldType == typeof(UIGrid)) field.SetValue(script, part.AddComponent<UIGrid>());
			else if (field.FieldType == typeof(Transform)) field.SetValue(script, part.transform);
			else if (field.FieldType == typeof(GameObject)) field.SetValue(script, row ?? part);
		}
	}

	[Fact]
	public void CpPurchaseChangesTheAccountAndBringsRewardsAndTooLittleCpIsRefused()
	{
		Player p = LogIn();
		OpenStore(2);
		// Shops are grouped by tab: tab 0 holds shop 2, tab 2 holds shops 1 and 4, and tab 3 holds
		// shop 3.
		Assert.Equal(new[] { 2 }, Global.Instance.m_shopData.dicShopInfo[0].Select(s => (int)s.shop.id));
		Assert.Equal(new[] { 1, 4 }, Global.Instance.m_shopData.dicShopInfo[2].Select(s => (int)s.shop.id));
		Assert.Equal(new[] { 3 }, Global.Instance.m_shopData.dicShopInfo[3].Select(s => (int)s.shop.id));
		Assert.Equal(new[] { "AP pack 5", "Daily AP 20" }, PopupManager.Instance.GetComponentsInChildren<StoreItemAP>().Select(i => i.nameLabel.text + " " + i.priceLabel.text));
		int ap = Global.Instance.AccountInfo.ap;
		// TopUICP writes the client's CP into this label, so the display can be checked after the
		// purchase.
		UILabel cpLabel = new GameObject("CP", typeof(UILabel), typeof(TopUICP)).GetComponent<UILabel>();

		PopupStoreBuy buy = BuyPopup(1);
		Assert.Equal("10 AP|5", buy.nameLabel.text + "|" + buy.priceLabel.text);
		buy.OnClick_Buy();
		// Shop 1 costs 5 CP, so 20 becomes 15. Waiting on the client value means the reply has
		// been handled.
		Assert.True(GameFixture.RunUntil(() => Global.Instance.AccountInfo.cp == 15, 20f));
		Assert.Equal(15u, p.account.m_CP);
		// The label only shows 15 after a frame has run.
		EngineLoop.RunFrame();
		Assert.Equal("15", cpLabel.text);
		Assert.Equal(10u, Global.Instance.m_runShopData.runShopResult.Single().AP);
		Assert.Equal(ap + 10, Global.Instance.AccountInfo.ap);
		Assert.Equal("Received|10 AP", TopPopup());

		BuyPopup(4).OnClick_Buy();
		// Shop 4 needs 20 CP, against the 15 there are now. The client refuses it without sending
		// a request, so the server's CP and period list stay unchanged.
		Assert.False(SendPacket.Instance._Receives.ContainsKey("ResRunShop"));
		Assert.Equal(15u, p.account.m_CP);
		Assert.Empty(p.shopPeriod);
		Assert.Equal("Notice|Not enough CP.", TopPopup());

		// A period purchase gives nothing at once; its first day comes through the period shop's request.
		GameFixture.Server.State.Give(p, EObjectType.CP, 0, 5);
		SendPacket.Instance.ReqAccount(o => true);
		Assert.True(GameFixture.RunUntil(() => Global.Instance.AccountInfo.cp == 20, 20f));
		BuyPopup(4).OnClick_Buy();
		Assert.True(GameFixture.RunUntil(() => Global.Instance.m_runShopPeriodData.runShopPeriod != null, 20f));
		Assert.Equal(5u, Global.Instance.m_runShopPeriodData.runShopPeriod.Single().AP);
		// The first purchase gave 10 AP and the period's first day gives 5, so AP is up 15. The 20
		// CP purchase leaves 0 CP.
		Assert.Equal(ap + 15, Global.Instance.AccountInfo.ap);
		Assert.Equal(0, Global.Instance.AccountInfo.cp);
		Assert.Equal(6u, p.shopPeriod.Single().remain_count);
	}

	[Fact]
	public void CashPurchaseStaysUnpaidUnlessPaidAndThenTheServerRefusesTheReceiptWhichIsKeptAndSentAgain()
	{
		LogIn();
		OpenStore(3);
		PopupStoreBuy buy = BuyPopup(3);
		Assert.Equal("50 CP|$0.99", buy.nameLabel.text + "|" + buy.priceLabel.text);
		int popups = PopupManager.Instance.transform.childCount;

		// Nothing is paid for, so no request is sent, no item id is saved and no popup opens.
		buy.OnClick_Buy();
		Assert.False(SendPacket.Instance._Receives.ContainsKey("ResRunShop"));
		Assert.False(PlayerPrefs.HasKey(PopupStoreBuy.PREFS_IAP_ITEM_ID));
		Assert.Equal(popups, PopupManager.Instance.transform.childCount);

		Soomla.Store.StoreInventory.PayNextPurchase("order-1");
		buy.OnClick_Buy();
		// After a paid purchase the server's refusal opens one popup, showing code 7005.
		Assert.True(GameFixture.RunUntil(() => PopupManager.Instance.transform.childCount == popups + 1, 20f));
		Assert.Equal("Store(7005)|The payment could not be verified.", TopPopup());
		// Shop id 3 and a payload holding the order are kept in PlayerPrefs after the refusal.
		Assert.Equal(3, PlayerPrefs.GetInt(PopupStoreBuy.PREFS_IAP_ITEM_ID));
		Assert.Contains("order-1", PlayerPrefs.GetString(PopupStoreBuy.PREFS_IAP_PAYLOAD));

		Soomla.Store.StoreInventory.PayNextPurchase("order-2");
		buy.OnClick_Buy();
		Assert.True(GameFixture.RunUntil(() => PopupManager.Instance.transform.childCount == popups + 2, 20f));
		// After a second paid order the stored payload still holds order-1.
		Assert.Contains("order-1", PlayerPrefs.GetString(PopupStoreBuy.PREFS_IAP_PAYLOAD));
	}

	[Fact]
	public void ReceivedGiftLeavesTheBoxAndChangesTheAccount()
	{
		Player p = LogIn();
		// Three gifts are listed first to last: 7 CP, 5 AP and card 2001.
		GameFixture.Server.State.AddGift(p, EObjectType.CP, 0, 7);
		GameFixture.Server.State.AddGift(p, EObjectType.AP, 0, 5);
		GameFixture.Server.State.AddGift(p, EObjectType.Card, 2001, 1);
		NewCardCheck.Instance.Load();
		GameObject menu = new GameObject("Menu");
		LeagueBoss leagueBoss = new GameObject("LeagueBoss", typeof(LeagueBoss)).GetComponent<LeagueBoss>();
		// With the script disabled, Unity calls neither its Start nor its Update; the test calls
		// its handler directly.
		leagueBoss.enabled = false;
		leagueBoss.transform.parent = menu.transform;
		GameObject canvas = new GameObject("Panel_Message");
		canvas.transform.parent = menu.transform;
		Messagelist messages = new GameObject("MessageList", typeof(Messagelist)).GetComponent<Messagelist>();
		messages.transform.parent = canvas.transform;
		messages.mDraggablePanel = new GameObject("Scroll", typeof(UIDraggableLoadingPanel)).GetComponent<UIDraggableLoadingPanel>();
		messages.mDraggablePanel.transform.parent = messages.transform;
		messages.mDraggablePanel.itemStepInLine = 1;
		messages.mDraggablePanel.cellHeight = 100f;
		MessageListItem row = new GameObject("Row", typeof(MessageListItem), typeof(UIWidget)).GetComponent<MessageListItem>();
		// This inactive row is the template the message list copies, one row per line and 100
		// high.
		row.gameObject.SetActive(false);
		row.transform.parent = menu.transform;
		row._panel = messages.mDraggablePanel;
		row._giftLabel = new GameObject("Gift", typeof(UILabel)).GetComponent<UILabel>();
		row._timeLabel = new GameObject("Time", typeof(UILabel)).GetComponent<UILabel>();
		row._giftLabel.transform.parent = row._timeLabel.transform.parent = row.transform;
		messages.mItemPrefab = row.gameObject;
		EngineLoop.RunFrame();

		leagueBoss.OnClickGiftBox();
		Assert.True(GameFixture.RunUntil(() => Global.Instance.m_NewGiftBoxCount == 3 && messages.mDraggablePanel.GetItemList().Count > 0, 20f));
		Assert.Equal(3, Global.Instance.m_recieveGift.itemList.Count);
		MessageListItem first = messages.mDraggablePanel.GetItemList()[0].go.GetComponent<MessageListItem>();
		// The first listed row is the CP gift.
		Assert.Equal("7 CP", first._giftLabel.text);

		first.OnClickReceive();
		Assert.True(GameFixture.RunUntil(() => Global.Instance.m_NewGiftBoxCount == 2, 20f));
		// The account had 20 CP, so receiving 7 gives 27, on both client and server.
		Assert.Equal(27, Global.Instance.AccountInfo.cp);
		Assert.Equal(27u, p.account.m_CP);
		Assert.Equal(2, p.gifts.Count);
		Assert.Equal(2, Global.Instance.m_recieveGift.itemList.Count);
		Assert.Equal("Received|7 CP", TopPopup());

		int ap = Global.Instance.AccountInfo.ap;
		messages.OnClickAllReceive();
		// Receiving the rest clears the list, adds the 5 AP and marks card 2001 as new.
		Assert.True(GameFixture.RunUntil(() => Global.Instance.m_recieveGift.itemList.Count == 0 && Global.Instance.AccountInfo.ap == ap + 5, 20f));
		Assert.Equal(0, Global.Instance.m_NewGiftBoxCount);
		Assert.Empty(p.gifts);
		Assert.True(NewCardCheck.Instance.IsNewCard(2001));
		Assert.Equal("Received|5 AP", TopPopup());
	}

	[Fact]
	public void AttendanceRewardsADayOnce()
	{
		Player p = LogIn();
		int ap = Global.Instance.AccountInfo.ap;
		// An empty notice list is set here. m_isFromTitle is false here and true in the notice
		// test, where a notice popup opens.
		Global.Instance.NoticeList = new System.Collections.Generic.List<game.tbl_notice>();
		LeagueBoss.m_isFromTitle = false;
		new GameObject("LeagueBoss").AddComponent<LeagueBoss>();
		Assert.True(GameFixture.RunUntil(() => Option.Instance.m_attendanceDay == 1, 20f));
		Assert.Equal(1u, Global.Instance.m_resAttendance.attendance_today);
		Assert.Equal(1, Option.Instance.m_attendanceDay);
		Assert.Equal(5u, Global.Instance.m_resAttendance.reward_package_list.Single().AP);
		Assert.Equal(ap + 5, Global.Instance.AccountInfo.ap);
		Assert.Equal("See you tomorrow!|Here is today's reward.", TopPopup());

		PopupManager.Instance.ClosePopupAll();
		// Moving this 31 minutes back leads to another attendance reply. It carries no rewards, so
		// AP stays at the single day's +5 on both sides.
		Global.Instance.m_pointSaveTime = Global.Instance.NowServerTime.AddMinutes(-31);
		Assert.True(GameFixture.RunUntil(() => Global.Instance.m_resAttendance.reward_package_list.Count == 0, 20f));
		Assert.Equal(1u, Global.Instance.m_resAttendance.attendance_today);
		Assert.Equal(ap + 5, Global.Instance.AccountInfo.ap);
		Assert.Equal((uint)(ap + 5), p.account.m_AP);
	}

	[Fact]
	public void NoticeHiddenTodayIsNotShownAgainThatDay()
	{
		LogIn();
		bool done = false;
		SendPacket.Instance.ReqRunShopPeriod(o => true);
		SendPacket.Instance.ReqAttendance(o => true);
		// Only this last callback sets done, so waiting on it covers all three requests.
		SendPacket.Instance.ReqNoticeList(o => done = true);
		Assert.True(GameFixture.RunUntil(() => done, 20f));
		Assert.Single(Global.Instance.NoticeList);

		Global.Instance.m_pointSaveTime = Global.Instance.NowServerTime;
		LeagueBoss.m_isFromTitle = true;
		new GameObject("LeagueBoss").AddComponent<LeagueBoss>();
		Assert.True(GameFixture.RunUntil(() => PopupManager.Instance.GetComponentsInChildren<PopupNotice>().Length == 1, 20f));
		PopupNotice popup = PopupManager.Instance.GetComponentsInChildren<PopupNotice>().Single();
		Assert.StartsWith("Welcome, commander!", popup.m_popupTextLabel[0].text);
		GameObject check = new GameObject("Check");
		check.SetActive(false);
		// The check object is passed in inactive.
		popup.OnClick_TodayReaded(check);
		popup.OnClick_Close();
		// Closing the notice leaves the attendance popup on top.
		Assert.Equal("See you tomorrow!|Here is today's reward.", TopPopup());

		done = false;
		SendPacket.Instance.ReqNoticeList(o => done = true);
		Assert.True(GameFixture.RunUntil(() => done, 20f));
		// After it was hidden for today, asking again returns no notice.
		Assert.Empty(Global.Instance.NoticeList);
	}
}
