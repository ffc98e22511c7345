/*
 * Receives the account service's replies from ClientWeb and turns each one into updates of the
 * shared Global state, then runs the SendPacket callback registered under that reply's name. The
 * constructor wires a request sender and this receiver into the same ClientWeb, so requests go out
 * through Send or proxy and their replies come back here. Success handlers that carry an
 * AccountInfo refresh it in Global before the callback runs, so callbacks read current data. Error
 * handlers open a network-error popup, and most of them log first; they return false, while
 * success handlers return true.
 */
using UnityEngine;
using System.Collections.Generic;

public class ServiceAccount : Account_Res.Receiver, IWebClientAliveEvent, Account_Res.RmiInterface {
	private ClientWeb m_clientWeb;
	private Account_Req.Sender m_send;
	
	/// <summary>
	/// The sender must exist before AttachSend is called, and this object is attached as the
	/// receiver, so one ClientWeb carries both directions for this service.
	/// </summary>
	public ServiceAccount( ClientWeb clientWeb ) {
		m_send = new Account_Req.Sender();
		
		m_clientWeb = clientWeb;
		m_clientWeb.AttachSend( m_send );
		m_clientWeb.AttachRecv( this );
		
		// Binds this object as the RMI interface, so each incoming reply is dispatched to the
		// matching Res method below.
		SetRmiCall( this, null );
	}
	
	/// <summary>
	/// Send and proxy return the same sender instance under two names.
	/// </summary>
	public Account_Req.RmiInterface Send {
		get {
			return m_send;
		}
	}	

	public Account_Req.RmiInterface proxy { get { return m_send; } }
				
	/// <summary>
	/// Neither alive state changes anything in this service; both cases only break.
	/// </summary>
	public void OnAliveEvent (ClientWeb.AliveType aliveType)
	{
			switch( aliveType )
			{
			case ClientWeb.AliveType.ENABLE_ALIVE_PACKET:
			break;
			
			case ClientWeb.AliveType.DISABLE_ALIVE_PACKET:
			break;
			}
	}
	
	/// <summary>
	/// The refresh runs before the callback, so a callback that reads Global sees the account data
	/// from this reply.
	/// </summary>
	public bool ResAccount(Api.IRmiContext rmiContext, Common.AccountInfo account)
	{
		// tGlobal의 데이터 갱신.
		Global.Instance.RefreshAccountInfo(account);
		
		// 추가 사항시. 추가해줌. 순수하게 Response값 이상 확장하는것은 하지말자. protocol 받는 곳이 넓어지면 위험해지니까.
		
		SendPacket.Instance.ExecuteCallback("ResAccount", account);
				
		return true;
	}
	
	/// <summary>
	/// The error is passed both as its int value and as its name, and the popup gets no confirm
	/// callback here.
	/// </summary>
	public bool ResAccountError(Api.IRmiContext rmiContext, Common.EErrorCode error)
	{
		Util.LogWarning("ResAccountError:" + error);
		
		PopupManager.Instance.OpenPopupNetworkError((int)error, "ResAccountError", error.ToString(), null);
		
		return false;
	}
	
	/// <summary>
	/// Only the first timeout opens the popup. Later timeouts return at once because
	/// m_sessionTimeOut is never reset here. Confirming the popup closes every popup, drops the
	/// pending reply callbacks and loads the OTPError scene.
	/// </summary>
	public bool ResSessionTimeOut(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		Util.LogWarning("ResSessionTimeOut:" + _error);
		
		// Session 접속 끊김
		// 모든 동작 중단, 앱 재시작 유도
		if(Global.Instance.m_sessionTimeOut == true)
			return false;
		
		Global.Instance.m_sessionTimeOut = true;
		
		PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResSessionTimeOut", _error.ToString(), delegate(){
			PopupManager.Instance.ClosePopupAll();
			SendPacket.Instance.ClearCallback();
			
			Application.LoadLevel("OTPError");
		});
		
		return false;
	}
	
	/// <summary>
	/// The gap is server time minus local time. For example, server 12:00:05 and local 12:00:00
	/// gives +5000 ms, and a local clock ahead of the server gives a negative value.
	/// </summary>
	public bool ResSyncTime(Api.IRmiContext rmiContext, System.DateTime _castTime)
	{
		// 서버 시간과.. 로컬시간(시간에 따라 변하는 gui 때문에. 하다 말았음.) 사이 Gap 정보를 만들자.
		System.TimeSpan deltaTime = _castTime - System.DateTime.Now;
		
		// The cast to long drops any fraction of a millisecond.
		Global.Instance.SetServerTime((long)deltaTime.TotalMilliseconds);
		
		SendPacket.Instance.ExecuteCallback("ResSyncTime", _castTime);
		
		return true;
	}

	/// <summary>
	/// Nothing is cached in Global; the list goes straight to the callback.
	/// </summary>
	public bool ResCardList(Api.IRmiContext _rmiContext, List<account.tbl_card> _cardList)
	{
		SendPacket.Instance.ExecuteCallback("ResCardList", _cardList);
		
		return true;
	}	
	
	/// <summary>
	/// The account is refreshed, but the callback receives only the upgraded card, not the account.
	/// </summary>
	public bool ResUpgradeCard(Api.IRmiContext _rmiContext, account.tbl_card _updateCardInfo, Common.AccountInfo account)
	{
		Global.Instance.RefreshAccountInfo(account);
		
		SendPacket.Instance.ExecuteCallback("ResUpgradeCard", _updateCardInfo);
		return true;
	}
	
	public bool ResCardDeckList(Api.IRmiContext _rmiContext, List<account.tbl_card_deck> _cardDeckList)
	{
		SendPacket.Instance.ExecuteCallback("ResCardDeckList", _cardDeckList);
		
		return true;
	}
	
	public bool ResSetLeaderCardDeck(Api.IRmiContext _rmiContext, Common.AccountInfo account)
	{
		Global.Instance.RefreshAccountInfo(account);
		
		SendPacket.Instance.ExecuteCallback("ResSetLeaderCardDeck", account);
		
		return true;
	}
	
	public bool ResSetCardDeck(Api.IRmiContext _rmiContext, account.tbl_card_deck _updateCard)
	{
		SendPacket.Instance.ExecuteCallback("ResSetCardDeck", _updateCard);
		
		return true;
	}
	
	/// <summary>
	/// As with the upgrade reply, Global gets the account and the callback gets only the purchased
	/// deck row.
	/// </summary>
	public bool ResPurchaseCardDeck(Api.IRmiContext _rmiContext, account.tbl_card_deck _cardDeckTable, Common.AccountInfo account)
	{
		Global.Instance.RefreshAccountInfo(account);
		
		SendPacket.Instance.ExecuteCallback("ResPurchaseCardDeck", _cardDeckTable);
		
		return true;
	}
	
	/// <summary>
	/// No callback is run for this reply, so nothing waiting on "ResCardBookMark" is invoked.
	/// </summary>
	public bool ResCardBookMark(Api.IRmiContext _rmiContext, long _cardDeckID, bool _BookMarkSetting)
	{
		return true;
	}
	
	/// <summary>
	/// Both fields of the shared m_cardDeckBuffListData are overwritten, and that same Global
	/// object is passed on, so a listener that keeps it sees later replies' values too.
	/// </summary>
	public bool ResCardDeckBuffList(Api.IRmiContext _rmiContext, uint _card_deck_id, List<account.tbl_card_deck_buff> _card_deck_buff_list)
	{
		Global.Instance.m_cardDeckBuffListData.useBuffCount = _card_deck_id;
		Global.Instance.m_cardDeckBuffListData.cardDeckBuffList = _card_deck_buff_list;
		
		SendPacket.Instance.ExecuteCallback("ResCardDeckBuffList", Global.Instance.m_cardDeckBuffListData);
		
		return true;
	}
	
	public bool ResSetCardDeckBuff(Api.IRmiContext _rmiContext, account.tbl_card_deck _updateCard)
	{
		SendPacket.Instance.ExecuteCallback("ResSetCardDeckBuff", _updateCard);
		
		return true;
	}
	
	/// <summary>
	/// Unlike most error handlers here, nothing is logged before the popup.
	/// </summary>
	public bool ResCardError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResCardError", _error.ToString(), null);
		
		return false;
	}
	
	/// <summary>
	/// Network loading is switched on before the refresh and the callback, so it is already on when
	/// the callback runs.
	/// </summary>
	public bool ResTcgPlay(Api.IRmiContext _rmiContext, Common.AccountInfo account)
	{
		PopupManager.Instance.SetUseNetworkLoading(true);
		
		Global.Instance.RefreshAccountInfo(account);
		
		SendPacket.Instance.ExecuteCallback("ResTcgPlay", account);
		
		return true;
	}
	
	/// <summary>
	/// The callback takes a single payload, so the enemy and both decks are bundled into one
	/// ResStartTcgBattle object.
	/// </summary>
	public bool ResStartTcgBattle(Api.IRmiContext _rmiContext, Common.EnemyInfo _enemyInfo, Common.CardDeckInfo _leaderCardDeck, Common.CardDeckInfo _cardDeck, Common.AccountInfo account)
	{
		Global.Instance.RefreshAccountInfo(account);
		
		ResData.ResStartTcgBattle resStartTcgBattle = new ResData.ResStartTcgBattle();
		resStartTcgBattle.enemyInfo = _enemyInfo;
		resStartTcgBattle.leaderCardDeck = _leaderCardDeck;
		resStartTcgBattle.cardDeck = _cardDeck;
		
		SendPacket.Instance.ExecuteCallback("ResStartTcgBattle", resStartTcgBattle);

		return true;
	}

	/// <summary>
	/// m_getAP must be computed before RefreshAccountInfo replaces the cached account. For example,
	/// an old ap of 100 and a new ap of 130 give 30, while a new ap of 90 gives 0, never a negative
	/// gain.
	/// </summary>
	public bool ResEndTcgBattle(Api.IRmiContext _rmiContext, byte _ETcgResultType, game.tbl_match _match, Common.AccountInfo account)
	{
		if(account.nickInfo.ap > Global.Instance.accountInfo.nickInfo.ap)
		{
			Global.Instance.m_getAP = account.nickInfo.ap - Global.Instance.accountInfo.nickInfo.ap;
		}
		else
		{
			Global.Instance.m_getAP = 0;
		}
		
		Global.Instance.RefreshAccountInfo(account);
		
		ResData.ResEndTcgBattle resEndTcgBattle = new ResData.ResEndTcgBattle();
		// The result arrives as a raw byte and is cast straight to ETcgResultType.
		resEndTcgBattle.ETcgResultType = (Common.ETcgResultType)_ETcgResultType;
		resEndTcgBattle.match = _match;
		
		SendPacket.Instance.ExecuteCallback("ResEndTcgBattle", resEndTcgBattle);
		return true;
	}
	
	public bool ResTcgBattleError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResTcgBattleError", _error.ToString(), null);
		
		return false;
	}

	public bool ResGiftBoxCount(Api.IRmiContext _rmiContext, uint _count)
	{
		// The server's count replaces the local counter, which the receive handlers later
		// decrease.
		Global.Instance.m_NewGiftBoxCount = (int)_count;
		
		SendPacket.Instance.ExecuteCallback("ResGiftBoxCount", _count);
		
		return true;
	}
	
	public bool ResGiftBoxList(Api.IRmiContext _rmiContext, List<account.tbl_gift_box> _giftBox)
	{
		SendPacket.Instance.ExecuteCallback("ResGiftBoxList", _giftBox);
		
		return true;
	}
	
	/// <summary>
	/// Cards are flagged and the counter is reduced here, before the callback runs. For example, a
	/// counter of 5 and 2 received items leave 3.
	/// </summary>
	public bool ResRecvGiftBox(Api.IRmiContext _rmiContext, bool _isLastData, List<account.tbl_gift_box> _getItemList, Common.AccountInfo account)
	{
		// 유저 정보 갱신.
		Global.Instance.RefreshAccountInfo(account);
		
		ResData.ResRecvGiftBox data = new ResData.ResRecvGiftBox();
		data.isLastData = _isLastData;
		data.lstGetItem = new List<object>();
		// The entries are copied into an object list for the ResData payload; the entries
		// themselves are shared with _getItemList.
		for(int i=0; i<_getItemList.Count; ++i)
		{			
			data.lstGetItem.Add(_getItemList[i]);
		}
		
		CheckNewCardFlag(_getItemList);
		
		Global.Instance.m_NewGiftBoxCount -= _getItemList.Count;
		
		SendPacket.Instance.ExecuteCallback("ResRecvGiftBox", data);
		
		return true;
	}

	/// <summary>
	/// Only entries whose type is 0 and whose item_id is non-zero go into NewCardCheck, and Save
	/// runs once after the loop, even when nothing was added.
	/// </summary>
	void CheckNewCardFlag(List<account.tbl_gift_box> _itemList)
	{
		for(int index=0; index<_itemList.Count; ++index)
		{
			if(_itemList[index].type == 0)
			{
				if(_itemList[index].item_id != 0)
				{
					NewCardCheck.Instance.Add(_itemList[index].item_id);
				}				
			}
		}
		
		NewCardCheck.Instance.Save();
	}
	
	/// <summary>
	/// Matches on a non-null m_cardDeck with a non-zero card_id, and like the gift-box overload, it
	/// saves once per call whatever the count.
	/// </summary>
	void CheckNewCardFlag(List<Common.RewardPack> _itemList)
	{
		// 적용.
		for(int index=0; index<_itemList.Count; ++index)
		{
			if(_itemList[index].m_cardDeck != null)
			{
				if(_itemList[index].m_cardDeck.card_id != 0)
				{
					NewCardCheck.Instance.Add(_itemList[index].m_cardDeck.card_id);
				}
			}
		}
		
		NewCardCheck.Instance.Save();
	}
	
	/// <summary>
	/// Works the same way as ResRecvGiftBox, but the callback name is different, so each request's
	/// listener gets its own reply.
	/// </summary>
	public bool ResRecvTotalGiftBox(Api.IRmiContext _rmiContext, bool _isLastData, List<account.tbl_gift_box> _getItemList, Common.AccountInfo account)
	{
		// 유저 정보 갱신.
		Global.Instance.RefreshAccountInfo(account);

		ResData.ResRecvGiftBox data = new ResData.ResRecvGiftBox();
		data.isLastData = _isLastData;
		data.lstGetItem = new List<object>();
		for(int i=0; i<_getItemList.Count; ++i)
		{
			data.lstGetItem.Add(_getItemList[i]);
		}
		
		CheckNewCardFlag(_getItemList);
		
		Global.Instance.m_NewGiftBoxCount -= _getItemList.Count;
		
		SendPacket.Instance.ExecuteCallback("ResRecvTotalGiftBox", data);
		return true;
	}

	public bool ResGiftBoxError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		Util.LogWarning("ResGiftBoxError:" + _error);
		PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResGiftBoxError", _error.ToString(), null);
		
		return false;
	}	

	public bool ResStoryList(Api.IRmiContext _rmiContext, List<account.tbl_story> _storyList)
	{
		// 임시로 스토리 모드는 소멸.
		return true;
	}
	
	/// <summary>
	/// Global and the callback hold the same list instance.
	/// </summary>
	public bool ResMapList(Api.IRmiContext _rmiContext, List<account.tbl_map> _mapList)
	{
		Global.Instance.m_mapListData.mapList = _mapList;
			
		SendPacket.Instance.ExecuteCallback("ResMapList", _mapList);
		
		return true;
	}
	
	public bool ResStageList(Api.IRmiContext _rmiContext, List<account.tbl_stage> _stageList)
	{
		Global.Instance.m_stageListData.stageList = _stageList;
		
		SendPacket.Instance.ExecuteCallback("ResStageList", _stageList);
		
		return true;
	}
	
	/// <summary>
	/// The stage and the enemy deck are bundled because the callback takes one payload.
	/// </summary>
	public bool ResEnterStage(Api.IRmiContext _rmiContext, account.tbl_stage _stageInfo, Common.CardDeckInfo _enemyCardDeckInfo, Common.AccountInfo account)
	{
		Global.Instance.RefreshAccountInfo(account);
		
		ResData.ResEnterStage data = new ResData.ResEnterStage();
		data.stageInfo = _stageInfo;
		data.enemyCardDeckInfo = _enemyCardDeckInfo;
		
		SendPacket.Instance.ExecuteCallback("ResEnterStage", data);
		
		return true;
	}
	
	public bool ResCompleteStage(Api.IRmiContext _rmiContext, account.tbl_stage _stageInfo, List<Common.RewardPack> _getItemList, Common.AccountInfo account)
	{
		// 정보 갱신.
		Global.Instance.RefreshAccountInfo(account);
		
		ResData.ResCompleteStage resCompleteStage = new ResData.ResCompleteStage();
		resCompleteStage.stageInfo = _stageInfo;
		resCompleteStage.lstGetItem = _getItemList;
		
		// lstGetItem is the same list that is flagged here, so the callback's payload and the
		// flagged rewards are one object.
		CheckNewCardFlag(_getItemList);
		
		SendPacket.Instance.ExecuteCallback("ResCompleteStage", resCompleteStage);
		return true;
	}
	
	/// <summary>
	/// Like ResTcgPlay, this turns network loading on before it refreshes the account.
	/// </summary>
	public bool ResStagePlay(Api.IRmiContext _rmiContext, Common.AccountInfo account)
	{
		// 정보 갱신.
		PopupManager.Instance.SetUseNetworkLoading(true);
		Global.Instance.RefreshAccountInfo(account);
		
		SendPacket.Instance.ExecuteCallback("ResStagePlay", account);
		
		return true;
	}

	/// <summary>
	/// The corps list replaces Global's copy; CheckTime is not stored or passed on.
	/// </summary>
	public bool ResVigilanteCorps(Api.IRmiContext _rmiContext, List<account.tbl_vigilante_corps> VigilanteCorps, account.tbl_vigilante_corps_check CheckTime)
	{
		Global.Instance.m_vigilanteCorps = VigilanteCorps;

		SendPacket.Instance.ExecuteCallback("ResVigilanteCorps", VigilanteCorps);
		return true;
	}
	/// <summary>
	/// This is the same as ResVigilanteCorps, but the callback name is different, so the two
	/// requests' listeners stay apart.
	/// </summary>
	public bool ResVigilanteCorpsCancel(Api.IRmiContext _rmiContext, List<account.tbl_vigilante_corps> VigilanteCorps, account.tbl_vigilante_corps_check CheckTime)
	{
		Global.Instance.m_vigilanteCorps = VigilanteCorps;

		SendPacket.Instance.ExecuteCallback("ResVigilanteCorpsCancel", VigilanteCorps);
		return true;
	}

	public bool ResStageError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		Util.LogWarning("ResStageError:" + _error);
		PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResStageError", _error.ToString(), null);
		
		return false;
	}
	
	/// <summary>
	/// No callback is run and the rewards are not recorded or flagged.
	/// </summary>
	public bool ResUseCoupon(Api.IRmiContext _rmiContext, List<Common.RewardPack> reward_pack_list)
	{
		return true;
	}
	
	public bool ResCouponError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		Util.LogWarning("ResCouponError:" + _error);
		PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResCouponError", _error.ToString(), null);
		
		return false;
	}
	
	/// <summary>
	/// Only the total count goes to Global; the callback receives the match row alone.
	/// </summary>
	public bool ResMyRankingInfo(Api.IRmiContext _rmiContext, uint all_count, game.tbl_match match)
	{
		Global.Instance.m_myRankingAllCount = all_count;
		
		SendPacket.Instance.ExecuteCallback("ResMyRankingInfo", match);
		return true;
	}
	
	/// <summary>
	/// _rankingType is not passed on, so the callback cannot tell ranking types apart from the
	/// payload alone.
	/// </summary>
	public bool ResRanking(Api.IRmiContext _rmiContext, int _rankingType, List<Common.RankingInfo> _rankingInfoList)
	{
		SendPacket.Instance.ExecuteCallback("ResRanking", _rankingInfoList);		
		return true;
	}
	
	public bool ResRankingRecord(Api.IRmiContext _rmiContext, long _targetUID, string log)
	{
		SendPacket.Instance.ExecuteCallback("ResRankingRecord", log);
		return true;
	}
	
	public bool ResRankingError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		Util.LogWarning("ResRankingError:" + _error);
		PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResRankingError", _error.ToString(), null);
		
		return false;
	}
	
	public bool ResGoogleShopGoods(Api.IRmiContext _rmiContext, string productIds)
	{		
		SendPacket.Instance.ExecuteCallback("ResGoogleShopGoods", productIds);
		
		return true;
	}
	
	/// <summary>
	/// This is a linear search by shop id. It returns false for an empty list.
	/// </summary>
	bool isShopOnlyOneList(List<account.tbl_shop_only_one> listShopOnlyOne, Common.ShopInfo shopInfo)
	{
		for(int i=0; i<listShopOnlyOne.Count; ++i)
		{
			if(listShopOnlyOne[i].shop_id == shopInfo.shop.id)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// The method rebuilds every shop view in m_shopData from one reply. The full list goes to
	/// conShop and dicShop, the shops that are on sale now and not in the only-one list go to
	/// listPiece, and then listPiece is sorted into the dicShopInfo buckets.
	/// </summary>
	public bool ResShopList(Api.IRmiContext _rmiContext, List<Common.ShopInfo> _shopInfoList, List<account.tbl_shop_only_one> _listShopOnlyOne, List<account.tbl_shop_period> _shopPeriod)
	{
		System.DateTime serverTime = Global.Instance.NowServerTime;
		Global.Instance.m_shopData.conShop = _shopInfoList;
		
		Global.Instance.m_shopData.dicShop.Clear();
		Global.Instance.m_shopData.listPiece.Clear();
		for(int i=0; i<_shopInfoList.Count; ++i)
		{
			Common.ShopInfo tempShopInfo = _shopInfoList[i];
			// Dictionary.Add throws on a duplicate key, so two shops with the same id in one reply
			// would abort the rebuild partway through.
			Global.Instance.m_shopData.dicShop.Add(tempShopInfo.shop.id, tempShopInfo);
			// Both bounds are exclusive. A shop whose start_time equals the server time exactly is
			// not yet listed, and one at exactly end_time is already dropped.
			if( serverTime.CompareTo(tempShopInfo.shop.start_time) > 0 && serverTime.CompareTo(tempShopInfo.shop.end_time) < 0)
			{
				if(!isShopOnlyOneList(_listShopOnlyOne, tempShopInfo))
				{
					Global.Instance.m_shopData.listPiece.Add(tempShopInfo);
				}
			}
		}
		Global.Instance.m_shopData.onlyOneShop		= _listShopOnlyOne;
		Global.Instance.m_shopData.periodShop		= _shopPeriod;

		// From here on, _shopInfoList refers to the filtered listPiece, so only active shops that
		// are not in the only-one list get sorted into buckets.
		_shopInfoList = Global.Instance.m_shopData.listPiece;
		
		const int convertZeroIndex = 4;
		Global.Instance.m_shopData.dicShopInfo.Clear();
		
		// Fresh lists are created under keys 0 to 3 on each call. The lookups below use a shop's
		// index or index + 1, so that key must fall within 0 to 3, or the indexer throws
		// KeyNotFoundException.
		for(int i=0; i<convertZeroIndex; ++i)
			Global.Instance.m_shopData.dicShopInfo[(byte)i] = new List<Common.ShopInfo>();
			
		for(int i=0; i<_shopInfoList.Count; ++i)
		{
			switch((Common.EShopType)_shopInfoList[i].shop.index)
			{
				// A Card shop with index n goes to key n + 1 when is_new is set and to key n
				// otherwise. AP and CP shops always go to key index + 1, and any other type is
				// left out of dicShopInfo.
				case Common.EShopType.Card:
					if(Util.ByteToBool(_shopInfoList[i].shop.is_new))
					{
						Global.Instance.m_shopData.dicShopInfo[(byte)(_shopInfoList[i].shop.index + 1)].Add(_shopInfoList[i]);	
					}
					else
					{
						Global.Instance.m_shopData.dicShopInfo[_shopInfoList[i].shop.index].Add(_shopInfoList[i]);
					}
					break;
				case Common.EShopType.AP:
					Global.Instance.m_shopData.dicShopInfo[(byte)(_shopInfoList[i].shop.index + 1)].Add(_shopInfoList[i]);
					break;
				case Common.EShopType.CP:
					Global.Instance.m_shopData.dicShopInfo[(byte)(_shopInfoList[i].shop.index + 1)].Add(_shopInfoList[i]);
					break;
			}
		}
		
		SendPacket.Instance.ExecuteCallback("ResShopList", Global.Instance.m_shopData);
		return true;
	}
	
	/// <summary>
	/// The callback receives the reward list itself, while ResRunShop below passes the whole
	/// m_runShopData object.
	/// </summary>
	public bool ResRunShopPeriod(Api.IRmiContext _rmiContext, Common.AccountInfo account
			, List<Common.RewardPack> reward_pack_list)
	{
		
		Global.Instance.RefreshAccountInfo(account);
		Global.Instance.m_runShopPeriodData.runShopPeriod = reward_pack_list;
		CheckNewCardFlag(reward_pack_list);
		Util.Log("<ResRunShopPeriod>tGlobal.Instance.m_runShopDataPeriod.reward_pack_list.Count:" + Global.Instance.m_runShopPeriodData.runShopPeriod.Count);
		SendPacket.Instance.ExecuteCallback("ResRunShopPeriod", reward_pack_list);
		return true;
	}
	
	// 상점
	public bool ResRunShop(Api.IRmiContext _rmiContext, Common.AccountInfo account
			, List<Common.RewardPack> reward_pack_list)
	{
		
		// The rewards are stored and their cards flagged before the callback, so the callback can
		// read both from Global.
		Global.Instance.RefreshAccountInfo(account);
		Global.Instance.m_runShopData.runShopResult = reward_pack_list;
		
		CheckNewCardFlag(reward_pack_list);
		
		SendPacket.Instance.ExecuteCallback("ResRunShop", Global.Instance.m_runShopData);
		return true;
	}
	
	public bool ResShopError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		Util.LogWarning("ResShopError:" + _error);
		PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResShopError", _error.ToString(), null);
		
		return false;
	}	
	
	/// <summary>
	/// The new identifier is applied and the login data is saved before the callback, so the stored
	/// login already reflects it when listeners run.
	/// </summary>
	public bool ResGoogleLogin(Api.IRmiContext _rmiContext, string _identifier)
	{
		SendPacket.Instance.ChangeGoogleLogin(_identifier);
		
		SendPacket.Instance.SaveLoginData();

		SendPacket.Instance.ExecuteCallback("ResGoogleLogin", _identifier);
		
		return true;
	}
	
	public bool ResGoogleLoginError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResGoogleLoginError", _error.ToString(), null);

		return false;
	}
	
	/// <summary>
	/// Unlike the Google reply, nothing is changed or saved here; the identifier is only forwarded.
	/// </summary>
	public bool ResAppleLogin(Api.IRmiContext _rmiContext, string _identifier)
	{
		SendPacket.Instance.ExecuteCallback("ResAppleLogin", _identifier);
		
		return true;
	}
	
	public bool ResAppleLoginError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResAppleLoginError", _error.ToString(), null);
		
		return false;
	}
	
	public bool ResFacebookLogin(Api.IRmiContext _rmiContext, string _identifier)
	{
		SendPacket.Instance.ExecuteCallback("ResFacebookLogin", _identifier);
		
		return true;
	}
	
	public bool ResFacebookRequestFriend(Api.IRmiContext _rmiContext, account.tbl_friend_invited _noFriends)
	{
		SendPacket.Instance.ExecuteCallback("ResFacebookRequestFriend", _noFriends);
		
		return true;
	}
	
	public bool ResRequestFriend(Api.IRmiContext _rmiContext, account.tbl_friend_invited _invited)
	{
		SendPacket.Instance.ExecuteCallback("ResRequestFriend", _invited);
		
		return true;
	}

	public bool ResAcceptFriend(Api.IRmiContext _rmiContext, Common.FriendInfo _friendInfo)
	{
		SendPacket.Instance.ExecuteCallback("ResAcceptFriend", _friendInfo);
		
		return true;
	}
	
	public bool ResDeleteFriend(Api.IRmiContext _rmiContext, long _friendUID)
	{
		SendPacket.Instance.ExecuteCallback("ResDeleteFriend", _friendUID);
		
		return true;
	}
	
	public bool ResFriend(Api.IRmiContext _rmiContext, Common.FriendInfo _friend)
	{
		// 프랜드 데이터 전송.(친구 상세.)
		ResData.FriendInfo friend = new ResData.FriendInfo(_friend);
		SendPacket.Instance.ExecuteCallback("ResFriend", friend);
		return true;
	}
	
	public bool ResFriendList(Api.IRmiContext _rmiContext, List<Common.FriendInfo> _friendList)
	{
		SendPacket.Instance.ExecuteCallback("ResFriendList", _friendList);
		
		return true;
	}

	/// <summary>
	/// Invited entries are added first, using the one-argument constructor, and real friends
	/// follow, tagged RealFriend. Callbacks therefore see all invitations ahead of friends.
	/// </summary>
	public bool ResRealFriendList(Api.IRmiContext _rmiContext, List<Common.FriendInfo> _friendList, List<Common.FriendInvitedInfo> _friendInvitedList)
	{
		ResData.ResRealFriendList resRealFriend = new ResData.ResRealFriendList();
		resRealFriend.lstFriendList = new List<object>();
		
		for(int i=0; i<_friendInvitedList.Count; ++i)
		{
			ResData.FriendInfo friend = new ResData.FriendInfo(_friendInvitedList[i]);
			resRealFriend.lstFriendList.Add(friend);
		}
		
		for(int i=0; i<_friendList.Count; ++i)
		{
			ResData.FriendInfo friend = new ResData.FriendInfo(_friendList[i], Client.Enum.eFriendState.RealFriend);
			resRealFriend.lstFriendList.Add(friend);
		}
		
		
		SendPacket.Instance.ExecuteCallback("ResRealFriendList", resRealFriend);
		
		return true;
	}
	
	public bool ResFacebookError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResFacebookError", _error.ToString(), null);
		
		return false;
	}
	
	/// <summary>
	/// The read-record is loaded before filtering, so notices the user already read today are
	/// skipped.
	/// </summary>
	public bool ResNoticeList(Api.IRmiContext _rmiContext, List<game.tbl_notice> _noticeList)
	{
		TodayReadedPopupNotice.Instance.Load();
		
		// The content opening state is reset and NoticeList is replaced on every reply, so earlier
		// notices never remain.
		Global.Instance.m_contentOpeningState = 0;
		Global.Instance.NoticeList = new List<game.tbl_notice>();
		
		// 공지사항 시간에 따른 뛰울것이가.
		System.DateTime serverTime = Global.Instance.NowServerTime;
		for(int i=0; i<_noticeList.Count; ++i)
		{
			game.tbl_notice tempNoticeData = _noticeList[i];
			// A notice is kept only if the server time lies strictly between its start and end and
			// its id, as a string, is not in today's read-record.
			if( serverTime.CompareTo(tempNoticeData.start_time) > 0 && serverTime.CompareTo(tempNoticeData.end_time) < 0)
			{
				// 그리고 해당 유저가 오늘 긴급 공지를 읽지 않았다면 . 보여줘야함.
				if(TodayReadedPopupNotice.Instance.m_DicData.ContainsKey(tempNoticeData.id.ToString()) == false)
				{
					Global.Instance.NoticeList.Add(_noticeList[i]);
				}
			}
		}
		
		// The callback receives the unfiltered server list; the filtered one is only in
		// Global.NoticeList.
		SendPacket.Instance.ExecuteCallback("ResNoticeList", _noticeList);
		
		return true;
	}

	public bool ResAttendance(Api.IRmiContext _rmiContext,
	                                 uint _day_count,
	                                 account.tbl_attendance _attendance,
	                                 List<Common.RewardPack> _reward_pack_list,
	                                 Common.AccountInfo account)
	{
		Util.Log("_day_count:" + _day_count);
		Util.Log("_reward_pack_list.Count:" + _reward_pack_list.Count);
		
        // All three attendance values go into the shared m_resAttendance, and that object is
        // passed to the callback.
        Global.Instance.RefreshAccountInfo(account);
        Global.Instance.m_resAttendance.attendance_today = _day_count;
        Global.Instance.m_resAttendance.attendance = _attendance;
        Global.Instance.m_resAttendance.reward_package_list = _reward_pack_list;
		// The day count is also written to Option and saved, so it is persisted as well as held in
		// Global.
		Option.Instance.m_attendanceDay = (int)_day_count;
		Option.Instance.Save();
		
		CheckNewCardFlag(_reward_pack_list);

		SendPacket.Instance.ExecuteCallback("ResAttendance", Global.Instance.m_resAttendance);
		
        return true;
    }
}
