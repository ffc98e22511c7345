using System;
using System.IO;
using System.Linq;
using Common;
using StandInServer;
using UnityEngine;
using Xunit;

public class StoreTests
{
	// Behind the signature check: a new account logged in, its account read, the design tables downloaded.
	static Player LogIn()
	{
		GameFixture.Boot();
		EngineLoop.RunFrames(3);
		PopupManager.Instance.ClosePopupAll();
		SendPacket.Instance.SetStart();
		string name = "store" + Guid.NewGuid().ToString("N").Substring(0, 8);
		bool done = false;
		SendPacket.Instance.ReqCreateAccount(EAccountLoginType.Guest, name, EAccountLoginOSType.Google, name, "", o => done = true);
		Assert.True(GameFixture.RunUntil(() => done, 5));
		done = false;
		SendPacket.Instance.ReqAccount(o => done = true);
		Assert.True(GameFixture.RunUntil(() => done, 5));
		PatchTable patch = new GameObject("PatchTable").AddComponent<PatchTable>();
		Assert.True(GameFixture.RunUntil(() => patch.m_patchCount > 0 && patch.m_step == patch.m_patchCount, 20));
		Option.Instance.m_isPlayedTutorialTCG = true;
		Popups();
		new GameObject("KochavaManager").AddComponent<KochavaManager>();
		return GameFixture.Server.State.Players.Values.First(p => p.Name == name);
	}

	// The store opened from its manager: the goods and the shop list, split into the tabs.
	static void OpenStore()
	{
		new GameObject("StoreManager").AddComponent<StoreManager>().OpenStore(0);
		Assert.True(GameFixture.RunUntil(() => Global.Instance.m_shopData.dicShopInfo.Count == 4, 5));
	}

	static PopupStoreBuy BuyPopup(uint shopId)
	{
		ShopInfo info = Global.Instance.m_shopData.dicShopInfo.Values.SelectMany(l => l).First(s => s.shop.id == shopId);
		StoreItem item = new GameObject("StoreItem").AddComponent<StoreItem>();
		item.ShopInfo = info;
		item.Index = Global.Instance.m_shopData.dicShopInfo[(byte)(info.shop.index + 1)].IndexOf(info);
		PopupStoreBuy buy = new GameObject("PopupStoreBuy").AddComponent<PopupStoreBuy>();
		buy.Item = item;
		EngineLoop.RunFrame();
		return buy;
	}

	// The popups' art is missing: the blank placeholders get the parts PopupManager reads, so a handler that opens
	// one goes on (a handler that throws would leave the web client waiting on its request).
	static void Popups()
	{
		GameObject store = (GameObject)Resources.Load("UI/Prefabs/Popup/PopupStore");
		if (store.GetComponent<UIPanel>() == null)
		{
			store.AddComponent<UIPanel>();
			PopupStore popupStore = store.AddComponent<PopupStore>();
			popupStore.m_contentList = popupStore.m_buttonList = new GameObject[0];
		}
		GameObject popup = (GameObject)Resources.Load("UI/Prefabs/Popup/PopupDefault");
		if (popup.GetComponent<UIPanel>() == null)
		{
			popup.AddComponent<UIPanel>();
			popup.AddComponent<PopupEvent>();
			foreach (string part in new[] { "Subject", "Description", "Left", "Center", "Right" })
			{
				new GameObject("Label_" + part, typeof(UILabel)).transform.parent = popup.transform;
				new GameObject("Button_" + part).transform.parent = popup.transform;
			}
		}
	}

	// The texts of the popup on top.
	static string TopPopup()
	{
		Transform top = PopupManager.Instance.transform.Cast<Transform>().Last(t => t.GetComponent<PopupEvent>() != null);
		return top.gameObject.FindChildObject("Label_Subject").GetComponent<UILabel>().text + "|" + top.gameObject.FindChildObject("Label_Description").GetComponent<UILabel>().text;
	}

	[Fact]
	public void CpPurchaseChangesTheAccountAndBringsRewardsAndTooLittleCpIsRefused()
	{
		Player p = LogIn();
		OpenStore();
		Assert.Equal(new[] { 2 }, Global.Instance.m_shopData.dicShopInfo[0].Select(s => (int)s.shop.id));
		Assert.Equal(new[] { 1, 4 }, Global.Instance.m_shopData.dicShopInfo[2].Select(s => (int)s.shop.id));
		Assert.Equal(new[] { 3 }, Global.Instance.m_shopData.dicShopInfo[3].Select(s => (int)s.shop.id));
		int ap = Global.Instance.AccountInfo.ap;

		BuyPopup(1).OnClick_Buy();
		Assert.True(GameFixture.RunUntil(() => Global.Instance.AccountInfo.cp == 15, 5));
		Assert.Equal(15u, p.account.m_CP);
		Assert.Equal(10u, Global.Instance.m_runShopData.runShopResult.Single().AP);
		Assert.Equal(ap + 10, Global.Instance.AccountInfo.ap);
		Assert.Equal("Gift box|10 AP", TopPopup());

		BuyPopup(4).OnClick_Buy();
		EngineLoop.RunFrames(10);
		Assert.Equal(15u, p.account.m_CP);
		Assert.Empty(p.shopPeriod);
		Assert.Equal("Notice|Not enough CP.", TopPopup());
	}

	[Fact]
	public void CashPurchaseStaysUnpaidUnlessPaidAndThenTheServerRefusesTheReceiptWhichIsKeptAndSentAgain()
	{
		LogIn();
		OpenStore();
		PopupStoreBuy buy = BuyPopup(3);
		int popups = PopupManager.Instance.transform.childCount;

		buy.OnClick_Buy();
		EngineLoop.RunFrames(10);
		Assert.False(PlayerPrefs.HasKey(PopupStoreBuy.PREFS_IAP_ITEM_ID));
		Assert.Equal(popups, PopupManager.Instance.transform.childCount);

		Soomla.Store.StoreInventory.PayNextPurchase("order-1");
		buy.OnClick_Buy();
		Assert.True(GameFixture.RunUntil(() => PopupManager.Instance.transform.childCount == popups + 1, 5));
		Assert.Equal("Store(7005)|The payment could not be verified.", TopPopup());
		Assert.Equal(3, PlayerPrefs.GetInt(PopupStoreBuy.PREFS_IAP_ITEM_ID));
		Assert.Contains("order-1", PlayerPrefs.GetString(PopupStoreBuy.PREFS_IAP_PAYLOAD));

		Soomla.Store.StoreInventory.PayNextPurchase("order-2");
		buy.OnClick_Buy();
		Assert.True(GameFixture.RunUntil(() => PopupManager.Instance.transform.childCount == popups + 2, 5));
		Assert.Contains("order-1", PlayerPrefs.GetString(PopupStoreBuy.PREFS_IAP_PAYLOAD));
	}
}
