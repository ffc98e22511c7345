// The game server stand-in: the account requests (Account_Req), each read from and applied to the account its token names.
using System;
using System.Collections.Generic;
using System.Linq;
using Api;
using Common;
using design;
using EErrorCode = Common.EErrorCode;

namespace StandInServer
{
	/// <summary>
	/// A request whose token is not the one the account's last login handed out gets ResSessionTimeOut
	/// (Invalid_Otp). Errors go back with the error reply of the request's family.
	/// </summary>
	public class AccountService : Account_Req.RmiInterface
	{
		private readonly Account_Res.Sender m_send;
		private readonly DesignData m_design;
		private readonly ServerState m_state;

		public AccountService(ServerHost host, DesignData design, ServerState state)
		{
			m_send = host.Account;
			m_design = design;
			m_state = state;
		}

		private Player Session(IRmiContext context, string otp)
		{
			Player p = m_state.Session(otp);
			if (p == null)
			{
				m_send.ResSessionTimeOut(context, EErrorCode.Invalid_Otp);
			}
			return p;
		}

		private static AccountInfo Info(Player p)
		{
			p.account.m_UpdateTime = DateTime.Now;
			AccountInfo info = new AccountInfo();
			info.tblAccount = p.account;
			return info;
		}

		private int Common(ECommonValue id)
		{
			return m_design.Common(id);
		}

		// --- account

		public bool ReqAccount(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResAccount(context, Info(p));
		}

		public bool ReqSyncTime(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResSyncTime(context, DateTime.Now);
		}

		public bool ReqNoticeList(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResNoticeList(context, m_design.Rows<game.tbl_notice>());
		}

		/// <summary>The first request of a day moves the attendance on one day (1 to 7, then 1 again) and gives that day's rewards.</summary>
		public bool ReqAttendance(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			List<RewardPack> rewards = new List<RewardPack>();
			if (p.attendanceDate != DateTime.Today)
			{
				p.attendanceDate = DateTime.Today;
				p.attendanceDay = p.attendanceDay % 7 + 1;
				p.attendance.m_SerialNo = p.Serial;
				p.attendance.is_day_1 = (byte)(p.attendanceDay == 1 ? 1 : 0);
				p.attendance.is_day_7 = (byte)(p.attendanceDay == 7 ? 1 : 0);
				tbl_attendance day = m_design.Rows<tbl_attendance>().FirstOrDefault(r => r.id == p.attendanceDay);
				if (day != null)
				{
					rewards = m_state.Reward(p, day.reward_pack_group_id, false);
				}
			}
			return m_send.ResAttendance(context, p.attendanceDay, p.attendance, rewards, Info(p));
		}

		// --- cards and decks

		public bool ReqCardList(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResCardList(context, p.cards);
		}

		/// <summary>One level for 1 CP (the game asks for at least 1), the values rising by the card grade's level row.</summary>
		public bool ReqUpgradeCard(IRmiContext context, string otp, long cardSerial)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			account.tbl_card card = p.cards.FirstOrDefault(c => c.m_SerialNo == cardSerial);
			if (card == null)
			{
				return m_send.ResCardError(context, EErrorCode.Card_Invalid_Card);
			}
			if (p.account.m_CP < 1)
			{
				return m_send.ResCardError(context, EErrorCode.Account_Low_CP);
			}
			if (!m_state.LevelUp(card))
			{
				return m_send.ResCardError(context, EErrorCode.Card_Max_Card_Level_And_Max_Value);
			}
			p.account.m_CP -= 1;
			return m_send.ResUpgradeCard(context, card, Info(p));
		}

		public bool ReqCardBookMark(IRmiContext context, string otp, long cardSerial, bool mark)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			account.tbl_card card = p.cards.FirstOrDefault(c => c.m_SerialNo == cardSerial);
			if (card == null)
			{
				return m_send.ResCardError(context, EErrorCode.Card_Invalid_Card);
			}
			card.is_book_mark = (byte)(mark ? 1 : 0);
			return m_send.ResCardBookMark(context, cardSerial, mark);
		}

		public bool ReqCardDeckList(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			p.decks.ForEach(d => BuffSlots(p, d));
			return m_send.ResCardDeckList(context, p.decks);
		}

		/// <summary>A deck's buff list has one slot (0 = empty) for each buff the account may set on a deck.</summary>
		private account.tbl_card_deck BuffSlots(Player p, account.tbl_card_deck deck)
		{
			while (deck.buffs.Count < BuffCount(p))
			{
				deck.buffs.Add(0);
			}
			return deck;
		}

		private account.tbl_card_deck Deck(Player p, byte deckNo)
		{
			return p.decks.FirstOrDefault(d => d.m_CardDeckID == deckNo);
		}

		public bool ReqSetLeaderCardDeck(IRmiContext context, string otp, byte deckNo)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			if (Deck(p, deckNo) == null)
			{
				return m_send.ResCardError(context, EErrorCode.CardDeck_Invalid_CardDeck);
			}
			p.account.m_LeaderDeckID = deckNo;
			return m_send.ResSetLeaderCardDeck(context, Info(p));
		}

		/// <summary>
		/// Stores the deck's slots (card inventory ids, 0 = empty; ids of cards the account doesn't own become 0)
		/// and its times; each card's card_deck_id then names the deck whose slots hold it.
		/// </summary>
		public bool ReqSetCardDeck(IRmiContext context, string otp, account.tbl_card_deck cardDeck)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			account.tbl_card_deck deck = Deck(p, cardDeck.m_CardDeckID);
			if (deck == null)
			{
				return m_send.ResCardError(context, EErrorCode.CardDeck_Invalid_CardDeck);
			}
			deck.card_inventory_ids = cardDeck.card_inventory_ids.Select(id => p.cards.Any(c => c.m_SerialNo == id) ? id : 0).ToList();
			foreach (account.tbl_card card in p.cards)
			{
				if (deck.card_inventory_ids.Contains(card.m_SerialNo))
				{
					card.card_deck_id = deck.m_CardDeckID;
				}
				else if (card.card_deck_id == deck.m_CardDeckID)
				{
					card.card_deck_id = 0;
				}
			}
			deck.m_UpdateTime = DateTime.Now;
			deck.m_DeleteTime = cardDeck.m_DeleteTime;
			return m_send.ResSetCardDeck(context, deck);
		}

		public bool ReqPurchaseCardDeck(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			if (p.decks.Count >= Common(ECommonValue.Card_Deck_Default_Count) + Common(ECommonValue.Card_Deck_Add_Count))
			{
				return m_send.ResCardError(context, EErrorCode.CardDeck_Max_Count);
			}
			uint price = (uint)Common(ECommonValue.Card_Deck_Add_CP);
			if (p.account.m_CP < price)
			{
				return m_send.ResCardError(context, EErrorCode.Account_Low_CP);
			}
			p.account.m_CP -= price;
			return m_send.ResPurchaseCardDeck(context, BuffSlots(p, m_state.AddDeck(p, DateTime.Now)), Info(p));
		}

		/// <summary>The buffs whose condition (tbl_card_deck_buff_by_condition, same id) the account's cards meet.</summary>
		private List<account.tbl_card_deck_buff> OpenBuffs(Player p)
		{
			List<account.tbl_card_deck_buff> list = new List<account.tbl_card_deck_buff>();
			foreach (tbl_card_deck_buff_by_condition c in m_design.Rows<tbl_card_deck_buff_by_condition>())
			{
				int count = p.cards.Count(card =>
				{
					tbl_card d = m_design.Card(card.card_id);
					switch ((ECardDeckBuffConditionType)c.condition_type)
					{
					case ECardDeckBuffConditionType.Card_Prefix: return d.card_prefix_id == c.condition_id;
					case ECardDeckBuffConditionType.Card_Grade: return d.grade == c.condition_id;
					case ECardDeckBuffConditionType.Card_Rarity_Type: return d.rarity_type == c.condition_id;
					case ECardDeckBuffConditionType.Card_Level: return card.level >= c.condition_id;
					case ECardDeckBuffConditionType.Card_Sex_Type: return d.sex_type == c.condition_id;
					case ECardDeckBuffConditionType.Character_Name: return d.id == c.condition_id;
					default: return true;
					}
				});
				if (count >= c.condition_count)
				{
					account.tbl_card_deck_buff buff = new account.tbl_card_deck_buff();
					buff.m_Index = c.id;
					buff.m_SerialNo = p.Serial;
					buff.card_deck_buff_id = c.id;
					list.Add(buff);
				}
			}
			return list;
		}

		/// <summary>A deck holds one buff, plus the buff count of each map cleared.</summary>
		private uint BuffCount(Player p)
		{
			return 1 + (uint)p.maps.Where(m => m.clear_count > 0).Sum(m => (long)m_design.Rows<tbl_map>().Where(r => r.id == m.map_id).Sum(r => (long)r.card_deck_buff_count));
		}

		public bool ReqCardDeckBuffList(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResCardDeckBuffList(context, BuffCount(p), OpenBuffs(p));
		}

		public bool ReqSetCardDeckBuff(IRmiContext context, string otp, byte deckNo, List<uint> buffs)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			account.tbl_card_deck deck = Deck(p, deckNo);
			if (deck == null)
			{
				return m_send.ResCardError(context, EErrorCode.CardDeck_Invalid_CardDeck);
			}
			if (buffs.Count(id => id != 0) > BuffCount(p))
			{
				return m_send.ResCardError(context, EErrorCode.CardDeckBuff_Invalid_CardDeckBuff_Max_Count);
			}
			List<account.tbl_card_deck_buff> open = OpenBuffs(p);
			if (buffs.Any(id => id != 0 && !open.Any(b => b.card_deck_buff_id == id)))
			{
				return m_send.ResCardError(context, EErrorCode.CardDeckBuff_Invalid_CardDeckBuff_ID);
			}
			deck.buffs = buffs.Where(id => id != 0).ToList();
			deck.m_UpdateTime = DateTime.Now;
			return m_send.ResSetCardDeckBuff(context, BuffSlots(p, deck));
		}

		private CardDeckInfo LeaderDeck(Player p)
		{
			CardDeckInfo info = new CardDeckInfo();
			account.tbl_card_deck deck = Deck(p, p.account.m_LeaderDeckID);
			info.deck = deck ?? new account.tbl_card_deck();
			info.cards = p.cards.Where(c => c.card_deck_id == p.account.m_LeaderDeckID).ToList();
			if (deck != null)
			{
				foreach (uint id in deck.buffs.Where(id => id != 0))
				{
					account.tbl_card_deck_buff buff = new account.tbl_card_deck_buff();
					buff.m_Index = id;
					buff.m_SerialNo = p.Serial;
					buff.card_deck_buff_id = id;
					info.buff_lists.Add(buff);
				}
			}
			return info;
		}

		// --- battles

		public bool ReqTcgPlay(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			return p.inBattle ? m_send.ResTcgPlay(context, Info(p)) : m_send.ResTcgBattleError(context, EErrorCode.Tcg_Diff_Match);
		}

		/// <summary>
		/// Costs TCG_AP. The enemy is the account named (Target), the target of the vigilante corps row named
		/// (Vigilante_Corps), or for Normal a random other account with cards in its leader deck, else the NPC
		/// deck of tbl_tcg_battle's first row.
		/// </summary>
		public bool ReqStartTcgBattle(IRmiContext context, string otp, byte matchType, long enemySerial)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			if (matchType == (byte)EMatchType.Vigilante_Corps)
			{
				account.tbl_vigilante_corps corps = p.vigilante.FirstOrDefault(v => v.id == enemySerial);
				enemySerial = corps == null ? 0 : corps.target_account_serial_no;
			}
			Player enemy = null;
			if (enemySerial != 0 || matchType != (byte)EMatchType.Normal)
			{
				enemy = m_state.Find(enemySerial);
				if (enemy == null || enemy == p)
				{
					return m_send.ResTcgBattleError(context, EErrorCode.Tcg_Invalid_Target);
				}
				if (LeaderDeck(enemy).cards.Count == 0)
				{
					return m_send.ResTcgBattleError(context, EErrorCode.Tcg_Invalid_Target_Leader_Card_Deck_ID);
				}
			}
			else
			{
				List<Player> others = m_state.Players.Values.Where(o => o != p && LeaderDeck(o).cards.Count > 0).ToList();
				enemy = others.Count == 0 ? null : others[m_state.Random(others.Count)];
			}
			uint ap = (uint)Common(ECommonValue.TCG_AP);
			if (p.account.m_AP < ap)
			{
				return m_send.ResTcgBattleError(context, EErrorCode.Account_Low_AP);
			}
			p.account.m_AP -= ap;
			p.inBattle = true;
			p.enemy = enemy == null ? 0 : enemy.Serial;
			p.matchType = matchType;
			EnemyInfo enemyInfo = new EnemyInfo();
			CardDeckInfo enemyDeck;
			if (enemy != null)
			{
				enemyInfo.match = enemy.match;
				enemyDeck = LeaderDeck(enemy);
			}
			else
			{
				tbl_tcg_battle battle = m_design.Rows<tbl_tcg_battle>().First();
				tbl_tcg_battle_deck npc = m_design.Rows<tbl_tcg_battle_deck>().First(d => d.id == battle.ai_card_deck_id);
				enemyInfo.match.account_name = string.Empty;
				enemyInfo.match.facebook_id = string.Empty;
				enemyDeck = NpcDeck(npc.card_id.Concat(npc.sub_card_id), 1);
			}
			return m_send.ResStartTcgBattle(context, enemyInfo, LeaderDeck(p), enemyDeck, Info(p));
		}

		private CardDeckInfo NpcDeck(IEnumerable<uint> cardIds, uint level)
		{
			Player npc = new Player();
			foreach (uint id in cardIds)
			{
				m_state.AddCard(npc, id, level);
			}
			CardDeckInfo info = new CardDeckInfo();
			info.cards = npc.cards;
			return info;
		}

		/// <summary>The winner gains Match_Win_Point (an enemy account Match_Enemy_Win_Point), the loser loses Match_Lose_Point (Match_Enemy_Lose_Point).</summary>
		public bool ReqEndTcgBattle(IRmiContext context, string otp, byte result)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			if (!p.inBattle)
			{
				return m_send.ResTcgBattleError(context, EErrorCode.Tcg_Diff_Match);
			}
			p.inBattle = false;
			Player enemy = m_state.Find(p.enemy);
			bool win = result == (byte)ETcgResultType.Win;
			Score(p.match, win, Common(win ? ECommonValue.Match_Win_Point : ECommonValue.Match_Lose_Point));
			if (enemy != null)
			{
				Score(enemy.match, !win, Common(win ? ECommonValue.Match_Enemy_Lose_Point : ECommonValue.Match_Enemy_Win_Point));
			}
			return m_send.ResEndTcgBattle(context, result, p.match, Info(p));
		}

		private static void Score(game.tbl_match match, bool win, int points)
		{
			if (win)
			{
				match.win_count++;
				match.point += (uint)points;
			}
			else
			{
				match.lose_count++;
				match.point = (uint)Math.Max(0, (long)match.point - points);
			}
		}

		// --- gift box

		private List<account.tbl_gift_box> Gifts(Player p)
		{
			DateTime now = DateTime.Now;
			return p.gifts.Where(g => g.expire_time > now).ToList();
		}

		public bool ReqGiftBoxCount(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResGiftBoxCount(context, (uint)Gifts(p).Count);
		}

		public bool ReqGiftBoxList(IRmiContext context, string otp, int page)
		{
			Player p = Session(context, otp);
			int size = Math.Max(1, Common(ECommonValue.GiftBox_Page_Count));
			return p != null && m_send.ResGiftBoxList(context, Gifts(p).Skip(Math.Max(0, page) * size).Take(size).ToList());
		}

		/// <summary>An expired gift is removed without being given; the bool says whether the box is now empty.</summary>
		public bool ReqRecvGiftBox(IRmiContext context, string otp, long giftSerial)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			account.tbl_gift_box gift = p.gifts.FirstOrDefault(g => g.id == giftSerial);
			if (gift == null)
			{
				return m_send.ResGiftBoxError(context, EErrorCode.GiftBox_Invalid_GiftBox);
			}
			p.gifts.Remove(gift);
			if (gift.expire_time > DateTime.Now)
			{
				m_state.Give(p, (EObjectType)gift.object_type, gift.object_id, gift.count);
			}
			return m_send.ResRecvGiftBox(context, Gifts(p).Count == 0, new List<account.tbl_gift_box> { gift }, Info(p));
		}

		public bool ReqRecvTotalGiftBox(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			List<account.tbl_gift_box> list = Gifts(p);
			foreach (account.tbl_gift_box gift in list)
			{
				m_state.Give(p, (EObjectType)gift.object_type, gift.object_id, gift.count);
			}
			p.gifts.Clear();
			return m_send.ResRecvTotalGiftBox(context, true, list, Info(p));
		}

		// --- story, maps and stages

		public bool ReqStoryList(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResStoryList(context, new List<account.tbl_story>());
		}

		public bool ReqMapList(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResMapList(context, p.maps);
		}

		public bool ReqStageList(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResStageList(context, p.stages);
		}

		private account.tbl_stage StageRow(Player p, uint stageId)
		{
			account.tbl_stage row = p.stages.FirstOrDefault(s => s.stage_id == stageId);
			if (row == null)
			{
				row = new account.tbl_stage();
				row.m_Index = stageId;
				row.m_SerialNo = p.Serial;
				row.stage_id = stageId;
				p.stages.Add(row);
			}
			return row;
		}

		private account.tbl_map MapRow(Player p, uint mapId)
		{
			account.tbl_map row = p.maps.FirstOrDefault(m => m.map_id == mapId);
			if (row == null)
			{
				row = new account.tbl_map();
				row.m_Index = mapId;
				row.m_SerialNo = p.Serial;
				row.map_id = mapId;
				p.maps.Add(row);
			}
			return row;
		}

		/// <summary>
		/// The stages of a map are its tbl_stage rows (group_id = map id) in id order; each needs the one before
		/// it cleared, and the stage's AP. The NPC deck: the stage's leader card, one weighted main deck and one
		/// weighted sub card of the map, at the stage's start level plus the map's clear count.
		/// </summary>
		public bool ReqEnterStage(IRmiContext context, string otp, uint stageId)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			tbl_stage stage = m_design.Stage(stageId);
			if (stage == null)
			{
				return m_send.ResStageError(context, EErrorCode.Stage_Invalid_Stage);
			}
			List<tbl_stage> mapStages = m_design.Rows<tbl_stage>().Where(s => s.group_id == stage.group_id).OrderBy(s => s.id).ToList();
			int index = mapStages.IndexOf(stage);
			if (index > 0 && !p.stages.Any(s => s.stage_id == mapStages[index - 1].id && s.is_clear != 0))
			{
				return m_send.ResStageError(context, EErrorCode.Stage_Not_Prev_Stage_Clear);
			}
			if (p.account.m_AP < stage.ap)
			{
				return m_send.ResStageError(context, EErrorCode.Account_Low_AP);
			}
			p.account.m_AP -= stage.ap;
			p.stage = stageId;
			uint level = stage.start_card_level + MapRow(p, stage.group_id).clear_count;
			List<uint> ids = new List<uint> { stage.leader_card_id };
			tbl_map_card_deck_by_main main = Weighted(m_design.Rows<tbl_map_card_deck_by_main>().Where(r => r.map_id == stage.group_id).ToList(), r => r.weight);
			if (main != null)
			{
				ids.AddRange(main.card_id);
			}
			tbl_map_card_deck_by_sub sub = Weighted(m_design.Rows<tbl_map_card_deck_by_sub>().Where(r => r.map_id == stage.group_id).ToList(), r => r.weight);
			if (sub != null)
			{
				ids.Add(sub.card_id);
			}
			return m_send.ResEnterStage(context, StageRow(p, stageId), NpcDeck(ids, level), Info(p));
		}

		private T Weighted<T>(List<T> rows, Func<T, int> weight) where T : class
		{
			int roll = m_state.Random(Math.Max(1, rows.Sum(weight)));
			foreach (T row in rows)
			{
				roll -= weight(row);
				if (roll < 0)
				{
					return row;
				}
			}
			return rows.FirstOrDefault();
		}

		/// <summary>
		/// A clear gives reward pack group 1, and group 2 the first time; clearing the last stage of a map counts
		/// the map cleared once more and puts the map's reward pack group in the gift box.
		/// </summary>
		public bool ReqCompleteStage(IRmiContext context, string otp, uint stageId, bool clear)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			if (p.stage == 0 || p.stage != stageId)
			{
				return m_send.ResStageError(context, EErrorCode.Stage_Not_Match_Stage_ID);
			}
			p.stage = 0;
			account.tbl_stage row = StageRow(p, stageId);
			List<RewardPack> rewards = new List<RewardPack>();
			if (clear)
			{
				rewards.AddRange(m_state.Reward(p, 1, false));
				if (row.is_clear == 0)
				{
					rewards.AddRange(m_state.Reward(p, 2, false));
				}
				row.is_clear = 1;
				row.is_only_clear = 1;
				tbl_stage stage = m_design.Stage(stageId);
				tbl_stage last = m_design.Rows<tbl_stage>().Where(s => s.group_id == stage.group_id).OrderBy(s => s.id).Last();
				if (last.id == stageId)
				{
					MapRow(p, stage.group_id).clear_count++;
					tbl_map map = m_design.Rows<tbl_map>().FirstOrDefault(m => m.id == stage.group_id);
					if (map != null)
					{
						m_state.Reward(p, map.reward_pack_group_id, true);
					}
				}
			}
			return m_send.ResCompleteStage(context, row, rewards, Info(p));
		}

		public bool ReqStagePlay(IRmiContext context, string otp, uint stageId)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			return p.stage != 0 && p.stage == stageId ? m_send.ResStagePlay(context, Info(p)) : m_send.ResStageError(context, EErrorCode.Stage_Not_Match_Stage_ID);
		}

		/// <summary>
		/// Once the stage Vigilante_Corps_Stage is cleared, each cleared map holds one target: another account of this
		/// server, picked when the list is first asked for.
		/// </summary>
		public bool ReqVigilanteCorps(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			uint gate = (uint)Common(ECommonValue.Vigilante_Corps_Stage);
			List<Player> others = m_state.Players.Values.Where(o => o != p).ToList();
			if (p.stages.Any(s => s.stage_id == gate && s.is_only_clear != 0) && others.Count > 0)
			{
				foreach (account.tbl_map map in p.maps.Where(m => m.clear_count > 0 && !p.vigilante.Any(v => v.map_id == m.map_id)))
				{
					account.tbl_vigilante_corps row = new account.tbl_vigilante_corps();
					row.id = (uint)m_state.NextSerial();
					row.m_SerialNo = p.Serial;
					row.map_id = map.map_id;
					row.stage_id = m_design.Rows<tbl_stage>().Where(s => s.group_id == map.map_id).Select(s => s.id).LastOrDefault();
					row.target_account_serial_no = others[m_state.Random(others.Count)].Serial;
					p.vigilante.Add(row);
				}
			}
			return m_send.ResVigilanteCorps(context, p.vigilante, VigilanteCheck(p));
		}

		public bool ReqVigilanteCorpsCancel(IRmiContext context, string otp, uint mapId)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			if (p.vigilante.RemoveAll(v => v.map_id == mapId) == 0)
			{
				return m_send.ResStageError(context, EErrorCode.Map_Invalid_Map);
			}
			return m_send.ResVigilanteCorpsCancel(context, p.vigilante, VigilanteCheck(p));
		}

		private static account.tbl_vigilante_corps_check VigilanteCheck(Player p)
		{
			account.tbl_vigilante_corps_check check = new account.tbl_vigilante_corps_check();
			check.m_SerialNo = p.Serial;
			check.update_time = DateTime.Now;
			return check;
		}

		/// <summary>This server holds no coupons.</summary>
		public bool ReqUseCoupon(IRmiContext context, string otp, string code)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResCouponError(context, EErrorCode.Coupon_Not_Find);
		}

		// --- ranking

		private List<Player> Ranked()
		{
			return m_state.Players.Values.OrderByDescending(o => o.match.point).ThenBy(o => o.Serial).ToList();
		}

		public bool ReqMyRankingInfo(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResMyRankingInfo(context, (uint)(Ranked().IndexOf(p) + 1), p.match);
		}

		public bool ReqRanking(IRmiContext context, string otp, int page)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			List<RankingInfo> list = new List<RankingInfo>();
			List<Player> ranked = Ranked();
			for (int i = 0; i < ranked.Count && i < Common(ECommonValue.Ranking_Total_Count); i++)
			{
				RankingInfo info = new RankingInfo();
				info.rank = (uint)(i + 1);
				info.RankingData.id = ranked[i].Serial;
				info.RankingData.account_serial_no = ranked[i].Serial;
				info.RankingData.account_name = ranked[i].Name;
				info.RankingData.facebook_id = ranked[i].info.facebook_id;
				info.RankingData.win_count = ranked[i].match.win_count;
				info.RankingData.lose_count = ranked[i].match.lose_count;
				info.RankingData.point = ranked[i].match.point;
				list.Add(info);
			}
			return m_send.ResRanking(context, page, list);
		}

		/// <summary>The account at the top of the ranking.</summary>
		public bool ReqRankingRecord(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			Player top = Ranked().First();
			return m_send.ResRankingRecord(context, top.Serial, top.Name);
		}

		// --- shop

		private List<ShopInfo> Shops()
		{
			return m_design.Rows<ShopInfo>("shop");
		}

		public bool ReqGoogleShopGoods(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			var goods = Shops().Where(s => s.shop.shop_consume_type == (byte)EShopConsumeType.Cash)
				.Select(s => new { sku = s.goodsCode.google, prices = new { US = new { priceMicros = (s.shop.consume_count * 10000L).ToString() } } });
			return m_send.ResGoogleShopGoods(context, Newtonsoft.Json.JsonConvert.SerializeObject(new { inappproduct = goods }));
		}

		public bool ReqShopList(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			return p != null && m_send.ResShopList(context, Shops(), p.shopOnlyOne, p.shopPeriod);
		}

		/// <summary>
		/// Goods paid in CP take consume_count CP. A cash purchase comes with a store receipt this server cannot
		/// verify: Shop_Empty_Payment_Data without one, Shop_Google_Payment_Verify_Fail with one.
		/// </summary>
		public bool ReqRunShop(IRmiContext context, string otp, uint shopId, string payment)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			ShopInfo info = Shops().FirstOrDefault(s => s.shop.id == shopId);
			DateTime now = DateTime.Now;
			if (info == null)
			{
				return m_send.ResShopError(context, EErrorCode.Shop_Invalid_Shop_ID);
			}
			game.tbl_shop shop = info.shop;
			if (now < shop.start_time || now > shop.end_time)
			{
				return m_send.ResShopError(context, EErrorCode.Shop_Invalid_Date);
			}
			if (shop.is_only_one != 0 && p.shopOnlyOne.Any(s => s.shop_id == shopId))
			{
				return m_send.ResShopError(context, EErrorCode.Shop_Already_Buy_Shop_ID);
			}
			if (shop.shop_consume_type == (byte)EShopConsumeType.Cash)
			{
				return m_send.ResShopError(context, string.IsNullOrEmpty(payment) ? EErrorCode.Shop_Empty_Payment_Data : EErrorCode.Shop_Google_Payment_Verify_Fail);
			}
			if (p.account.m_CP < shop.consume_count)
			{
				return m_send.ResShopError(context, EErrorCode.Account_Low_CP);
			}
			p.account.m_CP -= shop.consume_count;
			List<RewardPack> rewards = new List<RewardPack>();
			if (shop.is_only_one != 0)
			{
				account.tbl_shop_only_one only = new account.tbl_shop_only_one();
				only.m_SerialNo = p.Serial;
				only.shop_id = shopId;
				p.shopOnlyOne.Add(only);
			}
			if (shop.is_period != 0)
			{
				account.tbl_shop_period period = new account.tbl_shop_period();
				period.id = m_state.NextSerial();
				period.serial_no = p.Serial;
				period.shop_id = shopId;
				period.remain_count = shop.period_count;
				period.expire_time = now.Date.AddDays(shop.period_count);
				p.shopPeriod.Add(period);
			}
			else
			{
				rewards = m_state.Reward(p, shop.reward_pack_group_id, false);
			}
			return m_send.ResRunShop(context, Info(p), rewards);
		}

		/// <summary>Each period purchase gives its shop's reward pack group once a day while days remain.</summary>
		public bool ReqRunShopPeriod(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			List<RewardPack> rewards = new List<RewardPack>();
			if (p.periodDate != DateTime.Today)
			{
				p.periodDate = DateTime.Today;
				foreach (account.tbl_shop_period period in p.shopPeriod.Where(s => s.remain_count > 0))
				{
					ShopInfo info = Shops().FirstOrDefault(s => s.shop.id == period.shop_id);
					period.remain_count--;
					period.is_reward = 1;
					if (info != null)
					{
						rewards.AddRange(m_state.Reward(p, info.shop.reward_pack_group_id, false));
					}
				}
			}
			return m_send.ResRunShopPeriod(context, Info(p), rewards);
		}

		// --- sign-in links

		public bool ReqGoogleLogin(IRmiContext context, string otp, string googleId)
		{
			return LinkLogin(context, otp, googleId, EAccountLoginType.Google, EErrorCode.Google_Empty_Google_ID, EErrorCode.Google_Already_Google_ID);
		}

		public bool ReqAppleLogin(IRmiContext context, string otp, string appleId)
		{
			return LinkLogin(context, otp, appleId, EAccountLoginType.Apple, EErrorCode.Apple_Empty_Apple_ID, EErrorCode.Apple_Already_Apple_ID);
		}

		/// <summary>Links the account to a Google or Apple id that no other account of this server holds.</summary>
		private bool LinkLogin(IRmiContext context, string otp, string id, EAccountLoginType type, EErrorCode empty, EErrorCode taken)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			bool google = type == EAccountLoginType.Google;
			Player other = m_state.FindByLogin((byte)type, id);
			if (string.IsNullOrEmpty(id) || (other != null && other != p))
			{
				EErrorCode code = string.IsNullOrEmpty(id) ? empty : taken;
				return google ? m_send.ResGoogleLoginError(context, code) : m_send.ResAppleLoginError(context, code);
			}
			p.info.login_type = (byte)type;
			p.info.login_id = id;
			return google ? m_send.ResGoogleLogin(context, id) : m_send.ResAppleLogin(context, id);
		}

		public bool ReqFacebookLogin(IRmiContext context, string otp, string facebookId)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			if (string.IsNullOrEmpty(facebookId))
			{
				return m_send.ResFacebookError(context, EErrorCode.Facebook_Empty_Facebook_ID);
			}
			if (m_state.Players.Values.Any(o => o != p && o.info.facebook_id == facebookId))
			{
				return m_send.ResFacebookError(context, EErrorCode.Facebook_Diff_Facebook_ID);
			}
			p.info.facebook_id = facebookId;
			p.match.facebook_id = facebookId;
			return m_send.ResFacebookLogin(context, facebookId);
		}

		// --- friends

		private static FriendInfo Friend(Player f)
		{
			FriendInfo info = new FriendInfo();
			info.friend.m_Index = f.Serial;
			info.friend.m_SerialNo = f.Serial;
			info.friend.m_FriendAccountSerialNo = f.Serial;
			info.friend.m_FriendAccountName = f.Name;
			info.friend.m_FriendFacebookID = f.info.facebook_id;
			info.friend.m_CreateTime = f.info.create_time;
			return info;
		}

		private static account.tbl_friend_invited Invited(Player from, Player to, bool request)
		{
			account.tbl_friend_invited row = new account.tbl_friend_invited();
			row.m_Index = to.Serial;
			row.m_SerialNo = from.Serial;
			row.m_FriendAccountSerialNo = request ? to.Serial : from.Serial;
			row.m_FriendAccountName = request ? to.Name : from.Name;
			row.m_FriendFacebookID = request ? to.info.facebook_id : from.info.facebook_id;
			row.m_CreateTime = DateTime.Now;
			row.m_IsRequest = (byte)(request ? 1 : 0);
			return row;
		}

		private bool Request(IRmiContext context, Player p, Player target, bool facebook)
		{
			if (target == null || target == p)
			{
				return m_send.ResFacebookError(context, EErrorCode.Facebook_Invalid_Friend);
			}
			if (p.friends.Contains(target.Serial))
			{
				return m_send.ResFacebookError(context, EErrorCode.Facebook_Already_Friend);
			}
			if (p.friends.Count >= Common(ECommonValue.Facebook_Friend_Max_Count))
			{
				return m_send.ResFacebookError(context, EErrorCode.Facebook_Friend_Max_Count);
			}
			target.invitedBy.Add(p.Serial);
			p.account.m_InviteCount++;
			account.tbl_friend_invited row = Invited(p, target, true);
			return facebook ? m_send.ResFacebookRequestFriend(context, row) : m_send.ResRequestFriend(context, row);
		}

		public bool ReqRequestFriend(IRmiContext context, string otp, long friendSerial)
		{
			Player p = Session(context, otp);
			return p != null && Request(context, p, m_state.Find(friendSerial), false);
		}

		public bool ReqFacebookRequestFriend(IRmiContext context, string otp, string facebookId)
		{
			Player p = Session(context, otp);
			return p != null && Request(context, p, string.IsNullOrEmpty(facebookId) ? null : m_state.Players.Values.FirstOrDefault(o => o.info.facebook_id == facebookId), true);
		}

		public bool ReqAcceptFriend(IRmiContext context, string otp, long friendSerial)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			Player f = m_state.Find(friendSerial);
			if (f == null || !p.invitedBy.Remove(friendSerial))
			{
				return m_send.ResFacebookError(context, EErrorCode.Facebook_Invalid_Friend);
			}
			p.friends.Add(f.Serial);
			f.friends.Add(p.Serial);
			f.invitedBy.Remove(p.Serial);
			return m_send.ResAcceptFriend(context, Friend(f));
		}

		/// <summary>Ends a friendship, or refuses or withdraws a friend request.</summary>
		public bool ReqDeleteFriend(IRmiContext context, string otp, long friendSerial)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			Player f = m_state.Find(friendSerial);
			bool known = f != null && (p.friends.Remove(friendSerial) | p.invitedBy.Remove(friendSerial) | f.invitedBy.Remove(p.Serial));
			if (!known)
			{
				return m_send.ResFacebookError(context, EErrorCode.Facebook_Invalid_Friend);
			}
			f.friends.Remove(p.Serial);
			return m_send.ResDeleteFriend(context, friendSerial);
		}

		public bool ReqFacebookFriend(IRmiContext context, string otp, List<string> facebookIds)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			List<FriendInfo> list = m_state.Players.Values.Where(o => o != p && !string.IsNullOrEmpty(o.info.facebook_id) && facebookIds.Contains(o.info.facebook_id)).Select(Friend).ToList();
			return m_send.ResFriendList(context, list);
		}

		public bool ReqFindFriend(IRmiContext context, string otp, string name)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			Player f = m_state.FindByName(name);
			if (f == null || f == p)
			{
				return m_send.ResFacebookError(context, EErrorCode.Facebook_Invalid_Friend);
			}
			return m_send.ResFriend(context, Friend(f));
		}

		/// <summary>Other accounts that are not friends yet, in random order, up to Facebook_Friend_Info_Max_Count.</summary>
		public bool ReqRandomFriendList(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			List<FriendInfo> list = m_state.Players.Values.Where(o => o != p && !p.friends.Contains(o.Serial))
				.OrderBy(o => m_state.Random(int.MaxValue)).Take(Common(ECommonValue.Facebook_Friend_Info_Max_Count)).Select(Friend).ToList();
			return m_send.ResFriendList(context, list);
		}

		/// <summary>The friends, and the requests: those received and those sent that wait for an answer.</summary>
		public bool ReqFriendList(IRmiContext context, string otp)
		{
			Player p = Session(context, otp);
			if (p == null)
			{
				return false;
			}
			List<FriendInfo> friends = p.friends.Select(s => Friend(m_state.Find(s))).ToList();
			List<FriendInvitedInfo> invited = new List<FriendInvitedInfo>();
			foreach (long serial in p.invitedBy)
			{
				invited.Add(InvitedInfo(Invited(m_state.Find(serial), p, false), serial));
			}
			foreach (Player o in m_state.Players.Values.Where(o => o.invitedBy.Contains(p.Serial)))
			{
				invited.Add(InvitedInfo(Invited(p, o, true), o.Serial));
			}
			return m_send.ResRealFriendList(context, friends, invited);
		}

		private static FriendInvitedInfo InvitedInfo(account.tbl_friend_invited row, long serial)
		{
			FriendInvitedInfo info = new FriendInvitedInfo();
			info.FriendInvitedData = row;
			info.account_id = serial;
			return info;
		}
	}
}
