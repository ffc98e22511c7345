/*
 * Turns local method calls into outgoing remote call messages for account-related requests. Each
 * Req method takes the message held by the given context, writes a ushort call id, and then writes
 * its arguments in parameter order. It hands the filled message to m_Context.Send and returns
 * true. Call ids run consecutively from 10001 to 10047, one per method, and GetFirstRmiID and
 * GetLastRmiID report the bounds 10000 and 10048 around them. Nothing is stored between calls
 * except m_Context, so each send depends only on its context and arguments.
 */
namespace Account_Req
{
	/// <summary>
	/// Sending half of a remote call contract: the ids and argument orders written here must match
	/// whatever reads these messages, since a reader can only decode the fields in the order they
	/// were written.
	/// </summary>
	public class Sender : Api.IRmiSend, RmiInterface
	{
		/// <summary>
		/// Holds no state of its own; every call relies on m_Context being ready to send before any
		/// Req method is used.
		/// </summary>
		public Sender() { }
		/// <summary>
		/// Template for every method below: the id goes first so the receiver can pick the call
		/// before reading arguments, then the token. The result is true whether or not Send
		/// succeeds, so callers cannot use it to detect a failed send.
		/// </summary>
		public bool ReqAccount(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10001; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		public bool ReqSyncTime(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10002; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		public bool ReqCardList(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10003; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// Fields follow parameter order; for example ReqUpgradeCard(ctx, "t", 5) writes ushort
		/// 10004, string "t", then long 5, and only then sends.
		/// </summary>
		public bool ReqUpgradeCard(Api.IRmiContext _ctx, string strToken, long card_uid) { Api.Message message = _ctx.Message; ushort _rmi = 10004; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, card_uid); m_Context.Send(_ctx, message); return true; }
		public bool ReqCardDeckList(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10005; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The preset index is a single byte, so only values 0 to 255 can be expressed.
		/// </summary>
		public bool ReqSetLeaderCardDeck(Api.IRmiContext _ctx, string strToken, byte preset_index) { Api.Message message = _ctx.Message; ushort _rmi = 10006; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, preset_index); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The deck record is written through MyMarshaller instead of Api.Marshaller, so its field
		/// layout on the wire is defined by that writer, and both sides must agree on it.
		/// </summary>
		public bool ReqSetCardDeck(Api.IRmiContext _ctx, string strToken, account.tbl_card_deck card_deck_data) { Api.Message message = _ctx.Message; ushort _rmi = 10007; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); MyMarshaller.Write(message, card_deck_data); m_Context.Send(_ctx, message); return true; }
		public bool ReqPurchaseCardDeck(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10008; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The bool flag follows the card id; swapping these two writes would change the message
		/// layout the receiver reads.
		/// </summary>
		public bool ReqCardBookMark(Api.IRmiContext _ctx, string strToken, long card_uid, bool bMark) { Api.Message message = _ctx.Message; ushort _rmi = 10009; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, card_uid); Api.Marshaller.Write(message, bMark); m_Context.Send(_ctx, message); return true; }
		public bool ReqCardDeckBuffList(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10010; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// Order is token, byte preset, then the whole uint list. How the list length is encoded is
		/// up to the Api.Marshaller overload for lists.
		/// </summary>
		public bool ReqSetCardDeckBuff(Api.IRmiContext _ctx, string strToken, byte preset_index, System.Collections.Generic.List<uint> buff_list) { Api.Message message = _ctx.Message; ushort _rmi = 10011; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, preset_index); Api.Marshaller.Write(message, buff_list); m_Context.Send(_ctx, message); return true; }
		public bool ReqTcgPlay(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10012; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The preset byte is written before the 64-bit target id, matching the parameter order.
		/// </summary>
		public bool ReqStartTcgBattle(Api.IRmiContext _ctx, string strToken, byte preset_index, long target_uid) { Api.Message message = _ctx.Message; ushort _rmi = 10013; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, preset_index); Api.Marshaller.Write(message, target_uid); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The game result travels as one byte, so whatever values callers use must fit in 0 to
		/// 255.
		/// </summary>
		public bool ReqEndTcgBattle(Api.IRmiContext _ctx, string strToken, byte game_result) { Api.Message message = _ctx.Message; ushort _rmi = 10014; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, game_result); m_Context.Send(_ctx, message); return true; }
		public bool ReqGiftBoxCount(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10015; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The page index is a signed int; no range check is made here, so negative pages are sent
		/// as given.
		/// </summary>
		public bool ReqGiftBoxList(Api.IRmiContext _ctx, string strToken, int page_index) { Api.Message message = _ctx.Message; ushort _rmi = 10016; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, page_index); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// Identifies a single gift box by its 64-bit id, unlike ReqRecvTotalGiftBox below, which
		/// sends only the token.
		/// </summary>
		public bool ReqRecvGiftBox(Api.IRmiContext _ctx, string strToken, long giftbox_uid) { Api.Message message = _ctx.Message; ushort _rmi = 10017; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, giftbox_uid); m_Context.Send(_ctx, message); return true; }
		public bool ReqRecvTotalGiftBox(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10018; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		public bool ReqStoryList(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10019; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		public bool ReqMapList(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10020; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		public bool ReqStageList(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10021; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// Stage calls from here to ReqStagePlay each identify the stage by an unsigned 32-bit id
		/// written after the token.
		/// </summary>
		public bool ReqEnterStage(Api.IRmiContext _ctx, string strToken, uint stage_id) { Api.Message message = _ctx.Message; ushort _rmi = 10022; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, stage_id); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The clear flag follows the stage id, giving the layout id, token, uint, bool.
		/// </summary>
		public bool ReqCompleteStage(Api.IRmiContext _ctx, string strToken, uint stage_id, bool bGameClear) { Api.Message message = _ctx.Message; ushort _rmi = 10023; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, stage_id); Api.Marshaller.Write(message, bGameClear); m_Context.Send(_ctx, message); return true; }
		public bool ReqStagePlay(Api.IRmiContext _ctx, string strToken, uint stage_id) { Api.Message message = _ctx.Message; ushort _rmi = 10024; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, stage_id); m_Context.Send(_ctx, message); return true; }
		public bool ReqVigilanteCorps(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10025; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// Uses the same token-then-uint layout as the stage calls, with its own call id 10026.
		/// </summary>
		public bool ReqVigilanteCorpsCancel(Api.IRmiContext _ctx, string strToken, uint vigilante_id) { Api.Message message = _ctx.Message; ushort _rmi = 10026; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, vigilante_id); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The coupon code is a second string after the token; it is passed through unchanged.
		/// </summary>
		public bool ReqUseCoupon(Api.IRmiContext _ctx, string strToken, string CouponCode) { Api.Message message = _ctx.Message; ushort _rmi = 10027; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, CouponCode); m_Context.Send(_ctx, message); return true; }
		public bool ReqMyRankingInfo(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10028; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// Same layout as ReqGiftBoxList, a token then an int page index, distinguished only by
		/// call id 10029.
		/// </summary>
		public bool ReqRanking(Api.IRmiContext _ctx, string strToken, int page_index) { Api.Message message = _ctx.Message; ushort _rmi = 10029; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, page_index); m_Context.Send(_ctx, message); return true; }
		public bool ReqRankingRecord(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10030; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		public bool ReqGoogleShopGoods(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10031; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		public bool ReqShopList(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10032; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The product id is written before the receipt string; both are sent as given, with no
		/// checks here.
		/// </summary>
		public bool ReqRunShop(Api.IRmiContext _ctx, string strToken, uint product_id, string receipt) { Api.Message message = _ctx.Message; ushort _rmi = 10033; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, product_id); Api.Marshaller.Write(message, receipt); m_Context.Send(_ctx, message); return true; }
		public bool ReqRunShopPeriod(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10034; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// Unlike most calls, no session token is written; the first string is store_key and the
		/// second is token, so their order matters.
		/// </summary>
		public bool ReqGoogleLogin(Api.IRmiContext _ctx, string store_key, string token) { Api.Message message = _ctx.Message; ushort _rmi = 10035; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, store_key); Api.Marshaller.Write(message, token); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// Same two-string layout as ReqGoogleLogin, told apart only by call id 10036.
		/// </summary>
		public bool ReqAppleLogin(Api.IRmiContext _ctx, string store_key, string token) { Api.Message message = _ctx.Message; ushort _rmi = 10036; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, store_key); Api.Marshaller.Write(message, token); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// Writes a token and then a nickname, rather than the store_key and token pair used by the
		/// two logins above.
		/// </summary>
		public bool ReqFacebookLogin(Api.IRmiContext _ctx, string strToken, string nickname) { Api.Message message = _ctx.Message; ushort _rmi = 10037; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, nickname); m_Context.Send(_ctx, message); return true; }
		public bool ReqFacebookRequestFriend(Api.IRmiContext _ctx, string strToken, string facebookID) { Api.Message message = _ctx.Message; ushort _rmi = 10038; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, facebookID); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The friend calls from here to ReqDeleteFriend all write a token and one 64-bit user id,
		/// differing only in call id.
		/// </summary>
		public bool ReqRequestFriend(Api.IRmiContext _ctx, string strToken, long user_uid) { Api.Message message = _ctx.Message; ushort _rmi = 10039; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, user_uid); m_Context.Send(_ctx, message); return true; }
		public bool ReqAcceptFriend(Api.IRmiContext _ctx, string strToken, long target_uid) { Api.Message message = _ctx.Message; ushort _rmi = 10040; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, target_uid); m_Context.Send(_ctx, message); return true; }
		public bool ReqDeleteFriend(Api.IRmiContext _ctx, string strToken, long target_uid) { Api.Message message = _ctx.Message; ushort _rmi = 10041; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, target_uid); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The list of ids is written as one value through the list overload, after the token.
		/// </summary>
		public bool ReqFacebookFriend(Api.IRmiContext _ctx, string strToken, System.Collections.Generic.List<string> facebook_ids) { Api.Message message = _ctx.Message; ushort _rmi = 10042; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, facebook_ids); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// The search name is a second string after the token; no validation happens before
		/// sending.
		/// </summary>
		public bool ReqFindFriend(Api.IRmiContext _ctx, string strToken, string name) { Api.Message message = _ctx.Message; ushort _rmi = 10043; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); Api.Marshaller.Write(message, name); m_Context.Send(_ctx, message); return true; }
		public bool ReqRandomFriendList(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10044; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		public bool ReqFriendList(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10045; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		public bool ReqNoticeList(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10046; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }
		/// <summary>
		/// Highest id used by any method here, 10047, which is still below the last id reported by
		/// GetLastRmiID.
		/// </summary>
		public bool ReqAttendance(Api.IRmiContext _ctx, string strToken) { Api.Message message = _ctx.Message; ushort _rmi = 10047; Api.Marshaller.Write(message, _rmi); Api.Marshaller.Write(message, strToken); m_Context.Send(_ctx, message); return true; }

		/// <summary>
		/// Lower bound of this class's id range; 10000 itself is not written by any method here,
		/// whose ids start at 10001.
		/// </summary>
		public override ushort GetFirstRmiID() { return 10000; }
		/// <summary>
		/// Upper bound of the range; 10048 is not written by any method here. A new call given an
		/// id outside 10000 to 10048 would fall outside the range this class reports.
		/// </summary>
		public override ushort GetLastRmiID() { return 10048; }
	}
}
