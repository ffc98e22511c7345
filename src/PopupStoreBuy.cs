/*
 * Shows one store entry in a purchase popup and carries out its purchase. SetItem fills the icon,
 * localized name and price. payType 1 entries are bought through the Soomla store, and the
 * market-purchase event reaches the static IAP_EventHandler. payType 0 entries are paid from cp
 * plus bonus_cp with a direct RunShop request. A completed market purchase stays in two
 * PlayerPrefs keys until a RunShop response deletes them, and OnClick_Buy resends that saved pair
 * instead of buying again. After a RunShop response the popup closes, rewards are shown, and the
 * limited store list may reload.
 */
using UnityEngine;
using System;

public class PopupStoreBuy : MonoBehaviour
{
	/// <summary>
	/// PlayerPrefs keys shared with IAP_EventHandler: written in onMarketPurchase, read in
	/// OnClick_Buy, deleted by both OnResRunShop callbacks.
	/// </summary>
	public const string PREFS_IAP_ITEM_ID = "PLAYER_PREFS_IAP_ITEM_ID";
	public const string PREFS_IAP_PAYLOAD = "PLAYER_PREFS_IAP_PAYLOAD";

	public Transform  iconRoot;
	public UILabel    nameLabel;
	public UILabel    priceLabel;
	
	public GameObject apMark;
	
	/// <summary>
	/// A static field, so the constructor subscribes the store event handlers once for the class,
	/// however many popups are opened.
	/// </summary>
	static IAP_EventHandler  eventHandler = new IAP_EventHandler();
	
	/// <summary>
	/// Stays null until Initialize runs, and the null check makes SoomlaStore.Initialize run once.
	/// OnClick_Buy indexes its goods, so a payType 1 purchase relies on Start having called
	/// Initialize.
	/// </summary>
	static StoreGoodsAsset storeAssets = null;

	StoreItem         m_storeItem;
	public Common.ShopInfo  ShopInfo    { get{ return this.Item.ShopInfo; } }
	public StoreItem       Item    { get{ return this.m_storeItem; }    set{ this.m_storeItem = value; } }

	public void SetItem( StoreItem item )
	{
		this.Item = item;

		this.SetUI();
	}

	public static void Initialize()
	{
		if( storeAssets == null )
		{
			storeAssets = new StoreGoodsAsset();
			Soomla.Store.SoomlaStore.Initialize( storeAssets );
		}
	}


	// Use this for initialization
	void Start ()
	{
		if( this.ShopInfo.data.payType == 1 )
		{
			Initialize();
		}
	}

	void SetUI()
	{
		string iconName = this.ShopInfo.data.iconName;
		string name = this.ShopInfo.data.names[ (int)Singleton<Option>.Instance.m_currentLanguage ];
		string price = this.ShopInfo.data.Price.ToString();
		
		if( this.ShopInfo.data.payType == 1 )
		{
			// For payType 1 the shown price comes from StoreManager by product id, and data.Price
			// is ignored. For example, 4.99 formats as "$4.99" and 3 as "$3.00". The apMark is
			// hidden here and shown for every other payType.
			float cashPrice = DontDestroy<StoreManager>.Instance.GetPrice( this.ShopInfo.iap.productId );
			price = string.Format( "${0:0.00}", cashPrice );
			
			this.apMark.SetActive( false );
		}
		else
		{
			this.apMark.SetActive( true );
		}
		
		
		GameObject iconPrefab = null;
		
		if( !string.IsNullOrEmpty( iconName ) )
		{
			iconPrefab = Resources.Load( "UI/Prefabs/StoreIcon/" + iconName ) as GameObject;
			if( iconPrefab != null )
			{
				GameObject icon = Instantiate( iconPrefab ) as GameObject;
				
				icon.transform.parent = this.iconRoot;
				
				Util.InitTransform( icon.transform );
			}
		}
		
		// Shows the text after the first ';' of the localized name, so "a;b" shows "b". An entry
		// with no ';' splits into one element, and index 1 then throws.
		this.nameLabel.text = name.Split(';')[ 1 ];
		this.priceLabel.text = price;
	}
	
	public void OnClick_Close()
	{
		DontDestroy<PopupManager>.Instance.ClosePopup();
	}
	
	public void OnClick_Buy()
	{
		
		if( this.ShopInfo.data.payType == 1 )
		{
			// A saved id above zero together with a non-empty saved receipt is an earlier market
			// purchase whose keys no RunShop response has deleted yet. That pair is resent instead
			// of starting a new purchase.
			uint pendingId = (uint)PlayerPrefs.GetInt( PREFS_IAP_ITEM_ID, 0 );
			string pendingPayload = PlayerPrefs.GetString( PREFS_IAP_PAYLOAD, string.Empty );

			if( pendingId > 0 && !string.IsNullOrEmpty( pendingPayload ) )
			{
				DontDestroy<SendPacket>.Instance.ReqRunShop( pendingId, pendingPayload, this.OnResRunShop);
			}
			else
			{
				// The loading popup stays open until onMarketPurchase or onMarketPurchaseCancelled
				// closes it.
				DontDestroy<PopupManager>.Instance.OpenPopupNetworkLoading();

				// The goods list is indexed by Item.Index, so that index must match the goods
				// order in StoreGoodsAsset.
				Soomla.Store.StoreInventory.BuyItem( ( (Soomla.Store.PurchasableVirtualItem)storeAssets.GetGoods()[ this.Item.Index ] ).ItemId );
			}
		}
		else if( this.ShopInfo.data.payType == 0 )
		{
			// Regular and bonus CP together must cover the price.
			if( Singleton<Global>.Instance.AccountInfo.info.cp+Singleton<Global>.Instance.AccountInfo.info.bonus_cp < this.ShopInfo.data.Price )
			{
				// Worked case: cp 50 plus bonus_cp 30 against a price of 100 gives 80 < 100, so
				// this popup opens and no request is sent.
				DontDestroy<PopupManager>.Instance.OpenPopupDefault( 226, 230, null, "Popup_00005" );
				return;
			}

            // Until m_isPlayedTutorialTCG is set, TutorialMenuManager gets PanelDepth(1008) and
            // DisableUI before the request goes out.
            if (!Singleton<Option>.Instance.m_isPlayedTutorialTCG)
            {
                DontDestroy<TutorialMenuManager>.Instance.PanelDepth(1008);
                DontDestroy<TutorialMenuManager>.Instance.DisableUI();
            }
			DontDestroy<SendPacket>.Instance.ReqRunShop( this.ShopInfo.data.id, string.Empty, this.OnResRunShop );
		}
		
		return;
	}

	bool OnResRunShop( object result )
	{
		// Looks the entry up again by data.id and uses the part of names[0] before the first ';'
		// as the event name. Category 1 fires Buy_AP, category 0 fires Buy_CardPack, and any other
		// category fires nothing.
		Common.ShopInfo shopInfo = Singleton<Global>.Instance.m_shopData.dicShop[this.ShopInfo.data.id];
		string eventName = shopInfo.data.names[ 0 ].Split(';')[0];
		if( this.ShopInfo.data.category == 1 ) DontDestroy<KochavaManager>.Instance.FireEvent( KochavaManager.eEvent.Buy_AP, eventName );
		else if( this.ShopInfo.data.category == 0 ) DontDestroy<KochavaManager>.Instance.FireEvent( KochavaManager.eEvent.Buy_CardPack, eventName );
		
		PlayerPrefs.DeleteKey( PREFS_IAP_ITEM_ID );
		PlayerPrefs.DeleteKey( PREFS_IAP_PAYLOAD );
		
		// Cleared here so OnResShopList opens a period reward pack only if something sets
		// runShopPeriod again after this point.
		Singleton<Global>.Instance.m_runShopPeriodData.runShopPeriod = null;
		DontDestroy<PopupManager>.Instance.ClosePopup();
		
		// If runShopResult has entries, the reward pack opens and the list reloads at once. If it
		// is empty, the period request goes first and its callback reloads the list.
		if( Singleton<Global>.Instance.m_runShopData.runShopResult.Count > 0 )
		{
			DontDestroy<PopupManager>.Instance.OpenGetRewardPack( Singleton<Global>.Instance.m_runShopData.runShopResult );
			ReqShopList();
		}
		else
		{
			DontDestroy<SendPacket>.Instance.ReqRunShopPeriod( this.OnResRunShopPeriod );
		}
		
		return true;
	}
	
	bool OnResRunShopPeriod( object result )
	{
		// 정기 판매 끝나면 다시 리스트 조회
		ReqShopList();

		return true;
	}
	
	/// <summary>
	/// Does nothing unless the limited store scroll view exists and is active. The period-reward
	/// popup in OnResShopList therefore only appears while that view is shown.
	/// </summary>
	void ReqShopList()
	{
		if( SingletonMonoBehaviour<StoreLimitedScrollView>.Instance != null && SingletonMonoBehaviour<StoreLimitedScrollView>.Instance.gameObject.activeSelf )
		{
			SingletonMonoBehaviour<StoreLimitedScrollView>.Instance.Clear();
			DontDestroy<SendPacket>.Instance.ReqShopList( this.OnResShopList );
		}
	}
	
	bool OnResShopList( object result )
	{
		if( SingletonMonoBehaviour<StoreLimitedScrollView>.Instance != null && SingletonMonoBehaviour<StoreLimitedScrollView>.Instance.gameObject.activeSelf )
		{
			SingletonMonoBehaviour<StoreLimitedScrollView>.Instance.Refresh();
		}
		
		if( Singleton<Global>.Instance.m_runShopPeriodData.runShopPeriod != null &&
		    Singleton<Global>.Instance.m_runShopPeriodData.runShopPeriod.Count > 0 )
		{
			DontDestroy<PopupManager>.Instance.OpenGetRewardPack( Singleton<Global>.Instance.m_runShopPeriodData.runShopPeriod );
		}
		
		return true;
	}
}

/// <summary>
/// Its only instance is PopupStoreBuy's static field, and its constructor subscribes every handler
/// below to Soomla StoreEvents.
/// </summary>
public class IAP_EventHandler {



	public IAP_EventHandler() {
		Soomla.Store.StoreEvents.OnMarketPurchase += this.onMarketPurchase;
		Soomla.Store.StoreEvents.OnMarketRefund += this.onMarketRefund;
		Soomla.Store.StoreEvents.OnItemPurchased += this.onItemPurchased;
		Soomla.Store.StoreEvents.OnGoodEquipped += this.onGoodEquipped;
		Soomla.Store.StoreEvents.OnGoodUnEquipped += this.onGoodUnequipped;
		Soomla.Store.StoreEvents.OnGoodUpgrade += this.onGoodUpgrade;
		Soomla.Store.StoreEvents.OnBillingSupported += this.onBillingSupported;
		Soomla.Store.StoreEvents.OnBillingNotSupported += this.onBillingNotSupported;
		Soomla.Store.StoreEvents.OnMarketPurchaseStarted += this.onMarketPurchaseStarted;
		Soomla.Store.StoreEvents.OnItemPurchaseStarted += this.onItemPurchaseStarted;
		Soomla.Store.StoreEvents.OnUnexpectedErrorInStore += this.onUnexpectedErrorInStore;
		Soomla.Store.StoreEvents.OnCurrencyBalanceChanged += this.onCurrencyBalanceChanged;
		Soomla.Store.StoreEvents.OnGoodBalanceChanged += this.onGoodBalanceChanged;
		Soomla.Store.StoreEvents.OnMarketPurchaseCancelled += this.onMarketPurchaseCancelled;
		Soomla.Store.StoreEvents.OnRestoreTransactionsStarted += this.onRestoreTransactionsStarted;
		Soomla.Store.StoreEvents.OnRestoreTransactionsFinished += this.onRestoreTransactionsFinished;
		Soomla.Store.StoreEvents.OnSoomlaStoreInitialized += this.onSoomlaStoreInitialized;
		Soomla.Store.StoreEvents.OnMarketItemsRefreshStarted += this.onMarketItemsRefreshStarted;
		Soomla.Store.StoreEvents.OnMarketItemsRefreshFinished += this.onMarketItemsRefreshFinished;
		Soomla.Store.StoreEvents.OnIabServiceStarted += this.onIabServiceStarted;
		Soomla.Store.StoreEvents.OnIabServiceStopped += this.onIabServiceStopped;
	}


	public void onMarketItemsRefreshStarted () {
	}
	
	public void onMarketItemsRefreshFinished (System.Collections.Generic.List<Soomla.Store.MarketItem> marketItems) {
	}
	
	/// <summary>
	/// Runs after a successful market purchase. It closes the loading popup opened by OnClick_Buy,
	/// logs the item id and each extraInfo key, fires a Buy_Bills event, then delivers the purchase
	/// with ReqRunShop.
	/// </summary>
	public void onMarketPurchase (Soomla.Store.PurchasableVirtualItem pvi, string payload, System.Collections.Generic.Dictionary<string, string> extraInfo) {
		DontDestroy<PopupManager>.Instance.ClosePopupNetworkLoading( true );
		
		Util.Log( "구매 성공 : " + pvi.ItemId );
		foreach( string key in extraInfo.Keys )
		{
			Util.Log( "key : " + key );
		}
		
		uint shopId = 0;
		string receipt = string.Empty;

		// Description must hold a plain unsigned number, or uint.Parse throws. The id is saved
		// before the request so OnClick_Buy can resend it.
		shopId = uint.Parse(pvi.Description);

		PlayerPrefs.SetInt( PopupStoreBuy.PREFS_IAP_ITEM_ID, (int)shopId );
		
		// Without an originalJson entry the receipt stays empty and no payload is saved, so
		// OnClick_Buy's resend check stays false.
		if( extraInfo.ContainsKey( "originalJson" ) )
		{
			receipt = extraInfo[ "originalJson" ];
			PlayerPrefs.SetString( PopupStoreBuy.PREFS_IAP_PAYLOAD, receipt );
		}
		
		Common.ShopInfo shopInfo = Singleton<Global>.Instance.m_shopData.dicShop[shopId];
		string eventName = shopInfo.data.names[ 0 ].Split(';')[0];
		DontDestroy<KochavaManager>.Instance.FireEvent( KochavaManager.eEvent.Buy_Bills, eventName );
		
		DontDestroy<SendPacket>.Instance.ReqRunShop( shopId, receipt, this.OnResRunShop );
	}

	/// <summary>
	/// Unlike PopupStoreBuy.OnResRunShop, this opens the reward pack without checking runShopResult
	/// for entries and does not reload the shop list.
	/// </summary>
	bool OnResRunShop( object result )
	{
		PlayerPrefs.DeleteKey( PopupStoreBuy.PREFS_IAP_ITEM_ID );
		PlayerPrefs.DeleteKey( PopupStoreBuy.PREFS_IAP_PAYLOAD );
		
		DontDestroy<PopupManager>.Instance.ClosePopup();
		DontDestroy<PopupManager>.Instance.OpenGetRewardPack( Singleton<Global>.Instance.m_runShopData.runShopResult );

		return true;
	}
	
	/// <summary>
	/// This handler and every one below it have empty bodies, except onMarketPurchaseCancelled.
	/// </summary>
	public void onMarketRefund (Soomla.Store.PurchasableVirtualItem pvi) {
	}
	public void onItemPurchased (Soomla.Store.PurchasableVirtualItem pvi, string payload) {
	}
	public void onGoodEquipped (Soomla.Store.EquippableVG good) {
	}
	public void onGoodUnequipped (Soomla.Store.EquippableVG good) {
	}
	public void onGoodUpgrade (Soomla.Store.VirtualGood good, Soomla.Store.UpgradeVG upgrade) {
	}
	public void onBillingSupported () {
	}
	public void onBillingNotSupported () {
	}
	public void onMarketPurchaseStarted (Soomla.Store.PurchasableVirtualItem pvi) {
	}
	public void onItemPurchaseStarted (Soomla.Store.PurchasableVirtualItem pvi) {
	}
	/// <summary>
	/// Closes the loading popup that OnClick_Buy opened when the purchase is cancelled in the
	/// market.
	/// </summary>
	public void onMarketPurchaseCancelled (Soomla.Store.PurchasableVirtualItem pvi) {
		DontDestroy<PopupManager>.Instance.ClosePopupNetworkLoading( true );
	}
	public void onUnexpectedErrorInStore (string message) {
	}
	public void onCurrencyBalanceChanged (Soomla.Store.VirtualCurrency currency, int balance, int amountAdded) {
	}
	public void onGoodBalanceChanged (Soomla.Store.VirtualGood good, int balance, int amountAdded) {
	}
	public void onRestoreTransactionsStarted () {
	}
	public void onRestoreTransactionsFinished (bool success) {
	}
	public void onSoomlaStoreInitialized () {
	}
	public void onIabServiceStarted () {
	}
	public void onIabServiceStopped () {
	}
}
