/*
 * Declares the account-side reply handlers, one method per message. Each method takes the
 * IRmiContext the message arrived on, then its decoded payload, and returns bool. The members fall
 * into feature groups: account, cards and decks, TCG battle, gift box, story and stages, coupon,
 * ranking, shop, Google, Apple and Facebook login with friends, notices and attendance. Most
 * groups include a Res…Error method that carries only an error code. Api and Common both define
 * EErrorCode and both are imported, so the alias at the top pins every error parameter here to
 * Common.EErrorCode.
 */
using System;
using System.Collections.Generic;
using Api;
using account;
using game;
using Common;
using Client.Enum;
using EErrorCode = Common.EErrorCode;

namespace Account_Res
{
	public interface RmiInterface
	{
		bool ResAccount(IRmiContext _context, AccountInfo _account_info);
		/// <summary>
		/// Error replies here use the game codes from Common, such as Account_Low_AP = 1204, and
		/// not transport codes such as Api's Req_TimeOut = 20000002.
		/// </summary>
		bool ResAccountError(IRmiContext _context, EErrorCode _error_code);
		/// <summary>
		/// Has the same payload as ResAccountError, so a handler can tell a session timeout from
		/// other account errors only by which method was called.
		/// </summary>
		bool ResSessionTimeOut(IRmiContext _context, EErrorCode _error_code);
		bool ResSyncTime(IRmiContext _context, DateTime _date_time);
		bool ResCardList(IRmiContext _context, List<tbl_card> _card_list);
		/// <summary>
		/// Carries the upgraded card and the full AccountInfo together, so one reply can refresh
		/// both the card and the account state.
		/// </summary>
		bool ResUpgradeCard(IRmiContext _context, tbl_card _card, AccountInfo _account_info);
		bool ResCardDeckList(IRmiContext _context, List<tbl_card_deck> _card_deck_list);
		bool ResSetLeaderCardDeck(IRmiContext _context, AccountInfo _account_info);
		bool ResSetCardDeck(IRmiContext _context, tbl_card_deck _card_deck);
		bool ResPurchaseCardDeck(IRmiContext _context, tbl_card_deck _card_deck, AccountInfo _account_info);
		bool ResCardBookMark(IRmiContext _context, long _card_serial_no, bool _is_book_mark);
		/// <summary>
		/// The count is a separate uint, and nothing in this signature ties it to the list's
		/// length.
		/// </summary>
		bool ResCardDeckBuffList(IRmiContext _context, uint _card_deck_buff_count, List<tbl_card_deck_buff> _card_deck_buff_list);
		bool ResSetCardDeckBuff(IRmiContext _context, tbl_card_deck _card_deck);
		bool ResCardError(IRmiContext _context, EErrorCode _error_code);
		bool ResTcgPlay(IRmiContext _context, AccountInfo _account_info);
		/// <summary>
		/// Delivers both sides of a battle at once: the opponent's info, the caller's deck, the
		/// opponent's deck and the caller's AccountInfo.
		/// </summary>
		bool ResStartTcgBattle(IRmiContext _context, EnemyInfo _enemy_info, CardDeckInfo _my_card_deck_info, CardDeckInfo _enemy_card_deck_info, AccountInfo _account_info);
		/// <summary>
		/// The result comes as a raw byte rather than a typed enum, so the handler must interpret
		/// it itself.
		/// </summary>
		bool ResEndTcgBattle(IRmiContext _context, byte _tcg_result_type, tbl_match _match, AccountInfo _account_info);
		bool ResTcgBattleError(IRmiContext _context, EErrorCode _error_code);
		bool ResGiftBoxCount(IRmiContext _context, uint _count);
		bool ResGiftBoxList(IRmiContext _context, List<tbl_gift_box> _gift_box_list);
		/// <summary>
		/// ResRecvGiftBox and ResRecvTotalGiftBox share one shape: an expiry flag, the list of gift
		/// box rows to remove, and the refreshed AccountInfo.
		/// </summary>
		bool ResRecvGiftBox(IRmiContext _context, bool _is_expire, List<tbl_gift_box> _delete_list, AccountInfo _account_info);
		bool ResRecvTotalGiftBox(IRmiContext _context, bool _is_expire, List<tbl_gift_box> _delete_list, AccountInfo _account_info);
		bool ResGiftBoxError(IRmiContext _context, EErrorCode _error_code);
		bool ResStoryList(IRmiContext _context, List<tbl_story> _story_list);
		bool ResMapList(IRmiContext _context, List<tbl_map> _map_list);
		bool ResStageList(IRmiContext _context, List<tbl_stage> _stage_list);
		/// <summary>
		/// Besides the stage row and AccountInfo, this reply carries the deck of the NPC side.
		/// </summary>
		bool ResEnterStage(IRmiContext _context, tbl_stage _stage, CardDeckInfo _npc_card_deck_info, AccountInfo _account_info);
		bool ResCompleteStage(IRmiContext _context, tbl_stage _stage, List<RewardPack> _reward_pack_list, AccountInfo _account_info);
		bool ResStagePlay(IRmiContext _context, AccountInfo _account_info);
		/// <summary>
		/// ResVigilanteCorps and ResVigilanteCorpsCancel have identical parameters, so only the
		/// method invoked tells the two replies apart.
		/// </summary>
		bool ResVigilanteCorps(IRmiContext _context, List<tbl_vigilante_corps> _vigilante_corps, tbl_vigilante_corps_check _vigilante_corps_check);
		bool ResVigilanteCorpsCancel(IRmiContext _context, List<tbl_vigilante_corps> _vigilante_corps, tbl_vigilante_corps_check _vigilante_corps_check);
		bool ResStageError(IRmiContext _context, EErrorCode _error_code);
		bool ResUseCoupon(IRmiContext _context, List<RewardPack> _reward_pack_list);
		bool ResCouponError(IRmiContext _context, EErrorCode _error_code);
		bool ResMyRankingInfo(IRmiContext _context, uint _ranking, tbl_match _match);
		/// <summary>
		/// Ranking rows arrive one page at a time, with the page number alongside its rows.
		/// </summary>
		bool ResRanking(IRmiContext _context, int _page, List<RankingInfo> _ranking_info_list);
		bool ResRankingRecord(IRmiContext _context, long _account_serial_no, string _account_name);
		bool ResRankingError(IRmiContext _context, EErrorCode _error_code);
		bool ResGoogleShopGoods(IRmiContext _context, string _shop_goods);
		/// <summary>
		/// Returns three separate lists: general shop entries, one-time entries and period-limited
		/// entries.
		/// </summary>
		bool ResShopList(IRmiContext _context, List<ShopInfo> _shop_list, List<tbl_shop_only_one> _shop_only_one_list, List<tbl_shop_period> _shop_period_list);
		bool ResRunShop(IRmiContext _context, AccountInfo _account_info, List<RewardPack> _reward_pack_list);
		bool ResRunShopPeriod(IRmiContext _context, AccountInfo _account_info, List<RewardPack> _reward_pack_list);
		bool ResShopError(IRmiContext _context, EErrorCode _error_code);
		bool ResGoogleLogin(IRmiContext _context, string _google_id);
		bool ResGoogleLoginError(IRmiContext _context, EErrorCode _error_code);
		bool ResAppleLogin(IRmiContext _context, string _apple_id);
		bool ResAppleLoginError(IRmiContext _context, EErrorCode _error_code);
		bool ResFacebookLogin(IRmiContext _context, string _facebook_id);
		bool ResFacebookRequestFriend(IRmiContext _context, tbl_friend_invited _friend_invited);
		bool ResRequestFriend(IRmiContext _context, tbl_friend_invited _friend_invited);
		bool ResAcceptFriend(IRmiContext _context, FriendInfo _friend_info);
		bool ResDeleteFriend(IRmiContext _context, long _friend_serial_no);
		bool ResFriend(IRmiContext _context, FriendInfo _friend_info);
		bool ResFriendList(IRmiContext _context, List<FriendInfo> _friend_info_list);
		/// <summary>
		/// Unlike ResFriendList, this reply also carries pending invitations as a second list.
		/// </summary>
		bool ResRealFriendList(IRmiContext _context, List<FriendInfo> _friend_info_list, List<FriendInvitedInfo> _friend_invited_info_list);
		bool ResFacebookError(IRmiContext _context, EErrorCode _error_code);
		bool ResNoticeList(IRmiContext _context, List<tbl_notice> _notice_list);
		/// <summary>
		/// Combines the attendance day count, the attendance row, any rewards granted and the
		/// refreshed AccountInfo in one reply.
		/// </summary>
		bool ResAttendance(IRmiContext _context, uint _day_count, tbl_attendance _attendance, List<RewardPack> _reward_pack_list, AccountInfo _account_info);
	}
}
