/*
 * Lists the ushort ids of the account responses, 20001 to 20058, between the exclusive bounds
 * Rmi_First and Rmi_Last; only the enum is declared here. Ids are not the request id plus a fixed
 * offset: ReqSyncTime is 10002 but ResSyncTime is 20004, because responses such as ResAccountError
 * and ResSessionTimeOut are slotted in between.
 */
using Api;

namespace Account_Res
{
	public enum RmiID : ushort
	{
		Rmi_First = 20000,

		ResAccount = 20001,
		ResAccountError = 20002,
		ResSessionTimeOut = 20003,
		ResSyncTime = 20004,
		ResCardList = 20005,
		ResUpgradeCard = 20006,
		ResCardDeckList = 20007,
		ResSetLeaderCardDeck = 20008,
		ResSetCardDeck = 20009,
		ResPurchaseCardDeck = 20010,
		ResCardBookMark = 20011,
		ResCardDeckBuffList = 20012,
		ResSetCardDeckBuff = 20013,
		/// <summary>
		/// Several feature groups end with their own error id, as the card responses do here;
		/// ResTcgBattleError, ResGiftBoxError and ResStageError follow the same pattern.
		/// </summary>
		ResCardError = 20014,
		ResTcgPlay = 20015,
		ResStartTcgBattle = 20016,
		ResEndTcgBattle = 20017,
		ResTcgBattleError = 20018,
		ResGiftBoxCount = 20019,
		ResGiftBoxList = 20020,
		ResRecvGiftBox = 20021,
		ResRecvTotalGiftBox = 20022,
		ResGiftBoxError = 20023,
		ResStoryList = 20024,
		ResMapList = 20025,
		ResStageList = 20026,
		ResEnterStage = 20027,
		ResCompleteStage = 20028,
		ResStagePlay = 20029,
		ResVigilanteCorps = 20030,
		ResVigilanteCorpsCancel = 20031,
		ResStageError = 20032,
		ResUseCoupon = 20033,
		ResCouponError = 20034,
		ResMyRankingInfo = 20035,
		ResRanking = 20036,
		ResRankingRecord = 20037,
		ResRankingError = 20038,
		ResGoogleShopGoods = 20039,
		ResShopList = 20040,
		ResRunShop = 20041,
		ResRunShopPeriod = 20042,
		ResShopError = 20043,
		ResGoogleLogin = 20044,
		ResGoogleLoginError = 20045,
		ResAppleLogin = 20046,
		ResAppleLoginError = 20047,
		ResFacebookLogin = 20048,
		ResFacebookRequestFriend = 20049,
		ResRequestFriend = 20050,
		ResAcceptFriend = 20051,
		ResDeleteFriend = 20052,
		ResFriend = 20053,
		ResFriendList = 20054,
		ResRealFriendList = 20055,
		ResFacebookError = 20056,
		ResNoticeList = 20057,
		ResAttendance = 20058,

		Rmi_Last = 20059,
	};
}
