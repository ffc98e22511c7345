/*
 * Declares the account request protocol. RmiID gives each request a ushort id from 10001 to 10047,
 * kept strictly between Rmi_First and Rmi_Last, and RmiInterface has one method for each id under
 * the same name. Every method takes the IRmiContext first and a string _otp second, then the
 * request's own arguments, and returns bool.
 */
using Api;

namespace Account_Req
{
	public enum RmiID : ushort
	{
		/// <summary>
		/// Lower bound, not a message: real ids start one above it, so a range check on this enum
		/// is Rmi_First &lt; id &lt; Rmi_Last.
		/// </summary>
		Rmi_First = 10000,

		ReqAccount = 10001,
		ReqSyncTime = 10002,
		ReqCardList = 10003,
		ReqUpgradeCard = 10004,
		ReqCardDeckList = 10005,
		ReqSetLeaderCardDeck = 10006,
		ReqSetCardDeck = 10007,
		ReqPurchaseCardDeck = 10008,
		ReqCardBookMark = 10009,
		ReqCardDeckBuffList = 10010,
		ReqSetCardDeckBuff = 10011,
		ReqTcgPlay = 10012,
		ReqStartTcgBattle = 10013,
		ReqEndTcgBattle = 10014,
		ReqGiftBoxCount = 10015,
		ReqGiftBoxList = 10016,
		ReqRecvGiftBox = 10017,
		ReqRecvTotalGiftBox = 10018,
		ReqStoryList = 10019,
		ReqMapList = 10020,
		ReqStageList = 10021,
		ReqEnterStage = 10022,
		ReqCompleteStage = 10023,
		ReqStagePlay = 10024,
		ReqVigilanteCorps = 10025,
		ReqVigilanteCorpsCancel = 10026,
		ReqUseCoupon = 10027,
		ReqMyRankingInfo = 10028,
		ReqRanking = 10029,
		ReqRankingRecord = 10030,
		ReqGoogleShopGoods = 10031,
		ReqShopList = 10032,
		ReqRunShop = 10033,
		ReqRunShopPeriod = 10034,
		ReqGoogleLogin = 10035,
		ReqAppleLogin = 10036,
		ReqFacebookLogin = 10037,
		ReqFacebookRequestFriend = 10038,
		ReqRequestFriend = 10039,
		ReqAcceptFriend = 10040,
		ReqDeleteFriend = 10041,
		ReqFacebookFriend = 10042,
		ReqFindFriend = 10043,
		ReqRandomFriendList = 10044,
		ReqFriendList = 10045,
		ReqNoticeList = 10046,
		ReqAttendance = 10047,

		/// <summary>
		/// Exclusive upper bound, one past ReqAttendance (10047). A new request goes before it, and
		/// this value moves up by one so the bound stays exclusive.
		/// </summary>
		Rmi_Last = 10048,
	};

	/// <summary>
	/// Method names match RmiID member names one for one, 47 of each, so adding a request means
	/// adding both under the same name.
	/// </summary>
	public interface RmiInterface
	{
		bool ReqAccount( IRmiContext _context, string _otp );
		bool ReqSyncTime( IRmiContext _context, string _otp );
		bool ReqCardList( IRmiContext _context, string _otp );
		bool ReqUpgradeCard( IRmiContext _context, string _otp, long _card_serial_no );
		bool ReqCardDeckList( IRmiContext _context, string _otp );
		/// <summary>
		/// Decks are addressed by a byte id here and in ReqSetCardDeckBuff, while ReqSetCardDeck
		/// sends a whole account.tbl_card_deck row.
		/// </summary>
		bool ReqSetLeaderCardDeck( IRmiContext _context, string _otp, byte _card_deck_id );
		bool ReqSetCardDeck( IRmiContext _context, string _otp, account.tbl_card_deck _card_deck );
		bool ReqPurchaseCardDeck( IRmiContext _context, string _otp );
		bool ReqCardBookMark( IRmiContext _context, string _otp, long _card_serial_no, bool _is_book_mark );
		bool ReqCardDeckBuffList( IRmiContext _context, string _otp );
		/// <summary>
		/// The buff selection travels as a list of uint ids for the one deck named by
		/// _card_deck_id.
		/// </summary>
		bool ReqSetCardDeckBuff( IRmiContext _context, string _otp, byte _card_deck_id, global::System.Collections.Generic.List<uint> _card_deck_buff_list );
		bool ReqTcgPlay( IRmiContext _context, string _otp );
		bool ReqStartTcgBattle( IRmiContext _context, string _otp, byte _match_type, long _enemy_account_serial_no );
		bool ReqEndTcgBattle( IRmiContext _context, string _otp, byte _tcg_result_type );
		bool ReqGiftBoxCount( IRmiContext _context, string _otp );
		/// <summary>
		/// Paged request: _page is an int page index, the same form ReqRanking uses.
		/// </summary>
		bool ReqGiftBoxList( IRmiContext _context, string _otp, int _page );
		bool ReqRecvGiftBox( IRmiContext _context, string _otp, long _gift_box_serial_no );
		bool ReqRecvTotalGiftBox( IRmiContext _context, string _otp );
		bool ReqStoryList( IRmiContext _context, string _otp );
		bool ReqMapList( IRmiContext _context, string _otp );
		bool ReqStageList( IRmiContext _context, string _otp );
		bool ReqEnterStage( IRmiContext _context, string _otp, uint _stage_id );
		/// <summary>
		/// Takes the same uint _stage_id as ReqEnterStage plus a bool _is_clear flag; ReqStagePlay
		/// instead takes a _scene_id.
		/// </summary>
		bool ReqCompleteStage( IRmiContext _context, string _otp, uint _stage_id, bool _is_clear );
		bool ReqStagePlay( IRmiContext _context, string _otp, uint _scene_id );
		bool ReqVigilanteCorps( IRmiContext _context, string _otp );
		bool ReqVigilanteCorpsCancel( IRmiContext _context, string _otp, uint _map_id );
		bool ReqUseCoupon( IRmiContext _context, string _otp, string _coupon_code );
		bool ReqMyRankingInfo( IRmiContext _context, string _otp );
		bool ReqRanking( IRmiContext _context, string _otp, int _page );
		bool ReqRankingRecord( IRmiContext _context, string _otp );
		bool ReqGoogleShopGoods( IRmiContext _context, string _otp );
		bool ReqShopList( IRmiContext _context, string _otp );
		/// <summary>
		/// Among the shop requests, only this one takes arguments: the uint _shop_id and a string
		/// _payment.
		/// </summary>
		bool ReqRunShop( IRmiContext _context, string _otp, uint _shop_id, string _payment );
		bool ReqRunShopPeriod( IRmiContext _context, string _otp );
		/// <summary>
		/// The three platform sign-in requests share one shape, a single id string after _otp.
		/// </summary>
		bool ReqGoogleLogin( IRmiContext _context, string _otp, string _google_id );
		bool ReqAppleLogin( IRmiContext _context, string _otp, string _apple_id );
		bool ReqFacebookLogin( IRmiContext _context, string _otp, string _facebook_id );
		bool ReqFacebookRequestFriend( IRmiContext _context, string _otp, string _facebook_id );
		/// <summary>
		/// Friends are addressed by long serial number here and in the two methods below, by
		/// Facebook id in ReqFacebookRequestFriend, and by name in ReqFindFriend.
		/// </summary>
		bool ReqRequestFriend( IRmiContext _context, string _otp, long _friend_serial_no );
		bool ReqAcceptFriend( IRmiContext _context, string _otp, long _friend_serial_no );
		bool ReqDeleteFriend( IRmiContext _context, string _otp, long _friend_serial_no );
		/// <summary>
		/// The only request here that sends a list of strings, one entry per Facebook id.
		/// </summary>
		bool ReqFacebookFriend( IRmiContext _context, string _otp, global::System.Collections.Generic.List<string> _facebook_id_list );
		bool ReqFindFriend( IRmiContext _context, string _otp, string _friend_name );
		bool ReqRandomFriendList( IRmiContext _context, string _otp );
		bool ReqFriendList( IRmiContext _context, string _otp );
		bool ReqNoticeList( IRmiContext _context, string _otp );
		bool ReqAttendance( IRmiContext _context, string _otp );
	}
}
