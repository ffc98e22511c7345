/*
 * Serializes outgoing responses for the Account_Res RMI group. Each public method takes the
 * message buffer held by the given context, writes a fixed ushort RMI ID, appends its arguments in
 * parameter order and passes the buffer to Host.Send with that same context. Plain values
 * (integers, bool, byte, DateTime, string) go through Api.Marshaller. Account tables, Common info
 * types, lists and error codes go through Account_Res.MyMarshaller. The IDs run from 20001 to
 * 20058, one per method, and the layout is purely positional, so the reading side must consume the
 * ID and fields in exactly the order written.
 */
using System;
using System.Collections.Generic;

namespace Account_Res
{
    /// <summary>
    /// No method checks its arguments or the outcome of Host.Send, and every method returns true
    /// once the message is handed off. All per-call state travels in the context, not in fields.
    /// </summary>
    public class Sender : Api.IRmiSend, RmiInterface
    {
        #region Send
        /// <summary>
        /// The constructor is empty because the class keeps no state of its own.
        /// </summary>
        public Sender()
        {
        }

        #region Account
        /// <summary>
        /// Sets the pattern every method below repeats. The wire layout here is ID 20001 followed
        /// by the account info.
        /// </summary>
        public bool ResAccount(Api.IRmiContext __context, Common.AccountInfo info)
        {
            // The buffer comes from the context instead of being created here. The bytes written
            // below therefore land in the same message that Host.Send later sends for this
            // context.
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20001;
            // The ID has to be written before any payload, because the reader takes it first to
            // decide which fields follow. Writing a field ahead of it would shift every later
            // read.
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, info);
            // The context passed here is the one that supplied the buffer, so the message and
            // where it goes come from a single object.
            Host.Send(__context, msg);
            // The result does not report whether sending succeeded; it is true on every path.
            return true;
        }

        /// <summary>
        /// Layout is ID 20002 plus an error code. Error codes are written with MyMarshaller rather
        /// than Api.Marshaller, and every error response in this class does the same.
        /// </summary>
        public bool ResAccountError(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20002;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Same layout as the account error response, ID then error code, but under ID 20003. Only
        /// the ID tells the receiver which of the two it got.
        /// </summary>
        public bool ResSessionTimeOut(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20003;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// The DateTime goes through Api.Marshaller, so its encoding is the library's own, not
        /// MyMarshaller's. Layout is ID 20004, then the time.
        /// </summary>
        public bool ResSyncTime(Api.IRmiContext __context, DateTime dtCur)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20004;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, dtCur);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region Card
        /// <summary>
        /// ID 20005, then the whole card list written as a single MyMarshaller value. Any count
        /// prefix is up to that marshaller.
        /// </summary>
        public bool ResCardList(Api.IRmiContext __context, List<account.tbl_card> cardList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20005;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, cardList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Two payload fields in fixed order, the card before the account info. The reader must
        /// decode them in that order under ID 20006.
        /// </summary>
        public bool ResUpgradeCard(Api.IRmiContext __context, account.tbl_card upgradeCard, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20006;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, upgradeCard);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region CardDeck
        /// <summary>
        /// ID 20007 carries the deck list as one MyMarshaller value, parallel to the card list
        /// under 20005.
        /// </summary>
        public bool ResCardDeckList(Api.IRmiContext __context, List<account.tbl_card_deck> deckList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20007;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, deckList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Carries only the account info under ID 20008. The layout matches ResAccount and differs
        /// only in the ID.
        /// </summary>
        public bool ResSetLeaderCardDeck(Api.IRmiContext __context, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20008;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20009, then a single deck row.
        /// </summary>
        public bool ResSetCardDeck(Api.IRmiContext __context, account.tbl_card_deck deck)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20009;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, deck);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Deck first, then account info, under ID 20010. This is the same ordering rule as the
        /// card upgrade response.
        /// </summary>
        public bool ResPurchaseCardDeck(Api.IRmiContext __context, account.tbl_card_deck deck, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20010;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, deck);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Both payload values are plain types written by Api.Marshaller: a long sn and then a bool
        /// flag. For example, sn 7 with bisMark true is written as ID 20011, the long 7 and then
        /// true.
        /// </summary>
        public bool ResCardBookMark(Api.IRmiContext __context, long sn, bool bisMark)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20011;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, sn);
            Api.Marshaller.Write(msg, bisMark);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Mixes both marshallers: the uint count goes through Api.Marshaller, and the buff list
        /// after it goes through MyMarshaller. Layout is ID 20013 minus one, that is 20012, then
        /// the count, then the list.
        /// </summary>
        public bool ResCardDeckBuffList(Api.IRmiContext __context, uint deckBuffPurchased, List<account.tbl_card_deck_buff> deckBuffList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20012;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, deckBuffPurchased);
            Account_Res.MyMarshaller.Write(msg, deckBuffList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// The parameter is named deckBuff, but its type is a card deck row, so it is encoded like
        /// ResSetCardDeck under ID 20013.
        /// </summary>
        public bool ResSetCardDeckBuff(Api.IRmiContext __context, account.tbl_card_deck deckBuff)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20013;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, deckBuff);
            Host.Send(__context, msg);
            return true;
        }


        /// <summary>
        /// Error response for the card region: ID 20014, then the code.
        /// </summary>
        public bool ResCardError(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20014;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region TCG
        /// <summary>
        /// ID 20015, then the account info only.
        /// </summary>
        public bool ResTcgPlay(Api.IRmiContext __context, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20015;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Four composite fields in fixed order: enemy info, own deck, opponent deck, account info.
        /// Both deck values share one type, so only their position tells them apart on the reading
        /// side.
        /// </summary>
        public bool ResStartTcgBattle(Api.IRmiContext __context, Common.EnemyInfo enemyInfo, Common.CardDeckInfo cardDeckInfo, Common.CardDeckInfo oppDeckInfo, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20016;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, enemyInfo);
            Account_Res.MyMarshaller.Write(msg, cardDeckInfo);
            Account_Res.MyMarshaller.Write(msg, oppDeckInfo);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// isWin is a byte, not a bool, and it goes through Api.Marshaller. Layout is ID 20017,
        /// then that byte, the match row and the account info.
        /// </summary>
        public bool ResEndTcgBattle(Api.IRmiContext __context, byte isWin, game.tbl_match match, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20017;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, isWin);
            Account_Res.MyMarshaller.Write(msg, match);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20018, then the battle error code.
        /// </summary>
        public bool ResTcgBattleError(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20018;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region GiftBox
        /// <summary>
        /// A single uint payload written by Api.Marshaller under ID 20019.
        /// </summary>
        public bool ResGiftBoxCount(Api.IRmiContext __context, uint count)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20019;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, count);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20020, then the gift box list as one MyMarshaller value.
        /// </summary>
        public bool ResGiftBoxList(Api.IRmiContext __context, List<account.tbl_gift_box> giftBoxList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20020;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, giftBoxList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Layout is ID 20021, a bool, the received list and the account info. The bool is written
        /// first, so it arrives before the list even when the list is empty.
        /// </summary>
        public bool ResRecvGiftBox(Api.IRmiContext __context, bool bisSuccess, List<account.tbl_gift_box> recvGiftBoxList, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20021;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, bisSuccess);
            Account_Res.MyMarshaller.Write(msg, recvGiftBoxList);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Byte-for-byte the same layout as ResRecvGiftBox. Only ID 20022 lets the receiver tell
        /// the two apart.
        /// </summary>
        public bool ResRecvTotalGiftBox(Api.IRmiContext __context, bool bisSuccess, List<account.tbl_gift_box> recvGiftBoxList, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20022;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, bisSuccess);
            Account_Res.MyMarshaller.Write(msg, recvGiftBoxList);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20023, then the gift box error code.
        /// </summary>
        public bool ResGiftBoxError(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20023;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region Stage
        /// <summary>
        /// ID 20024, then the story list.
        /// </summary>
        public bool ResStoryList(Api.IRmiContext __context, List<account.tbl_story> storyList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20024;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, storyList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20025, then the map list.
        /// </summary>
        public bool ResMapList(Api.IRmiContext __context, List<account.tbl_map> mapList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20025;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, mapList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20026, then the stage list.
        /// </summary>
        public bool ResStageList(Api.IRmiContext __context, List<account.tbl_stage> stageList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20026;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, stageList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Three composite fields under ID 20027: stage, deck info, account info, in that order.
        /// </summary>
        public bool ResEnterStage(Api.IRmiContext __context, account.tbl_stage stage, Common.CardDeckInfo cardDeckInfo, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20027;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, stage);
            Account_Res.MyMarshaller.Write(msg, cardDeckInfo);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// The stage, then a reward pack list, then the account info, under ID 20028. The list sits
        /// in the middle, so its encoded length decides where the account info starts.
        /// </summary>
        public bool ResCompleteStage(Api.IRmiContext __context, account.tbl_stage stage, List<Common.RewardPack> rewardPackList, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20028;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, stage);
            Account_Res.MyMarshaller.Write(msg, rewardPackList);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20029 with the account info alone, the same shape as ResTcgPlay.
        /// </summary>
        public bool ResStagePlay(Api.IRmiContext __context, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20029;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// The history list, then a single check row, under ID 20030.
        /// </summary>
        public bool ResVigilanteCorps(Api.IRmiContext __context, List<account.tbl_vigilante_corps> vcHistory, account.tbl_vigilante_corps_check vcCheck)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20030;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, vcHistory);
            Account_Res.MyMarshaller.Write(msg, vcCheck);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Identical layout to ResVigilanteCorps. Only ID 20031 marks it as the cancel variant.
        /// </summary>
        public bool ResVigilanteCorpsCancel(Api.IRmiContext __context, List<account.tbl_vigilante_corps> vcHistory, account.tbl_vigilante_corps_check vcCheck)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20031;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, vcHistory);
            Account_Res.MyMarshaller.Write(msg, vcCheck);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20032, then the stage error code.
        /// </summary>
        public bool ResStageError(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20032;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region Coupon
        /// <summary>
        /// ID 20033, then the reward pack list alone.
        /// </summary>
        public bool ResUseCoupon(Api.IRmiContext __context, List<Common.RewardPack> rewardPackList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20033;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, rewardPackList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20034, then the coupon error code.
        /// </summary>
        public bool ResCouponError(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20034;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region Ranking
        /// <summary>
        /// A uint ranking through Api.Marshaller, then a match row through MyMarshaller, under ID
        /// 20035.
        /// </summary>
        public bool ResMyRankingInfo(Api.IRmiContext __context, uint ranking, game.tbl_match match)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20035;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, ranking);
            Account_Res.MyMarshaller.Write(msg, match);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// pageIndex is a signed int written ahead of the list under ID 20036, so the reader learns
        /// the page before decoding its entries.
        /// </summary>
        public bool ResRanking(Api.IRmiContext __context, int pageIndex, List<Common.RankingInfo> rankingList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20036;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, pageIndex);
            Account_Res.MyMarshaller.Write(msg, rankingList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Both values are plain: a long named dummy and then a string, written in that order under
        /// ID 20037.
        /// </summary>
        public bool ResRankingRecord(Api.IRmiContext __context, long dummy, string NickName)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20037;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, dummy);
            Api.Marshaller.Write(msg, NickName);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20038, then the ranking error code.
        /// </summary>
        public bool ResRankingError(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20038;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region Shop
        /// <summary>
        /// The goods arrive as one string rather than a structured list. It is written by
        /// Api.Marshaller under ID 20039.
        /// </summary>
        public bool ResGoogleShopGoods(Api.IRmiContext __context, string jsonGoodsDic)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20039;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, jsonGoodsDic);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Three lists under ID 20040, in a fixed order: shop info, then the only-one rows, then
        /// the period rows.
        /// </summary>
        public bool ResShopList(Api.IRmiContext __context, List<Common.ShopInfo> shopList, List<account.tbl_shop_only_one> shoponlyList, List<account.tbl_shop_period> shopPeriodList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20040;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, shopList);
            Account_Res.MyMarshaller.Write(msg, shoponlyList);
            Account_Res.MyMarshaller.Write(msg, shopPeriodList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Account info comes before the reward list here. ResCompleteStage and ResAttendance put
        /// the list first, so the reader's order differs per ID.
        /// </summary>
        public bool ResRunShop(Api.IRmiContext __context, Common.AccountInfo acccountInfo, List<Common.RewardPack> rewardPackList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20041;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, acccountInfo);
            Account_Res.MyMarshaller.Write(msg, rewardPackList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Same field order as ResRunShop, account info then rewards, under ID 20042.
        /// </summary>
        public bool ResRunShopPeriod(Api.IRmiContext __context, Common.AccountInfo accountInfo, List<Common.RewardPack> rewardPackList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20042;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Account_Res.MyMarshaller.Write(msg, rewardPackList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20043, then the shop error code.
        /// </summary>
        public bool ResShopError(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20043;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region OuterCallback
        /// <summary>
        /// ID 20044, then a single string written by Api.Marshaller.
        /// </summary>
        public bool ResGoogleLogin(Api.IRmiContext __context, string userid)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20044;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, userid);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20045, then the error code.
        /// </summary>
        public bool ResGoogleLoginError(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20045;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Same string-only layout as ResGoogleLogin, under ID 20046.
        /// </summary>
        public bool ResAppleLogin(Api.IRmiContext __context, string userid)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20046;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, userid);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20047, then the error code.
        /// </summary>
        public bool ResAppleLoginError(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20047;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region FriendManager
        /// <summary>
        /// String-only layout again, matching the other login responses, under ID 20048.
        /// </summary>
        public bool ResFacebookLogin(Api.IRmiContext __context, string userid)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20048;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, userid);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20049, then one friend-invited row.
        /// </summary>
        public bool ResFacebookRequestFriend(Api.IRmiContext __context, account.tbl_friend_invited friendInvited)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20049;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, friendInvited);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Same payload type and layout as ResFacebookRequestFriend. Only ID 20050 separates them.
        /// </summary>
        public bool ResRequestFriend(Api.IRmiContext __context, account.tbl_friend_invited friendInvited)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20050;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, friendInvited);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20051, then one friend info value.
        /// </summary>
        public bool ResAcceptFriend(Api.IRmiContext __context, Common.FriendInfo friendInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20051;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, friendInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Only a long is sent, via Api.Marshaller, under ID 20052.
        /// </summary>
        public bool ResDeleteFriend(Api.IRmiContext __context, long friendToAccountSN)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20052;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, friendToAccountSN);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Same layout as ResAcceptFriend, one friend info value, under ID 20053.
        /// </summary>
        public bool ResFriend(Api.IRmiContext __context, Common.FriendInfo friendInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20053;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, friendInfo);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20054, then the friend list.
        /// </summary>
        public bool ResFriendList(Api.IRmiContext __context, List<Common.FriendInfo> friendList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20054;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, friendList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// Two lists of different element types in a fixed order: friends, then invited info, under
        /// ID 20055.
        /// </summary>
        public bool ResRealFriendList(Api.IRmiContext __context, List<Common.FriendInfo> friendList, List<Common.FriendInvitedInfo> friendInvitedInfoList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20055;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, friendList);
            Account_Res.MyMarshaller.Write(msg, friendInvitedInfoList);
            Host.Send(__context, msg);
            return true;
        }

        /// <summary>
        /// ID 20056, then the error code. It closes the friend region.
        /// </summary>
        public bool ResFacebookError(Api.IRmiContext __context, Common.EErrorCode code)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20056;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, code);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region Notice
        /// <summary>
        /// ID 20057, then the notice list.
        /// </summary>
        public bool ResNoticeList(Api.IRmiContext __context, List<game.tbl_notice> noticeList)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20057;
            Api.Marshaller.Write(msg, __rmiID);
            Account_Res.MyMarshaller.Write(msg, noticeList);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #region Attendance
        /// <summary>
        /// The uint err is written first through Api.Marshaller, followed by the attendance row,
        /// the reward list and the account info. All four fields are always present, whatever err
        /// holds.
        /// </summary>
        public bool ResAttendance(Api.IRmiContext __context, uint err, account.tbl_attendance attendance, List<Common.RewardPack> rewardPackList, Common.AccountInfo accountInfo)
        {
            Api.Message msg = __context.m_Msg;
            const ushort __rmiID = 20058;
            Api.Marshaller.Write(msg, __rmiID);
            Api.Marshaller.Write(msg, err);
            Account_Res.MyMarshaller.Write(msg, attendance);
            Account_Res.MyMarshaller.Write(msg, rewardPackList);
            Account_Res.MyMarshaller.Write(msg, accountInfo);
            Host.Send(__context, msg);
            return true;
        }
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// 20000 sits one below the lowest ID used (20001), and 20059 one above the highest
        /// (20058), so every send ID falls strictly between these two values.
        /// </summary>
        public override ushort GetFirstRmiID() { return 20000; }
        public override ushort GetLastRmiID() { return 20059; }
        #endregion
    }
}
