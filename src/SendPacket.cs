/*
 * Sends game-server requests through a persistent ClientWeb and hands each response to the
 * callback registered for it. Each Req method first queues its callback under a response name with
 * SetCallback, which also stamps that name on _ClientWeb.net as TXID. It then calls one of three
 * proxies (save, plug or design) with _ClientWeb.net. When a response arrives, ExecuteCallback
 * with the same name pops the oldest pending callback for that name and runs it. OnStart fills the
 * three server tables that CurrentServerUrl reads, so it has to run before SetStart. The account
 * identity lives in _loginSaveData and is saved to and loaded from a file whose key depends on
 * CurrentServerType.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;
using Client;
using Client.Enum;
using Common;


public class SendPacket : DontDestroy<SendPacket>
{
	/// <summary>
	/// Holds the account identity used for login. LoadLoginData replaces this object outright, so a
	/// reference taken earlier through the LoginSaveData property then points at the old instance.
	/// </summary>
	private LoginSaveData _loginSaveData = new LoginSaveData();

	/// <summary>
	/// Pending callbacks keyed by response name, oldest first. A key is created with one entry and
	/// removed by GetCallback once its queue is empty, so every key present has at least one
	/// callback waiting.
	/// </summary>
	public Dictionary<string, Queue<ReceiveDelegateInfo>> _Receives = new Dictionary<string, Queue<ReceiveDelegateInfo>>();

	public ClientWeb _ClientWeb = new ClientWeb();

	/// <summary>
	/// When non-empty, this overrides the table URL in both SetStart and patchUrl.
	/// </summary>
	public string _Url = string.Empty;

	private string _gameVersion;

	/// <summary>
	/// These three arrays have three slots each and are filled by OnStart from service-text rows;
	/// until then every slot is null.
	/// </summary>
	private string[] _serverCaption = new string[3];

	private string[] _serverUrl = new string[3];

	private string[] _gameVersions = new string[3];

	public ServerType CurrentServerType
	{
		get
		{
			// A LaunchMode of 4 gives Dev and 5 gives Release; the boundary is strict.
			if (Global.Instance.LaunchMode < 5)
			{
				return ServerType.Dev;
			}
			return ServerType.Release;
		}
	}

	public string CurrentServerUrl
	{
		get
		{
			// Reads the slot at (int)CurrentServerType, so the result changes with
			// Global.Instance.LaunchMode and is null before OnStart has run.
			return _serverUrl[(int)CurrentServerType];
		}
	}

	public string LiveServerUrl
	{
		get
		{
			// Returns the second entry of _gameVersions, loaded from "Popup_30002", not an entry
			// of _serverUrl.
			return _gameVersions[1];
		}
	}

	public string GameVersion
	{
		get
		{
			return _gameVersion;
		}
		set
		{
			_gameVersion = value;
		}
	}

	public long AccountSerialNo
	{
		get
		{
			// Is 0 after InitLoginData, until SetResLoginData or LoadLoginData supplies a real
			// number.
			return _loginSaveData.account_serial_no;
		}
	}

	public LoginSaveData LoginSaveData
	{
		get { return _loginSaveData; }
	}


	public ClientWeb services { get { return _ClientWeb; } }

	/// <summary>
	/// Keys the design-table cache per server type, like the login data.
	/// </summary>

	public string serverStatusUrl { get { return CurrentServerUrl + "ServerStatus.txt"; } }

	/// <summary>
	/// The base URL is joined to "patch" with no separator added, so the base must already end with
	/// one for "patch" to form its own path segment.
	/// </summary>
	public string patchUrl { get { return (string.IsNullOrEmpty(_Url) ? CurrentServerUrl : _Url) + "patch"; } }

	/// <summary>
	/// Sets four identity fields but leaves account_serial_no unchanged, and writes nothing to
	/// disk; SaveLoginData must follow for the change to persist.
	/// </summary>
	public void SetReqCreateAccountData(EAccountLoginType type, string loginId, EAccountLoginOSType loginOS, string accountName)
	{
		_loginSaveData.login_type = type;
		_loginSaveData.login_id = loginId;
		_loginSaveData.login_os_type = loginOS;
		_loginSaveData.account_name = accountName;
	}

	/// <summary>
	/// Changes only the login type and id; account name, OS type and serial number keep their
	/// previous values.
	/// </summary>
	public void ChangeGoogleLogin(string loginId)
    {
		_loginSaveData.login_type = EAccountLoginType.Google;
		_loginSaveData.login_id = loginId;
	}

	/// <summary>
	/// Takes the server URL from the login response and writes it into _ClientWeb.serverUrl,
	/// replacing whatever SetStart chose. The numeric columns of account_info are cast to the
	/// client enums. The game version stored here is sent by every later plug request.
	/// </summary>
	public void SetResLoginData(string url, accountinfo.tbl_account_info account_info, string gameVersion)
    {
		_ClientWeb.serverUrl = url;
		_loginSaveData.login_type = (EAccountLoginType)account_info.login_type;
		_loginSaveData.login_id = account_info.login_id;
		_loginSaveData.account_name = account_info.account_name;
		_loginSaveData.login_os_type = (EAccountLoginOSType)account_info.login_os_type;
		_loginSaveData.account_serial_no = account_info.account_serial_no;
		GameVersion = gameVersion;
	}

	/// <summary>
	/// Resets the identity to guest defaults; LoadLoginData falls back to this when no saved data
	/// is found.
	/// </summary>
	public void InitLoginData()
	{
		_loginSaveData.login_type = EAccountLoginType.Guest;
		_loginSaveData.login_id = string.Empty;
		_loginSaveData.account_name = string.Empty;
		_loginSaveData.login_os_type = EAccountLoginOSType.Google;
		_loginSaveData.account_serial_no = 0;
	}

	public void LoadLoginData()
	{
		// The file key includes the server type's enum name, for example "LoginData_Dev", so Dev
		// and Release logins are stored separately.
		string text = "LoginData_" + CurrentServerType.ToString();
		string outValue = UtilFile.ReadStringFromFile(text, string.Empty, true);
		if (string.IsNullOrEmpty(outValue))
		{
			InitLoginData();
			return;
		}
		// Deserializing builds a new LoginSaveData instance rather than filling in the existing
		// one.
		_loginSaveData = JsonReader.Deserialize<LoginSaveData>(outValue);
	}

	public void SaveLoginData()
	{
		// Uses the same key format as LoadLoginData, so a save followed by a load returns the same
		// data for the same server type.
		string key = "LoginData_" + CurrentServerType.ToString();
		string inValue = JsonWriter.Serialize(_loginSaveData);
		UtilFile.WriteStringToFile(key, inValue, true);
	}


	public void CheckNetwork(int ErrorCode, string COMMENT)
	{
		Util.LogPacket("CheckNetwork error : " + ErrorCode);
		// Clears the web client before showing the popup, so nothing further is processed while
		// the player decides.
		_ClientWeb.Clear();
		// The first delegate quits the application. The second closes the popup and calls
		// _ClientWeb.ReSend to retry.
		PopupManager.Instance.OpenPopupNetworkError(ErrorCode, "Popup_00007", "Popup_00008",delegate
		{
			Application.Quit();
		}, delegate
		{
			PopupManager.Instance.ClosePopup();
			_ClientWeb.ReSend();
		}, "Popup_00009", "Popup_00010");
	}

	protected override void OnStart()
	{
		// Fills captions, server URLs and version strings in slot order 0 to 2, matching the
		// indices read by CurrentServerUrl and LiveServerUrl.
		_serverCaption[0] = TableServiceText.Instance.GetData("Popup_10001").Text;
		_serverCaption[1] = TableServiceText.Instance.GetData("Popup_10002").Text;
		_serverCaption[2] = TableServiceText.Instance.GetData("Popup_10003").Text;

		_serverUrl[0] = TableServiceText.Instance.GetData("Popup_20001").Text;
		_serverUrl[1] = TableServiceText.Instance.GetData("Popup_20002").Text;
		_serverUrl[2] = TableServiceText.Instance.GetData("Popup_20003").Text;

		_gameVersions[0] = TableServiceText.Instance.GetData("Popup_30001").Text;
		_gameVersions[1] = TableServiceText.Instance.GetData("Popup_30002").Text;
		_gameVersions[2] = TableServiceText.Instance.GetData("Popup_30003").Text;
	}

	/// <summary>
	/// A non-empty _Url overrides the table. Otherwise the URL for the current server type comes
	/// from _serverUrl.
	/// </summary>
	public void SetStart()
	{
		if (string.IsNullOrEmpty(_Url))
		{
			_ClientWeb.serverUrl = CurrentServerUrl;
		}

		else
        {
			_ClientWeb.serverUrl = _Url;
		}

		// serverUrl is assigned before Start is called, so Start sees the URL chosen above.
		_ClientWeb.Start();
	}

	private void Update()
	{
		// Forwards the update to the web client; incoming responses are handled from there.
		_ClientWeb.Update();
	}

	private void SetCallback(string name, ReceiveDelegate packetDelegate, object Param = null, object subParam = null)
	{
		// TXID is set even when no delegate is given, so the outgoing request is still tagged with
		// the response name.
		_ClientWeb.net.TXID = name;
		if (packetDelegate == null)
		{
			// With a null delegate nothing is queued, and ExecuteCallback for this name runs only
			// callbacks left by other requests, if any.
			return;
		}
		Util.LogPacket("SendPacket : " + name);
		if (_Receives.ContainsKey(name))
		{
			Queue<ReceiveDelegateInfo> infolist = _Receives[name];
			foreach(ReceiveDelegateInfo info in infolist)
            {
				// Param and subParam are compared by reference and the delegate itself is not
				// compared. Every Req method here passes neither, so calling ReqCardList twice
				// before its response arrives keeps only the first callback and drops the second.
				if (info.Param == Param && info.subParam == subParam)
                {
					Util.Log("is Same Packet.");
					return;
                }
            }

			// C# requires every field of a local struct to be assigned before the struct can be
			// used, which is why all four are set.
			ReceiveDelegateInfo r;
			r.txid = name;
			r.Param = Param;
			r.subParam = subParam;
			r.REC = packetDelegate;
			_Receives[name].Enqueue(r);
		}
		else
		{
			// The first pending request for a name creates that name's queue.
			Queue<ReceiveDelegateInfo> queue = new Queue<ReceiveDelegateInfo>();
			ReceiveDelegateInfo v;
			v.txid = name;
			v.Param = Param;
			v.subParam = subParam;
			v.REC = packetDelegate;
			queue.Enqueue(v);
			_Receives.Add(name, queue);
		}
	}

	private ReceiveDelegate GetCallback(string name)
	{
		if (_Receives.ContainsKey(name))
		{
			if (_Receives[name].Count > 0)
			{
				Util.LogPacket("ReceivedPacket : " + name);
				// Dequeuing returns callbacks in the order they were registered, matching
				// responses to requests FIFO for each name.
				ReceiveDelegate result = _Receives[name].Dequeue().REC;
				if (_Receives[name].Count == 0)
				{
					// Removing the empty queue keeps the rule that every key in _Receives has a
					// pending callback.
					_Receives.Remove(name);
				}
				return result;
			}
			return null;
		}
		return null;
	}

	public void ExecuteCallback(string name, object obj = null)
	{
		// The callback leaves the queue before it runs, so a callback that sends the same request
		// again is not rejected as a duplicate of itself.
		ReceiveDelegate callback = GetCallback(name);
		if (callback != null)
		{
			callback(obj);
		}
	}

	public void ClearCallback()
    {
		// Drops every pending callback; responses that arrive afterwards find nothing to run.
		_Receives.Clear();
	}

	/// <summary>
	/// Pairs an error code with a result dictionary, and the dictionary is created empty so it is
	/// not null on construction.
	/// </summary>
	public class RecivedObjectValue
	{
		public EErrorCode error_code;

		public Dictionary<string, object> res = new Dictionary<string, object>();
	}

	public void ReqCreateAccount(EAccountLoginType type, string loginID, EAccountLoginOSType osType, string nickname, string _receiptData, ReceiveDelegate receiveDelegate = null)
	{
		// Registers under "ResLogin", the same name ReqLogin uses, so the two share one queue and
		// a pending login makes this callback count as a duplicate.
		SetCallback("ResLogin", receiveDelegate);
		// Goes through the save proxy with the country code and no game version; the enums are
		// narrowed to byte for the wire.
		_ClientWeb.save.Proxy.ReqCreateAccount(_ClientWeb.net, Define.COUNTRY_CODE, (byte)type, loginID, (byte)osType, nickname, _receiptData);
	}

	public void ReqLogin(EAccountLoginType type, string loginID, EAccountLoginOSType osType, long acc_serial, string _receiptData, ReceiveDelegate receiveDelegate = null)
    {
		SetCallback("ResLogin", receiveDelegate);
		_ClientWeb.save.Proxy.ReqLogin(_ClientWeb.net, Define.COUNTRY_CODE, (byte)type, loginID, (byte)osType, acc_serial, _receiptData);
	}

	public void ReqAccount(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResAccount", receiveDelegate);
		// Plug requests send GameVersion, which stays null until SetResLoginData or the
		// GameVersion setter assigns it.
		_ClientWeb.plug.proxy.ReqAccount(_ClientWeb.net, GameVersion);
	}

	public void ReqSyncTime(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResSyncTime", receiveDelegate);
		_ClientWeb.plug.proxy.ReqSyncTime(_ClientWeb.net, GameVersion);
	}

	public void ReqCardList(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResCardList", receiveDelegate);
		_ClientWeb.plug.proxy.ReqCardList(_ClientWeb.net, GameVersion);
	}

	public void ReqUpgradeCard(long card_serial_no, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResUpgradeCard", receiveDelegate);
		_ClientWeb.plug.proxy.ReqUpgradeCard(_ClientWeb.net, GameVersion, card_serial_no);
	}

	public void ReqCardDeckList(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResCardDeckList", receiveDelegate);
		_ClientWeb.plug.proxy.ReqCardDeckList(_ClientWeb.net, GameVersion);
	}

	public void ReqSetLeaderCardDeck(byte deck_no, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResSetLeaderCardDeck", receiveDelegate);
		_ClientWeb.plug.proxy.ReqSetLeaderCardDeck(_ClientWeb.net, GameVersion, deck_no);
	}

	public void ReqSetCardDeck(account.tbl_card_deck card_deck, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResSetCardDeck", receiveDelegate);
		_ClientWeb.plug.proxy.ReqSetCardDeck(_ClientWeb.net, GameVersion, card_deck);
	}

	public void ReqPurchaseCardDeck(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResPurchaseCardDeck", receiveDelegate);
		_ClientWeb.plug.proxy.ReqPurchaseCardDeck(_ClientWeb.net, GameVersion);
	}

	public void ReqCardDeckBuffList(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResCardDeckBuffList", receiveDelegate);
		_ClientWeb.plug.proxy.ReqCardDeckBuffList(_ClientWeb.net, GameVersion);
	}

	public void ReqSetCardDeckBuff(byte deck_no, List<uint> buff_ids, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResSetCardDeckBuff", receiveDelegate);
		_ClientWeb.plug.proxy.ReqSetCardDeckBuff(_ClientWeb.net, GameVersion, deck_no, buff_ids);
	}

	public void ReqTcgPlay(ReceiveDelegate receiveDelegate = null)
	{
		// Turns off the network loading indicator before sending; nothing in this method turns it
		// back on.
		PopupManager.Instance.SetUseNetworkLoading(false);
		SetCallback("ResTcgPlay", receiveDelegate);
		_ClientWeb.plug.proxy.ReqTcgPlay(_ClientWeb.net, GameVersion);
	}

	public void ReqStagePlay(uint stage_id, ReceiveDelegate receiveDelegate = null)
	{
		PopupManager.Instance.SetUseNetworkLoading(false);
		SetCallback("ResStagePlay", receiveDelegate);
		_ClientWeb.plug.proxy.ReqStagePlay(_ClientWeb.net, GameVersion, stage_id);
	}

	public void ReqStartTcgBattle(EMatchType match_type, long room_serial_no, ReceiveDelegate receiveDelegate = null)
    {
		// The match type is recorded before sending, so it stays set even if the request fails.
		Global.Instance.CurrentMatchType = (eMatchType)match_type;
		SetCallback("ResStartTcgBattle", receiveDelegate);
		_ClientWeb.plug.proxy.ReqStartTcgBattle(_ClientWeb.net, GameVersion, (byte)match_type, room_serial_no);
	}

	public void ReqEndTcgBattle(ETcgResultType result_type, ReceiveDelegate receiveDelegate = null)
    {
		SetCallback("ResEndTcgBattle", receiveDelegate);
		_ClientWeb.plug.proxy.ReqEndTcgBattle(_ClientWeb.net, GameVersion, (byte)result_type);
	}

	public void ReqGoogleLogin(string google_id, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResGoogleLogin", receiveDelegate);
		_ClientWeb.plug.proxy.ReqGoogleLogin(_ClientWeb.net, GameVersion, google_id);
	}

	public void ReqAppleLogin(string AppleId, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResAppleLogin", receiveDelegate);
		_ClientWeb.plug.proxy.ReqAppleLogin(_ClientWeb.net, GameVersion, AppleId);
	}

	public void ReqFacebookLogin(string facebook_user_id, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResFacebookLogin", receiveDelegate);
		_ClientWeb.plug.proxy.ReqFacebookLogin(_ClientWeb.net, GameVersion, facebook_user_id);
	}

	public void ReqFacebookRequestFriend(string facebook_friend_id, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResFacebookRequestFriend", receiveDelegate);
		_ClientWeb.plug.proxy.ReqFacebookRequestFriend(_ClientWeb.net, GameVersion, facebook_friend_id);
	}

	public void ReqRequestFriend(long facebook_friends_id, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResRequestFriend", receiveDelegate);
		_ClientWeb.plug.proxy.ReqRequestFriend(_ClientWeb.net, GameVersion, facebook_friends_id);
	}

	public void ReqAcceptFriend(long facebook_friends_id, ReceiveDelegate receiveDelegate = null)
    {
		SetCallback("ResAcceptFriend", receiveDelegate);
		_ClientWeb.plug.proxy.ReqAcceptFriend(_ClientWeb.net, GameVersion, facebook_friends_id);
	}

	public void ReqDeleteFriend(long facebook_friends_id, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResDeleteFriend", receiveDelegate);
		_ClientWeb.plug.proxy.ReqDeleteFriend(_ClientWeb.net, GameVersion, facebook_friends_id);
	}

	public void ReqFacebookFriend(List<string> friend_id_list, ReceiveDelegate receiveDelegate = null)
	{
		// Registers under "ResFriendList", shared with ReqRandomFriendList, so these two requests
		// share one callback queue.
		SetCallback("ResFriendList", receiveDelegate);
		_ClientWeb.plug.proxy.ReqFacebookFriend(_ClientWeb.net, GameVersion, friend_id_list);
	}

	public void ReqRandomFriendList(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResFriendList", receiveDelegate);
		_ClientWeb.plug.proxy.ReqRandomFriendList(_ClientWeb.net, GameVersion);
	}

	public void ReqFindFriend(string nickname, ReceiveDelegate receiveDelegate = null)
    {
		SetCallback("ResFriend", receiveDelegate);
		// Unlike the other friend requests, this one waits on "ResFriend".
		_ClientWeb.plug.proxy.ReqFindFriend(_ClientWeb.net, GameVersion, nickname);
	}

	public void ReqFriendList(ReceiveDelegate receiveDelegate = null)
	{
		// Waits on "ResRealFriendList", which is separate from the "ResFriendList" queue.
		SetCallback("ResRealFriendList", receiveDelegate);
		_ClientWeb.plug.proxy.ReqFriendList(_ClientWeb.net, GameVersion);
	}

	public void ReqGiftBoxCount(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResGiftBoxCount", receiveDelegate);
		_ClientWeb.plug.proxy.ReqGiftBoxCount(_ClientWeb.net, GameVersion);
	}

	public void ReqGiftBoxList(int page, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResGiftBoxList", receiveDelegate);
		_ClientWeb.plug.proxy.ReqGiftBoxList(_ClientWeb.net, GameVersion, page);
	}

	public void ReqRecvGiftBox(long serial_no, ReceiveDelegate receiveDelegate = null)
    {
		SetCallback("ResRecvGiftBox", receiveDelegate);
		_ClientWeb.plug.proxy.ReqRecvGiftBox(_ClientWeb.net, GameVersion, serial_no);
	}

	public void ReqRecvTotalGiftBox(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResRecvTotalGiftBox", receiveDelegate);
		_ClientWeb.plug.proxy.ReqRecvTotalGiftBox(_ClientWeb.net, GameVersion);
	}

	public void ReqMapList(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResMapList", receiveDelegate);
		_ClientWeb.plug.proxy.ReqMapList(_ClientWeb.net, GameVersion);
	}

	public void ReqStageList( ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResStageList", receiveDelegate);
		_ClientWeb.plug.proxy.ReqStageList(_ClientWeb.net, GameVersion);
	}

	public void ReqEnterStage(uint nStageId, ReceiveDelegate receiveDelegate = null)
    {
		SetCallback("ResEnterStage", receiveDelegate);
		_ClientWeb.plug.proxy.ReqEnterStage(_ClientWeb.net, GameVersion, nStageId);
	}

	public void ReqCompleteStage(uint nStageId, bool bWin,ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResCompleteStage", receiveDelegate);
		_ClientWeb.plug.proxy.ReqCompleteStage(_ClientWeb.net, GameVersion, nStageId, bWin);
	}

	public void ReqVigilanteCorps(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResVigilanteCorps", receiveDelegate);
		_ClientWeb.plug.proxy.ReqVigilanteCorps(_ClientWeb.net, GameVersion);
	}

	public void ReqVigilanteCorpsCancel(uint index, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResVigilanteCorpsCancel", receiveDelegate);
		_ClientWeb.plug.proxy.ReqVigilanteCorpsCancel(_ClientWeb.net, GameVersion, index);
	}

	public void ReqMyRankingInfo(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResMyRankingInfo", receiveDelegate);
		_ClientWeb.plug.proxy.ReqMyRankingInfo(_ClientWeb.net, GameVersion);
	}

	public void ReqRanking(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResRanking", receiveDelegate);
		// Always sends a fixed 0 after the game version.
		_ClientWeb.plug.proxy.ReqRanking(_ClientWeb.net, GameVersion, 0);
	}

	public void ReqRankingRecord(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResRankingRecord", receiveDelegate);
		_ClientWeb.plug.proxy.ReqRankingRecord(_ClientWeb.net, GameVersion);
	}

	public void ReqGoogleShopGoods(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResGoogleShopGoods", receiveDelegate);
		_ClientWeb.plug.proxy.ReqGoogleShopGoods(_ClientWeb.net, GameVersion);
	}

	public void ReqShopList(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResShopList", receiveDelegate);
		_ClientWeb.plug.proxy.ReqShopList(_ClientWeb.net, GameVersion);
	}

	public void ReqRunShop(uint goods_id, string _receiptData, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResRunShop", receiveDelegate);
		_ClientWeb.plug.proxy.ReqRunShop(_ClientWeb.net, GameVersion, goods_id, _receiptData);
	}

	public void ReqRunShopPeriod(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResRunShopPeriod", receiveDelegate);
		_ClientWeb.plug.proxy.ReqRunShopPeriod(_ClientWeb.net, GameVersion);
	}

	public void ReqNoticeList(ReceiveDelegate receiveDelegate = null)
    {
		SetCallback("ResNoticeList", receiveDelegate);
		_ClientWeb.plug.proxy.ReqNoticeList(_ClientWeb.net, GameVersion);
	}

	public void ReqAttendance(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResAttendance", receiveDelegate);
		_ClientWeb.plug.proxy.ReqAttendance(_ClientWeb.net, GameVersion);
	}

	public void ReqDesignVersion(ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResDesignVersion", receiveDelegate);
		// Design requests use the design proxy and send no game version.
		_ClientWeb.design.Proxy.ReqDesignVersion(_ClientWeb.net);
	}

	public void ReqGetDesignTable(int nTableIndex, ReceiveDelegate receiveDelegate = null)
	{
		SetCallback("ResGetDesignTable", receiveDelegate);
		_ClientWeb.design.Proxy.ReqGetDesignTable(_ClientWeb.net, nTableIndex);
	}


	/// <summary>
	/// One pending callback. Callers store REC, and GetCallback reads it back; Param and subParam
	/// exist only for the duplicate check in SetCallback, and txid repeats the dictionary key.
	/// </summary>
	public struct ReceiveDelegateInfo
	{
		public string txid;

		public object Param;

		public object subParam;

		public ReceiveDelegate REC;
	}
}
