/*
 * Decodes incoming remote calls by their numeric id and hands each call's arguments to handler
 * objects. The host delivers every message to ProcessMessage. It casts the id to RmiID, reads that
 * call's arguments from the message one after another, passes them to an optional monitor and then
 * to the required stub, and returns the stub's bool. Both handlers are RmiInterface objects
 * installed through SetRmiCall, which has to run before the first message is processed.
 * GetFirstRmiID and GetLastRmiID report the id range this receiver claims. An id with no matching
 * case yields false without reading the message or touching either handler.
 */
namespace Account_Req
{
    /// <summary>
    /// Implements Api.IRmiRecv as a thin dispatcher. It keeps no state besides the two handler
    /// references, and its only work is decoding arguments. Every reply comes from the stub.
    /// </summary>
    public class Receiver : Api.IRmiRecv
    {
        /// <summary>
        /// Handler whose return value becomes the result of ProcessMessage. It is null until
        /// SetRmiCall runs. While it is null, any recognised id ends in a NullReferenceException at
        /// the stub call, after the arguments have been read and after the monitor has been
        /// notified.
        /// </summary>
        RmiInterface stub = null;
        /// <summary>
        /// Optional observer that gets the same arguments just before the stub. Its return value is
        /// discarded, so it can watch the traffic but cannot change the reply or stop the stub from
        /// running. A null value means nothing is observed.
        /// </summary>
        RmiInterface monitor = null;

        /// <summary>
        /// Leaves both handlers null, so SetRmiCall has to follow before the receiver is given any
        /// message.
        /// </summary>
        public Receiver()
        {
        }

        /// <summary>
        /// Replaces both handlers together. Calling it with only rmiStub also clears any monitor
        /// set earlier, because the default null is assigned. Nothing checks rmiStub for null here;
        /// that only surfaces later, when a message is dispatched.
        /// </summary>
        public void SetRmiCall(RmiInterface rmiStub, RmiInterface rmiMonitor = null)
        {
            stub = rmiStub;
            monitor = rmiMonitor;
        }

        /// <summary>
        /// Returns the stub's bool for recognised ids and false for anything else. For example, a
        /// ReqUpgradeCard message yields a string id and then a long cardPtid.
        /// monitor.ReqUpgradeCard sees both values if a monitor is set, and the caller gets the
        /// bool from stub.ReqUpgradeCard. Because the method is virtual, a subclass can intercept
        /// ids before or instead of this switch. The context is passed through unchanged to both
        /// handlers.
        /// </summary>
        public virtual bool ProcessMessage(Api.IRmiContext context, ushort rmiID, Api.Message msg)
        {
            // Casting a ushort to the enum never fails. An id with no matching case label is
            // therefore not an error here; it simply reaches default.
            switch ((RmiID)rmiID)
            {
                // Every case reads its arguments inside its own braced block, so names such as id
                // can be declared again in each case without clashing. The if that follows
                // controls only the monitor call. The braced block after it is an ordinary scope
                // that always runs, not the body of the if.
                case RmiID.ReqAccount:
                {
                    string id;
                    // The string id comes first in every case, ahead of any call-specific fields.
                    // The Read calls take no offset, so they depend on being made in the order the
                    // fields sit in msg.
                    Api.Marshaller.Read(msg, out id);
                    // The monitor sees the call before the stub does, so it observes the request
                    // even when the stub later throws or returns false.
                    if (monitor != null)
                        monitor.ReqAccount(context, id);
                    {
                        // Returning inside the block ends the case, which is why no break follows
                        // and no case falls through into the next one.
                        var result = stub.ReqAccount(context, id);
                        return result;
                    }
                }
                // Carries only the id, like the other list and query cases that read a single
                // string before dispatching.
                case RmiID.ReqSyncTime:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqSyncTime(context, id);
                    {
                        var result = stub.ReqSyncTime(context, id);
                        return result;
                    }
                }
                case RmiID.ReqCardList:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqCardList(context, id);
                    {
                        var result = stub.ReqCardList(context, id);
                        return result;
                    }
                }
                // Reads two fields in sequence, the string id and then a long card key. The two
                // Read calls have to stay in this order.
                case RmiID.ReqUpgradeCard:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    long cardPtid;
                    Api.Marshaller.Read(msg, out cardPtid);
                    if (monitor != null)
                        monitor.ReqUpgradeCard(context, id, cardPtid);
                    {
                        var result = stub.ReqUpgradeCard(context, id, cardPtid);
                        return result;
                    }
                }
                case RmiID.ReqCardDeckList:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqCardDeckList(context, id);
                    {
                        var result = stub.ReqCardDeckList(context, id);
                        return result;
                    }
                }
                // The deck number is a single byte, so any value from 0 to 255 read here reaches
                // both handlers without a range check.
                case RmiID.ReqSetLeaderCardDeck:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    byte deckID;
                    Api.Marshaller.Read(msg, out deckID);
                    if (monitor != null)
                        monitor.ReqSetLeaderCardDeck(context, id, deckID);
                    {
                        var result = stub.ReqSetLeaderCardDeck(context, id, deckID);
                        return result;
                    }
                }
                // This case reads its second argument with a different reader from the rest.
                case RmiID.ReqSetCardDeck:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    account.tbl_card_deck deck;
                    // The deck is the only argument read through MyMarshaller rather than
                    // Api.Marshaller, so that reader defines its layout. The value read here goes
                    // unchanged to both the monitor and the stub.
                    MyMarshaller.Read(msg, out deck);
                    if (monitor != null)
                        monitor.ReqSetCardDeck(context, id, deck);
                    {
                        var result = stub.ReqSetCardDeck(context, id, deck);
                        return result;
                    }
                }
                case RmiID.ReqPurchaseCardDeck:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqPurchaseCardDeck(context, id);
                    {
                        var result = stub.ReqPurchaseCardDeck(context, id);
                        return result;
                    }
                }
                // Reads three fields in order: the string id, a long card key and a bool flag. The
                // monitor and the stub both receive them in the same order.
                case RmiID.ReqCardBookMark:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    long cardPTID;
                    Api.Marshaller.Read(msg, out cardPTID);
                    bool bookMark;
                    Api.Marshaller.Read(msg, out bookMark);
                    if (monitor != null)
                        monitor.ReqCardBookMark(context, id, cardPTID, bookMark);
                    {
                        var result = stub.ReqCardBookMark(context, id, cardPTID, bookMark);
                        return result;
                    }
                }
                case RmiID.ReqCardDeckBuffList:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqCardDeckBuffList(context, id);
                    {
                        var result = stub.ReqCardDeckBuffList(context, id);
                        return result;
                    }
                }
                // Reads the id, a byte deck number and then a list of uint values.
                case RmiID.ReqSetCardDeckBuff:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    byte deckId;
                    Api.Marshaller.Read(msg, out deckId);
                    System.Collections.Generic.List<uint> buff;
                    // The list read here is a single instance handed to both the monitor and the
                    // stub. Any change the monitor makes to it is what the stub receives.
                    Api.Marshaller.Read(msg, out buff);
                    if (monitor != null)
                        monitor.ReqSetCardDeckBuff(context, id, deckId, buff);
                    {
                        var result = stub.ReqSetCardDeckBuff(context, id, deckId, buff);
                        return result;
                    }
                }
                case RmiID.ReqTcgPlay:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqTcgPlay(context, id);
                    {
                        var result = stub.ReqTcgPlay(context, id);
                        return result;
                    }
                }
                // Reads three fields in order: the id, a byte deck selection and a long key.
                // Nothing here checks the deck selection against any deck list.
                case RmiID.ReqStartTcgBattle:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    byte selDeckId;
                    Api.Marshaller.Read(msg, out selDeckId);
                    long ptid;
                    Api.Marshaller.Read(msg, out ptid);
                    if (monitor != null)
                        monitor.ReqStartTcgBattle(context, id, selDeckId, ptid);
                    {
                        var result = stub.ReqStartTcgBattle(context, id, selDeckId, ptid);
                        return result;
                    }
                }
                // The second field is a byte named result, which affects the naming further down.
                case RmiID.ReqEndTcgBattle:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    byte result;
                    Api.Marshaller.Read(msg, out result);
                    if (monitor != null)
                        monitor.ReqEndTcgBattle(context, id, result);
                    {
                        // The byte argument already holds the name result in this case's scope,
                        // and C# forbids a nested local with the same name. The stub's reply is
                        // therefore held in result1.
                        var result1 = stub.ReqEndTcgBattle(context, id, result);
                        return result1;
                    }
                }
                case RmiID.ReqGiftBoxCount:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqGiftBoxCount(context, id);
                    {
                        var result = stub.ReqGiftBoxCount(context, id);
                        return result;
                    }
                }
                // The int page index is passed on exactly as read. There is no range check here,
                // so zero or negative values reach the handlers unchanged.
                case RmiID.ReqGiftBoxList:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    int pageIdx;
                    Api.Marshaller.Read(msg, out pageIdx);
                    if (monitor != null)
                        monitor.ReqGiftBoxList(context, id, pageIdx);
                    {
                        var result = stub.ReqGiftBoxList(context, id, pageIdx);
                        return result;
                    }
                }
                // The long ptid selects a single item, whereas ReqRecvTotalGiftBox below carries
                // only the id.
                case RmiID.ReqRecvGiftBox:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    long ptid;
                    Api.Marshaller.Read(msg, out ptid);
                    if (monitor != null)
                        monitor.ReqRecvGiftBox(context, id, ptid);
                    {
                        var result = stub.ReqRecvGiftBox(context, id, ptid);
                        return result;
                    }
                }
                case RmiID.ReqRecvTotalGiftBox:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqRecvTotalGiftBox(context, id);
                    {
                        var result = stub.ReqRecvTotalGiftBox(context, id);
                        return result;
                    }
                }
                case RmiID.ReqStoryList:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqStoryList(context, id);
                    {
                        var result = stub.ReqStoryList(context, id);
                        return result;
                    }
                }
                case RmiID.ReqMapList:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqMapList(context, id);
                    {
                        var result = stub.ReqMapList(context, id);
                        return result;
                    }
                }
                case RmiID.ReqStageList:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqStageList(context, id);
                    {
                        var result = stub.ReqStageList(context, id);
                        return result;
                    }
                }
                // The uint stageID is passed unchanged to both handlers. ReqStagePlay and
                // ReqVigilanteCorpsCancel read the same two fields in the same order.
                case RmiID.ReqEnterStage:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    uint stageID;
                    Api.Marshaller.Read(msg, out stageID);
                    if (monitor != null)
                        monitor.ReqEnterStage(context, id, stageID);
                    {
                        var result = stub.ReqEnterStage(context, id, stageID);
                        return result;
                    }
                }
                // Reads the id, a uint stageID and a bool named result, in that order.
                case RmiID.ReqCompleteStage:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    uint stageID;
                    Api.Marshaller.Read(msg, out stageID);
                    bool result;
                    Api.Marshaller.Read(msg, out result);
                    if (monitor != null)
                        monitor.ReqCompleteStage(context, id, stageID, result);
                    {
                        // As in ReqEndTcgBattle, the bool argument already holds the name result,
                        // so the stub's reply is stored as result1.
                        var result1 = stub.ReqCompleteStage(context, id, stageID, result);
                        return result1;
                    }
                }
                case RmiID.ReqStagePlay:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    uint stageID;
                    Api.Marshaller.Read(msg, out stageID);
                    if (monitor != null)
                        monitor.ReqStagePlay(context, id, stageID);
                    {
                        var result = stub.ReqStagePlay(context, id, stageID);
                        return result;
                    }
                }
                case RmiID.ReqVigilanteCorps:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqVigilanteCorps(context, id);
                    {
                        var result = stub.ReqVigilanteCorps(context, id);
                        return result;
                    }
                }
                case RmiID.ReqVigilanteCorpsCancel:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    uint stageID;
                    Api.Marshaller.Read(msg, out stageID);
                    if (monitor != null)
                        monitor.ReqVigilanteCorpsCancel(context, id, stageID);
                    {
                        var result = stub.ReqVigilanteCorpsCancel(context, id, stageID);
                        return result;
                    }
                }
                // The serial string is read after the id and handed over as is; nothing here
                // inspects it.
                case RmiID.ReqUseCoupon:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    string serial;
                    Api.Marshaller.Read(msg, out serial);
                    if (monitor != null)
                        monitor.ReqUseCoupon(context, id, serial);
                    {
                        var result = stub.ReqUseCoupon(context, id, serial);
                        return result;
                    }
                }
                case RmiID.ReqMyRankingInfo:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqMyRankingInfo(context, id);
                    {
                        var result = stub.ReqMyRankingInfo(context, id);
                        return result;
                    }
                }
                // Same layout as ReqGiftBoxList: the id followed by an int page index passed
                // through unchecked.
                case RmiID.ReqRanking:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    int pageIdx;
                    Api.Marshaller.Read(msg, out pageIdx);
                    if (monitor != null)
                        monitor.ReqRanking(context, id, pageIdx);
                    {
                        var result = stub.ReqRanking(context, id, pageIdx);
                        return result;
                    }
                }
                case RmiID.ReqRankingRecord:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqRankingRecord(context, id);
                    {
                        var result = stub.ReqRankingRecord(context, id);
                        return result;
                    }
                }
                case RmiID.ReqGoogleShopGoods:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqGoogleShopGoods(context, id);
                    {
                        var result = stub.ReqGoogleShopGoods(context, id);
                        return result;
                    }
                }
                case RmiID.ReqShopList:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqShopList(context, id);
                    {
                        var result = stub.ReqShopList(context, id);
                        return result;
                    }
                }
                // Reads three fields in order: the id, a uint goods key and a string token. A
                // message that lists them in another order would be decoded into the wrong
                // parameters.
                case RmiID.ReqRunShop:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    uint goodsID;
                    Api.Marshaller.Read(msg, out goodsID);
                    string token;
                    Api.Marshaller.Read(msg, out token);
                    if (monitor != null)
                        monitor.ReqRunShop(context, id, goodsID, token);
                    {
                        var result = stub.ReqRunShop(context, id, goodsID, token);
                        return result;
                    }
                }
                // Carries only the id, unlike ReqRunShop above.
                case RmiID.ReqRunShopPeriod:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqRunShopPeriod(context, id);
                    {
                        var result = stub.ReqRunShopPeriod(context, id);
                        return result;
                    }
                }
                // Each of the three external login cases reads a second string credential after
                // the id and passes it on unchanged. Nothing in this receiver inspects it.
                case RmiID.ReqGoogleLogin:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    string accessToken;
                    Api.Marshaller.Read(msg, out accessToken);
                    if (monitor != null)
                        monitor.ReqGoogleLogin(context, id, accessToken);
                    {
                        var result = stub.ReqGoogleLogin(context, id, accessToken);
                        return result;
                    }
                }
                case RmiID.ReqAppleLogin:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    string idToken;
                    Api.Marshaller.Read(msg, out idToken);
                    if (monitor != null)
                        monitor.ReqAppleLogin(context, id, idToken);
                    {
                        var result = stub.ReqAppleLogin(context, id, idToken);
                        return result;
                    }
                }
                case RmiID.ReqFacebookLogin:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    string accessToken;
                    Api.Marshaller.Read(msg, out accessToken);
                    if (monitor != null)
                        monitor.ReqFacebookLogin(context, id, accessToken);
                    {
                        var result = stub.ReqFacebookLogin(context, id, accessToken);
                        return result;
                    }
                }
                // The second string is a user id for the friend request, read after the caller's
                // own id.
                case RmiID.ReqFacebookRequestFriend:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    string userId;
                    Api.Marshaller.Read(msg, out userId);
                    if (monitor != null)
                        monitor.ReqFacebookRequestFriend(context, id, userId);
                    {
                        var result = stub.ReqFacebookRequestFriend(context, id, userId);
                        return result;
                    }
                }
                // This case and the next two read a long targetUID after the id. They differ only
                // in which handler method receives it.
                case RmiID.ReqRequestFriend:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    long targetUID;
                    Api.Marshaller.Read(msg, out targetUID);
                    if (monitor != null)
                        monitor.ReqRequestFriend(context, id, targetUID);
                    {
                        var result = stub.ReqRequestFriend(context, id, targetUID);
                        return result;
                    }
                }
                case RmiID.ReqAcceptFriend:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    long targetUID;
                    Api.Marshaller.Read(msg, out targetUID);
                    if (monitor != null)
                        monitor.ReqAcceptFriend(context, id, targetUID);
                    {
                        var result = stub.ReqAcceptFriend(context, id, targetUID);
                        return result;
                    }
                }
                case RmiID.ReqDeleteFriend:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    long targetUID;
                    Api.Marshaller.Read(msg, out targetUID);
                    if (monitor != null)
                        monitor.ReqDeleteFriend(context, id, targetUID);
                    {
                        var result = stub.ReqDeleteFriend(context, id, targetUID);
                        return result;
                    }
                }
                // The string list is one instance shared by the monitor and the stub, like the
                // uint list in ReqSetCardDeckBuff.
                case RmiID.ReqFacebookFriend:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    System.Collections.Generic.List<string> tuid;
                    Api.Marshaller.Read(msg, out tuid);
                    if (monitor != null)
                        monitor.ReqFacebookFriend(context, id, tuid);
                    {
                        var result = stub.ReqFacebookFriend(context, id, tuid);
                        return result;
                    }
                }
                // The friend key arrives as a string, unlike the long targetUID used by the
                // request, accept and delete cases.
                case RmiID.ReqFindFriend:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    string friendUsn;
                    Api.Marshaller.Read(msg, out friendUsn);
                    if (monitor != null)
                        monitor.ReqFindFriend(context, id, friendUsn);
                    {
                        var result = stub.ReqFindFriend(context, id, friendUsn);
                        return result;
                    }
                }
                // These last list cases carry only the id and follow the same monitor-then-stub
                // order.
                case RmiID.ReqRandomFriendList:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqRandomFriendList(context, id);
                    {
                        var result = stub.ReqRandomFriendList(context, id);
                        return result;
                    }
                }
                case RmiID.ReqFriendList:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqFriendList(context, id);
                    {
                        var result = stub.ReqFriendList(context, id);
                        return result;
                    }
                }
                case RmiID.ReqNoticeList:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqNoticeList(context, id);
                    {
                        var result = stub.ReqNoticeList(context, id);
                        return result;
                    }
                }
                case RmiID.ReqAttendance:
                {
                    string id;
                    Api.Marshaller.Read(msg, out id);
                    if (monitor != null)
                        monitor.ReqAttendance(context, id);
                    {
                        var result = stub.ReqAttendance(context, id);
                        return result;
                    }
                }
                // Reached by any id that matches no case label, including values between
                // GetFirstRmiID and GetLastRmiID that no case handles. msg is not read and neither
                // handler is called. The result is the same false a stub may return, so the caller
                // cannot tell the two apart from the value alone.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Lower bound of the id range this receiver reports. ProcessMessage itself never compares
        /// rmiID against this bound or the upper one.
        /// </summary>
        public ushort GetFirstRmiID()
        {
            return 10000;
        }

        /// <summary>
        /// Upper bound of the reported range. Counting both ends, 10000 through 10048 covers 10048
        /// − 10000 + 1 = 49 ids. The switch has 47 case labels, and any id in that span without a
        /// label returns false.
        /// </summary>
        public ushort GetLastRmiID()
        {
            return 10048;
        }
    }
}
