/*
 * Turns incoming response messages, each identified by a 16-bit id, into typed arguments and hands
 * them to up to two handler objects. SetRmiCall must supply the handlers before any message is
 * processed. ProcessMessage then casts the id to RmiID and reads each field from the message in a
 * fixed sequence. It calls the optional secondary handler and returns whatever the primary handler
 * returns. Unrecognized ids get false and leave the message unread, and GetFirstRmiID and
 * GetLastRmiID expose the fixed id bounds 20000 and 20059.
 */
using System;
using System.Collections.Generic;
using Common;
using Api;
using EErrorCode = Common.EErrorCode;

namespace Account_Res
{
	/// <summary>
	/// The only state is the pair of handler references. The class does no buffering or validation
	/// of its own, so every decoded value reaches the handlers exactly as the marshaller calls
	/// produced it.
	/// </summary>
	public class Receiver : IRmiRecv
	{
		/// <summary>
		/// Primary handler. Its bool result becomes the result of ProcessMessage for every
		/// recognized id. It is called without a null check, so SetRmiCall must give it a value
		/// before the first recognized message is processed.
		/// </summary>
		RmiInterface mRmiCall;
		/// <summary>
		/// Optional secondary handler. When it is non-null it gets the same arguments just before
		/// the primary. Its return value is discarded, so it cannot change what ProcessMessage
		/// reports.
		/// </summary>
		RmiInterface mRmiCall2;
		public Receiver() { }

		/// <summary>
		/// Both handlers are overwritten together. A call with a single argument resets mRmiCall2
		/// to null through the default parameter, which removes any secondary handler set by an
		/// earlier call.
		/// </summary>
		public void SetRmiCall(RmiInterface aRmiInterface, RmiInterface aRmiInterface2 = null)
		{
			mRmiCall = aRmiInterface;
			mRmiCall2 = aRmiInterface2;
		}

		/// <summary>
		/// Each case reads its fields from aMsg one after another, so the read order inside a case
		/// has to match the order in which the message was written. Swapping two reads would give
		/// each variable the other's data. The context is passed through untouched to both
		/// handlers.
		/// </summary>
		public virtual bool ProcessMessage(IRmiContext context, UInt16 aRmiID, Message aMsg)
		{
			// The cast accepts any UInt16 value, including ones with no named RmiID member. Such
			// values match no case and fall to the final return false.
			switch ((RmiID)aRmiID)
			{
			case RmiID.ResAccount:
				{
					AccountInfo rInfo;
					// Composite types and error codes are decoded with MyMarshaller in every case.
					// Plain numbers, bools and strings go through Api.Marshaller instead.
					MyMarshaller.Read(aMsg, out rInfo);
					// The secondary handler runs first in every case. By the time the primary
					// runs, the secondary has already received the same decoded values.
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResAccount(context, rInfo);
					}
					return mRmiCall.ResAccount(context, rInfo);
				}
			case RmiID.ResAccountError:
				{
					EErrorCode rErrorCode;
					// The error cases and ResSessionTimeOut all share this layout: a single
					// EErrorCode and nothing else.
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResAccountError(context, rErrorCode);
					}
					return mRmiCall.ResAccountError(context, rErrorCode);
				}
			case RmiID.ResSessionTimeOut:
				{
					EErrorCode rErrorCode;
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResSessionTimeOut(context, rErrorCode);
					}
					return mRmiCall.ResSessionTimeOut(context, rErrorCode);
				}
			case RmiID.ResSyncTime:
				{
					System.DateTime rTime;
					// Unlike the other reads, the time goes through Marshaller with no namespace
					// prefix. The file's using directives decide which type that name binds to.
					Marshaller.Read(aMsg, out rTime);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResSyncTime(context, rTime);
					}
					return mRmiCall.ResSyncTime(context, rTime);
				}
			case RmiID.ResCardList:
				{
					System.Collections.Generic.List<account.tbl_card> rCardList;
					MyMarshaller.Read(aMsg, out rCardList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResCardList(context, rCardList);
					}
					return mRmiCall.ResCardList(context, rCardList);
				}
			case RmiID.ResUpgradeCard:
				{
					account.tbl_card rCard;
					// Two fields are read in sequence, first the card table, then the account
					// info. ResPurchaseCardDeck uses the same pattern of a table first and
					// AccountInfo last.
					MyMarshaller.Read(aMsg, out rCard);
					AccountInfo rInfo;
					MyMarshaller.Read(aMsg, out rInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResUpgradeCard(context, rCard, rInfo);
					}
					return mRmiCall.ResUpgradeCard(context, rCard, rInfo);
				}
			case RmiID.ResCardDeckList:
				{
					System.Collections.Generic.List<account.tbl_card_deck> rCardDeckList;
					MyMarshaller.Read(aMsg, out rCardDeckList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResCardDeckList(context, rCardDeckList);
					}
					return mRmiCall.ResCardDeckList(context, rCardDeckList);
				}
			case RmiID.ResSetLeaderCardDeck:
				{
					AccountInfo rAccountInfo;
					MyMarshaller.Read(aMsg, out rAccountInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResSetLeaderCardDeck(context, rAccountInfo);
					}
					return mRmiCall.ResSetLeaderCardDeck(context, rAccountInfo);
				}
			case RmiID.ResSetCardDeck:
				{
					account.tbl_card_deck rChangedCardDeck;
					MyMarshaller.Read(aMsg, out rChangedCardDeck);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResSetCardDeck(context, rChangedCardDeck);
					}
					return mRmiCall.ResSetCardDeck(context, rChangedCardDeck);
				}
			case RmiID.ResPurchaseCardDeck:
				{
					account.tbl_card_deck rTable;
					MyMarshaller.Read(aMsg, out rTable);
					AccountInfo rInfo;
					MyMarshaller.Read(aMsg, out rInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResPurchaseCardDeck(context, rTable, rInfo);
					}
					return mRmiCall.ResPurchaseCardDeck(context, rTable, rInfo);
				}
			case RmiID.ResCardBookMark:
				{
					System.Int64 rCardUID;
					// The card UID is read as an Int64 before the add flag. Both are forwarded as
					// they arrive, and this method does not branch on rIsAdd.
					Api.Marshaller.Read(aMsg, out rCardUID);
					bool rIsAdd;
					Api.Marshaller.Read(aMsg, out rIsAdd);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResCardBookMark(context, rCardUID, rIsAdd);
					}
					return mRmiCall.ResCardBookMark(context, rCardUID, rIsAdd);
				}
			case RmiID.ResCardDeckBuffList:
				{
					System.UInt32 rCardDeckIndex;
					// The deck index is read before the buff list, and both reach the handlers
					// together in one call.
					Api.Marshaller.Read(aMsg, out rCardDeckIndex);
					System.Collections.Generic.List<account.tbl_card_deck_buff> rCardDeckBuffList;
					MyMarshaller.Read(aMsg, out rCardDeckBuffList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResCardDeckBuffList(context, rCardDeckIndex, rCardDeckBuffList);
					}
					return mRmiCall.ResCardDeckBuffList(context, rCardDeckIndex, rCardDeckBuffList);
				}
			case RmiID.ResSetCardDeckBuff:
				{
					account.tbl_card_deck rChangedCardDeck;
					MyMarshaller.Read(aMsg, out rChangedCardDeck);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResSetCardDeckBuff(context, rChangedCardDeck);
					}
					return mRmiCall.ResSetCardDeckBuff(context, rChangedCardDeck);
				}
			case RmiID.ResCardError:
				{
					EErrorCode rErrorCode;
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResCardError(context, rErrorCode);
					}
					return mRmiCall.ResCardError(context, rErrorCode);
				}
			case RmiID.ResTcgPlay:
				{
					AccountInfo rAccountInfo;
					MyMarshaller.Read(aMsg, out rAccountInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResTcgPlay(context, rAccountInfo);
					}
					return mRmiCall.ResTcgPlay(context, rAccountInfo);
				}
			case RmiID.ResStartTcgBattle:
				{
					EnemyInfo rEnemyInfo;
					// Four values are read in this exact order: enemy info, own deck, enemy deck,
					// own account. The two CardDeckInfo reads have the same type, so if the writer
					// used a different order the decks would simply end up swapped rather than
					// fail to decode.
					MyMarshaller.Read(aMsg, out rEnemyInfo);
					CardDeckInfo rMyCardDeckInfo;
					MyMarshaller.Read(aMsg, out rMyCardDeckInfo);
					CardDeckInfo rEnemyCardDeckInfo;
					MyMarshaller.Read(aMsg, out rEnemyCardDeckInfo);
					AccountInfo rMyAccountInfo;
					MyMarshaller.Read(aMsg, out rMyAccountInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResStartTcgBattle(context, rEnemyInfo, rMyCardDeckInfo, rEnemyCardDeckInfo, rMyAccountInfo);
					}
					return mRmiCall.ResStartTcgBattle(context, rEnemyInfo, rMyCardDeckInfo, rEnemyCardDeckInfo, rMyAccountInfo);
				}
			case RmiID.ResEndTcgBattle:
				{
					Byte rGrade;
					// A one-byte grade leads this message, followed by the match table and then
					// the account info.
					Api.Marshaller.Read(aMsg, out rGrade);
					game.tbl_match rTblMatch;
					MyMarshaller.Read(aMsg, out rTblMatch);
					AccountInfo rAccountInfo;
					MyMarshaller.Read(aMsg, out rAccountInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResEndTcgBattle(context, rGrade, rTblMatch, rAccountInfo);
					}
					return mRmiCall.ResEndTcgBattle(context, rGrade, rTblMatch, rAccountInfo);
				}
			case RmiID.ResTcgBattleError:
				{
					EErrorCode rErrorCode;
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResTcgBattleError(context, rErrorCode);
					}
					return mRmiCall.ResTcgBattleError(context, rErrorCode);
				}
			case RmiID.ResGiftBoxCount:
				{
					System.UInt32 rCount;
					Api.Marshaller.Read(aMsg, out rCount);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResGiftBoxCount(context, rCount);
					}
					return mRmiCall.ResGiftBoxCount(context, rCount);
				}
			case RmiID.ResGiftBoxList:
				{
					System.Collections.Generic.List<account.tbl_gift_box> rGiftBoxList;
					MyMarshaller.Read(aMsg, out rGiftBoxList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResGiftBoxList(context, rGiftBoxList);
					}
					return mRmiCall.ResGiftBoxList(context, rGiftBoxList);
				}
			case RmiID.ResRecvGiftBox:
				{
					Boolean rIsLoadNext;
					// The bool flag comes first, then the gift list, then the account info.
					// ResRecvTotalGiftBox below decodes an identical layout and differs only in
					// the handler method it calls.
					Api.Marshaller.Read(aMsg, out rIsLoadNext);
					System.Collections.Generic.List<account.tbl_gift_box> rGiftBoxList;
					MyMarshaller.Read(aMsg, out rGiftBoxList);
					AccountInfo rInfo;
					MyMarshaller.Read(aMsg, out rInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResRecvGiftBox(context, rIsLoadNext, rGiftBoxList, rInfo);
					}
					return mRmiCall.ResRecvGiftBox(context, rIsLoadNext, rGiftBoxList, rInfo);
				}
			case RmiID.ResRecvTotalGiftBox:
				{
					Boolean rIsLoadNext;
					Api.Marshaller.Read(aMsg, out rIsLoadNext);
					System.Collections.Generic.List<account.tbl_gift_box> rGiftBoxList;
					MyMarshaller.Read(aMsg, out rGiftBoxList);
					AccountInfo rInfo;
					MyMarshaller.Read(aMsg, out rInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResRecvTotalGiftBox(context, rIsLoadNext, rGiftBoxList, rInfo);
					}
					return mRmiCall.ResRecvTotalGiftBox(context, rIsLoadNext, rGiftBoxList, rInfo);
				}
			case RmiID.ResGiftBoxError:
				{
					EErrorCode rErrorCode;
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResGiftBoxError(context, rErrorCode);
					}
					return mRmiCall.ResGiftBoxError(context, rErrorCode);
				}
			case RmiID.ResStoryList:
				{
					System.Collections.Generic.List<account.tbl_story> rStoryList;
					MyMarshaller.Read(aMsg, out rStoryList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResStoryList(context, rStoryList);
					}
					return mRmiCall.ResStoryList(context, rStoryList);
				}
			case RmiID.ResMapList:
				{
					System.Collections.Generic.List<account.tbl_map> rMapList;
					MyMarshaller.Read(aMsg, out rMapList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResMapList(context, rMapList);
					}
					return mRmiCall.ResMapList(context, rMapList);
				}
			case RmiID.ResStageList:
				{
					System.Collections.Generic.List<account.tbl_stage> rStageList;
					MyMarshaller.Read(aMsg, out rStageList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResStageList(context, rStageList);
					}
					return mRmiCall.ResStageList(context, rStageList);
				}
			case RmiID.ResEnterStage:
				{
					account.tbl_stage rMyTable;
					// The layout is the stage table, then the enemy deck, then the player's own
					// account info. This method does not compare or combine them.
					MyMarshaller.Read(aMsg, out rMyTable);
					CardDeckInfo rEnemyCardDeckInfo;
					MyMarshaller.Read(aMsg, out rEnemyCardDeckInfo);
					AccountInfo rMyAccountInfo;
					MyMarshaller.Read(aMsg, out rMyAccountInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResEnterStage(context, rMyTable, rEnemyCardDeckInfo, rMyAccountInfo);
					}
					return mRmiCall.ResEnterStage(context, rMyTable, rEnemyCardDeckInfo, rMyAccountInfo);
				}
			case RmiID.ResCompleteStage:
				{
					account.tbl_stage rMyTable;
					// Here the reward list sits between the stage table and the account info, so
					// this is a three-read sequence in that fixed order.
					MyMarshaller.Read(aMsg, out rMyTable);
					System.Collections.Generic.List<RewardPack> rRewardPackList;
					MyMarshaller.Read(aMsg, out rRewardPackList);
					AccountInfo rMyAccountInfo;
					MyMarshaller.Read(aMsg, out rMyAccountInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResCompleteStage(context, rMyTable, rRewardPackList, rMyAccountInfo);
					}
					return mRmiCall.ResCompleteStage(context, rMyTable, rRewardPackList, rMyAccountInfo);
				}
			case RmiID.ResStagePlay:
				{
					AccountInfo rMyAccountInfo;
					MyMarshaller.Read(aMsg, out rMyAccountInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResStagePlay(context, rMyAccountInfo);
					}
					return mRmiCall.ResStagePlay(context, rMyAccountInfo);
				}
			case RmiID.ResVigilanteCorps:
				{
					System.Collections.Generic.List<account.tbl_vigilante_corps> rVigilanteCorps;
					// A list of records is read first and then a single check record.
					// ResVigilanteCorpsCancel decodes exactly the same two fields.
					MyMarshaller.Read(aMsg, out rVigilanteCorps);
					account.tbl_vigilante_corps_check rVigilanteCorpsCheck;
					MyMarshaller.Read(aMsg, out rVigilanteCorpsCheck);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResVigilanteCorps(context, rVigilanteCorps, rVigilanteCorpsCheck);
					}
					return mRmiCall.ResVigilanteCorps(context, rVigilanteCorps, rVigilanteCorpsCheck);
				}
			case RmiID.ResVigilanteCorpsCancel:
				{
					System.Collections.Generic.List<account.tbl_vigilante_corps> rVigilanteCorps;
					MyMarshaller.Read(aMsg, out rVigilanteCorps);
					account.tbl_vigilante_corps_check rVigilanteCorpsCheck;
					MyMarshaller.Read(aMsg, out rVigilanteCorpsCheck);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResVigilanteCorpsCancel(context, rVigilanteCorps, rVigilanteCorpsCheck);
					}
					return mRmiCall.ResVigilanteCorpsCancel(context, rVigilanteCorps, rVigilanteCorpsCheck);
				}
			case RmiID.ResStageError:
				{
					EErrorCode rErrorCode;
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResStageError(context, rErrorCode);
					}
					return mRmiCall.ResStageError(context, rErrorCode);
				}
			case RmiID.ResUseCoupon:
				{
					System.Collections.Generic.List<RewardPack> rRewardPackList;
					MyMarshaller.Read(aMsg, out rRewardPackList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResUseCoupon(context, rRewardPackList);
					}
					return mRmiCall.ResUseCoupon(context, rRewardPackList);
				}
			case RmiID.ResCouponError:
				{
					EErrorCode rErrorCode;
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResCouponError(context, rErrorCode);
					}
					return mRmiCall.ResCouponError(context, rErrorCode);
				}
			case RmiID.ResMyRankingInfo:
				{
					System.UInt32 rRank;
					// The rank arrives as a UInt32 and is read before the match table.
					Api.Marshaller.Read(aMsg, out rRank);
					game.tbl_match rTblMatch;
					MyMarshaller.Read(aMsg, out rTblMatch);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResMyRankingInfo(context, rRank, rTblMatch);
					}
					return mRmiCall.ResMyRankingInfo(context, rRank, rTblMatch);
				}
			case RmiID.ResRanking:
				{
					System.Int32 rPlayType;
					// The play type is read as an Int32 ahead of the list. It is forwarded as a
					// raw integer and is not converted to any enum here.
					Api.Marshaller.Read(aMsg, out rPlayType);
					System.Collections.Generic.List<RankingInfo> rRankingList;
					MyMarshaller.Read(aMsg, out rRankingList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResRanking(context, rPlayType, rRankingList);
					}
					return mRmiCall.ResRanking(context, rPlayType, rRankingList);
				}
			case RmiID.ResRankingRecord:
				{
					System.Int64 rTotalSecond;
					// The Int64 second count precedes the string, and both are forwarded
					// unchanged.
					Api.Marshaller.Read(aMsg, out rTotalSecond);
					System.String rCardImageUrl;
					Api.Marshaller.Read(aMsg, out rCardImageUrl);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResRankingRecord(context, rTotalSecond, rCardImageUrl);
					}
					return mRmiCall.ResRankingRecord(context, rTotalSecond, rCardImageUrl);
				}
			case RmiID.ResRankingError:
				{
					EErrorCode rErrorCode;
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResRankingError(context, rErrorCode);
					}
					return mRmiCall.ResRankingError(context, rErrorCode);
				}
			case RmiID.ResGoogleShopGoods:
				{
					System.String rAuthHeader;
					// A single string is the whole payload and is passed through without
					// inspection.
					Api.Marshaller.Read(aMsg, out rAuthHeader);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResGoogleShopGoods(context, rAuthHeader);
					}
					return mRmiCall.ResGoogleShopGoods(context, rAuthHeader);
				}
			case RmiID.ResShopList:
				{
					System.Collections.Generic.List<ShopInfo> rShopList;
					// Three separate lists are decoded one after another, in this order: general
					// shop entries, only-one entries, period entries. Each has its own element
					// type, so their order has to match the writer's.
					MyMarshaller.Read(aMsg, out rShopList);
					System.Collections.Generic.List<account.tbl_shop_only_one> rShopListOnlyOne;
					MyMarshaller.Read(aMsg, out rShopListOnlyOne);
					System.Collections.Generic.List<account.tbl_shop_period> rShopListPeriod;
					MyMarshaller.Read(aMsg, out rShopListPeriod);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResShopList(context, rShopList, rShopListOnlyOne, rShopListPeriod);
					}
					return mRmiCall.ResShopList(context, rShopList, rShopListOnlyOne, rShopListPeriod);
				}
			case RmiID.ResRunShop:
				{
					AccountInfo rMyAccountInfo;
					// Here the account info is read before the reward list. That is the reverse of
					// ResCompleteStage and ResAttendance, where rewards come first, so each case's
					// order has to be kept exactly as written. ResRunShopPeriod shares this
					// account-then-rewards layout.
					MyMarshaller.Read(aMsg, out rMyAccountInfo);
					System.Collections.Generic.List<RewardPack> rRewardPackList;
					MyMarshaller.Read(aMsg, out rRewardPackList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResRunShop(context, rMyAccountInfo, rRewardPackList);
					}
					return mRmiCall.ResRunShop(context, rMyAccountInfo, rRewardPackList);
				}
			case RmiID.ResRunShopPeriod:
				{
					AccountInfo rMyAccountInfo;
					MyMarshaller.Read(aMsg, out rMyAccountInfo);
					System.Collections.Generic.List<RewardPack> rRewardPackList;
					MyMarshaller.Read(aMsg, out rRewardPackList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResRunShopPeriod(context, rMyAccountInfo, rRewardPackList);
					}
					return mRmiCall.ResRunShopPeriod(context, rMyAccountInfo, rRewardPackList);
				}
			case RmiID.ResShopError:
				{
					EErrorCode rErrorCode;
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResShopError(context, rErrorCode);
					}
					return mRmiCall.ResShopError(context, rErrorCode);
				}
			case RmiID.ResGoogleLogin:
				{
					System.String rMyGoogleAccount;
					// Each successful login case carries one string, and its matching error case
					// carries one EErrorCode.
					Api.Marshaller.Read(aMsg, out rMyGoogleAccount);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResGoogleLogin(context, rMyGoogleAccount);
					}
					return mRmiCall.ResGoogleLogin(context, rMyGoogleAccount);
				}
			case RmiID.ResGoogleLoginError:
				{
					EErrorCode rErrorCode;
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResGoogleLoginError(context, rErrorCode);
					}
					return mRmiCall.ResGoogleLoginError(context, rErrorCode);
				}
			case RmiID.ResAppleLogin:
				{
					System.String rMyAppleAccount;
					Api.Marshaller.Read(aMsg, out rMyAppleAccount);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResAppleLogin(context, rMyAppleAccount);
					}
					return mRmiCall.ResAppleLogin(context, rMyAppleAccount);
				}
			case RmiID.ResAppleLoginError:
				{
					EErrorCode rErrorCode;
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResAppleLoginError(context, rErrorCode);
					}
					return mRmiCall.ResAppleLoginError(context, rErrorCode);
				}
			case RmiID.ResFacebookLogin:
				{
					System.String rMyFacebookAccount;
					Api.Marshaller.Read(aMsg, out rMyFacebookAccount);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResFacebookLogin(context, rMyFacebookAccount);
					}
					return mRmiCall.ResFacebookLogin(context, rMyFacebookAccount);
				}
			case RmiID.ResFacebookRequestFriend:
				{
					account.tbl_friend_invited rFriendInvitedTable;
					// ResFacebookRequestFriend and ResRequestFriend decode the same
					// tbl_friend_invited type and differ only in which handler method receives it.
					MyMarshaller.Read(aMsg, out rFriendInvitedTable);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResFacebookRequestFriend(context, rFriendInvitedTable);
					}
					return mRmiCall.ResFacebookRequestFriend(context, rFriendInvitedTable);
				}
			case RmiID.ResRequestFriend:
				{
					account.tbl_friend_invited rFriendInvitedTable;
					MyMarshaller.Read(aMsg, out rFriendInvitedTable);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResRequestFriend(context, rFriendInvitedTable);
					}
					return mRmiCall.ResRequestFriend(context, rFriendInvitedTable);
				}
			case RmiID.ResAcceptFriend:
				{
					FriendInfo rFriendInfo;
					MyMarshaller.Read(aMsg, out rFriendInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResAcceptFriend(context, rFriendInfo);
					}
					return mRmiCall.ResAcceptFriend(context, rFriendInfo);
				}
			case RmiID.ResDeleteFriend:
				{
					System.Int64 rFriendAccountUID;
					// Only the friend's account id, an Int64, is carried in this message.
					Api.Marshaller.Read(aMsg, out rFriendAccountUID);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResDeleteFriend(context, rFriendAccountUID);
					}
					return mRmiCall.ResDeleteFriend(context, rFriendAccountUID);
				}
			case RmiID.ResFriend:
				{
					FriendInfo rFriendInfo;
					MyMarshaller.Read(aMsg, out rFriendInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResFriend(context, rFriendInfo);
					}
					return mRmiCall.ResFriend(context, rFriendInfo);
				}
			case RmiID.ResFriendList:
				{
					System.Collections.Generic.List<FriendInfo> rFriendInfoList;
					MyMarshaller.Read(aMsg, out rFriendInfoList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResFriendList(context, rFriendInfoList);
					}
					return mRmiCall.ResFriendList(context, rFriendInfoList);
				}
			case RmiID.ResRealFriendList:
				{
					System.Collections.Generic.List<FriendInfo> rFriendInfoList;
					// Two lists with different element types are read in sequence, friends first
					// and then invitations.
					MyMarshaller.Read(aMsg, out rFriendInfoList);
					System.Collections.Generic.List<FriendInvitedInfo> rFriendInvitedInfoList;
					MyMarshaller.Read(aMsg, out rFriendInvitedInfoList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResRealFriendList(context, rFriendInfoList, rFriendInvitedInfoList);
					}
					return mRmiCall.ResRealFriendList(context, rFriendInfoList, rFriendInvitedInfoList);
				}
			case RmiID.ResFacebookError:
				{
					EErrorCode rErrorCode;
					MyMarshaller.Read(aMsg, out rErrorCode);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResFacebookError(context, rErrorCode);
					}
					return mRmiCall.ResFacebookError(context, rErrorCode);
				}
			case RmiID.ResNoticeList:
				{
					System.Collections.Generic.List<game.tbl_notice> rNoticeList;
					MyMarshaller.Read(aMsg, out rNoticeList);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResNoticeList(context, rNoticeList);
					}
					return mRmiCall.ResNoticeList(context, rNoticeList);
				}
			case RmiID.ResAttendance:
				{
					System.UInt32 rMonth;
					// Four fields are read: a UInt32 month, the attendance table, the reward list
					// and the account info. Along with ResStartTcgBattle, this is one of the two
					// four-field layouts in the switch.
					Api.Marshaller.Read(aMsg, out rMonth);
					account.tbl_attendance rAttendance;
					MyMarshaller.Read(aMsg, out rAttendance);
					System.Collections.Generic.List<RewardPack> rRewardPackList;
					MyMarshaller.Read(aMsg, out rRewardPackList);
					AccountInfo rMyAccountInfo;
					MyMarshaller.Read(aMsg, out rMyAccountInfo);
					if (mRmiCall2 != null)
					{
						mRmiCall2.ResAttendance(context, rMonth, rAttendance, rRewardPackList, rMyAccountInfo);
					}
					return mRmiCall.ResAttendance(context, rMonth, rAttendance, rRewardPackList, rMyAccountInfo);
				}
			}
			// This is reached only when no case matched. Nothing is read from aMsg and neither
			// handler is called.
			return false;
		}

		public UInt16 GetFirstRmiID()
		{
			// This is a literal constant that does not depend on the handlers supplied or on the
			// message.
			return 20000;
		}

		public UInt16 GetLastRmiID()
		{
			// Both bounds are literal constants and never consult the RmiID enum. They stay 20000
			// and 20059 whatever members the enum has.
			return 20059;
		}
	}
}
