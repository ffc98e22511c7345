// The game server stand-in: the accounts it keeps in memory, and the rules that change them (AP, rewards, gift box, cards).
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using design;

namespace StandInServer
{
	/// <summary>One account: its login row, account row, cards, decks and progress.</summary>
	public class Player
	{
		public accountinfo.tbl_account_info info = new accountinfo.tbl_account_info();
		public account.tbl_account account = new account.tbl_account();
		public List<account.tbl_card> cards = new List<account.tbl_card>();
		public List<account.tbl_card_deck> decks = new List<account.tbl_card_deck>();
		public List<account.tbl_map> maps = new List<account.tbl_map>();
		public List<account.tbl_stage> stages = new List<account.tbl_stage>();
		public List<account.tbl_gift_box> gifts = new List<account.tbl_gift_box>();
		public List<account.tbl_shop_only_one> shopOnlyOne = new List<account.tbl_shop_only_one>();
		public List<account.tbl_shop_period> shopPeriod = new List<account.tbl_shop_period>();
		public List<account.tbl_vigilante_corps> vigilante = new List<account.tbl_vigilante_corps>();
		public account.tbl_attendance attendance = new account.tbl_attendance();
		public uint attendanceDay;
		public DateTime attendanceDate, periodDate;
		public game.tbl_match match = new game.tbl_match();
		public HashSet<long> friends = new HashSet<long>();
		/// <summary>Serial numbers of the accounts that asked this one to be friends.</summary>
		public HashSet<long> invitedBy = new HashSet<long>();
		public string token;
		/// <summary>The battle started and not ended: the enemy account (0 = an NPC deck) and the match type.</summary>
		public bool inBattle;
		public long enemy;
		public byte matchType;
		/// <summary>The stage entered and not completed (0 = none).</summary>
		public uint stage;

		public long Serial { get { return info.serial_no; } }
		public string Name { get { return info.account_name; } }
	}

	public class ServerState
	{
		private readonly DesignData m_design;
		private readonly Random m_random = new Random();
		private long m_nextSerial = 1;
		private long m_nextAccount = 1;

		public readonly Dictionary<long, Player> Players = new Dictionary<long, Player>();
		public readonly Dictionary<string, Player> Sessions = new Dictionary<string, Player>();
		/// <summary>The design version list (DesignService fills it; a test may raise a version).</summary>
		public readonly List<tbl_modified_table> DesignVersions = new List<tbl_modified_table>();

		public ServerState(DesignData design)
		{
			m_design = design;
		}

		public long NextSerial()
		{
			return m_nextSerial++;
		}

		public Player FindByName(string name)
		{
			return Players.Values.FirstOrDefault(p => p.Name == name);
		}

		public Player FindByLogin(byte loginType, string loginId)
		{
			return string.IsNullOrEmpty(loginId) ? null : Players.Values.FirstOrDefault(p => p.info.login_type == loginType && p.info.login_id == loginId);
		}

		public Player Find(long serial)
		{
			Player p;
			return Players.TryGetValue(serial, out p) ? p : null;
		}

		/// <summary>A new account: the design's starting AP, CP and cards (all in deck 1, the leader deck, in its slots), empty decks up to the default count.</summary>
		public Player Create(byte loginType, string loginId, byte osType, string name, string pushId)
		{
			DateTime now = DateTime.Now;
			Player p = new Player();
			long serial = m_nextAccount++;
			p.info.serial_no = serial;
			p.info.login_type = loginType;
			p.info.login_id = loginId ?? string.Empty;
			p.info.login_os_type = osType;
			p.info.account_name = name;
			p.info.push_id = pushId;
			p.info.facebook_id = string.Empty;
			p.info.photo_url = string.Empty;
			p.info.create_time = now;
			p.account.m_SerialNo = serial;
			p.account.m_Name = name;
			p.account.m_AP = (uint)m_design.Common(ECommonValue.Create_AP);
			p.account.m_APMax = (uint)m_design.Common(ECommonValue.Max_AP);
			p.account.m_CP = (uint)m_design.Common(ECommonValue.Create_CP);
			p.account.m_LP = (uint)m_design.Common(ECommonValue.Vigilante_Corps_LP_Count);
			p.account.m_APRecoveryTime = now;
			p.account.m_LeaderDeckID = 1;
			p.account.m_CreateTime = now;
			p.account.m_LoginTime = now;
			p.account.m_UpdateTime = now;
			for (int i = 1; i <= m_design.Common(ECommonValue.Card_Deck_Default_Count); i++)
			{
				AddDeck(p, now);
			}
			foreach (tbl_default_card row in m_design.Rows<tbl_default_card>())
			{
				for (uint n = 0; n < row.quantity; n++)
				{
					account.tbl_card card = AddCard(p, row.card_id, 1);
					card.card_deck_id = 1;
					p.decks[0].card_inventory_ids[p.decks[0].card_inventory_ids.IndexOf(0)] = card.m_SerialNo;
				}
			}
			p.match.id = serial;
			p.match.account_serial_no = serial;
			p.match.account_name = name;
			p.match.facebook_id = string.Empty;
			p.match.point = (uint)m_design.Common(ECommonValue.Match_Point);
			Players[serial] = p;
			return p;
		}

		/// <summary>Hands out a new token; the account's earlier token stops working.</summary>
		public string Login(Player p)
		{
			if (p.token != null)
			{
				Sessions.Remove(p.token);
			}
			p.token = Guid.NewGuid().ToString("N");
			Sessions[p.token] = p;
			p.account.m_LoginTime = DateTime.Now;
			return p.token;
		}

		public Player Session(string token)
		{
			Player p;
			if (token == null || !Sessions.TryGetValue(token, out p))
			{
				return null;
			}
			RecoverAP(p, DateTime.Now);
			return p;
		}

		/// <summary>One AP comes back every AP_Recovery seconds, up to the account's maximum.</summary>
		public void RecoverAP(Player p, DateTime now)
		{
			int seconds = Math.Max(1, m_design.Common(ECommonValue.AP_Recovery));
			if (p.account.m_AP >= p.account.m_APMax)
			{
				p.account.m_APRecoveryTime = now;
				p.account.m_APRemainTime = 0;
				return;
			}
			long gained = (long)(now - p.account.m_APRecoveryTime).TotalSeconds / seconds;
			p.account.m_AP = (uint)Math.Min(p.account.m_APMax, p.account.m_AP + gained);
			p.account.m_APRecoveryTime = p.account.m_APRecoveryTime.AddSeconds(gained * seconds);
			p.account.m_APRemainTime = p.account.m_AP >= p.account.m_APMax ? 0 : (uint)(seconds - (now - p.account.m_APRecoveryTime).TotalSeconds);
		}

		public account.tbl_card_deck AddDeck(Player p, DateTime now)
		{
			account.tbl_card_deck deck = new account.tbl_card_deck();
			deck.m_Index = p.Serial;
			deck.m_SerialNo = NextSerial();
			deck.m_CardDeckID = (byte)(p.decks.Count + 1);
			deck.card_inventory_ids.AddRange(new long[CardDeckManager.START_COUNT + CardDeckManager.SUB_COUNT]);
			deck.m_UpdateTime = now;
			p.decks.Add(deck);
			return deck;
		}

		/// <summary>A card at the given level, its values from the design card and its grade's level row; its serial is its inventory id.</summary>
		public account.tbl_card AddCard(Player p, uint cardId, uint level)
		{
			tbl_card design = m_design.Card(cardId);
			account.tbl_card card = new account.tbl_card();
			card.m_Index = card.m_SerialNo = NextSerial();
			card.card_id = cardId;
			card.level = 1;
			card.cost = design.cost;
			card.hp = design.hp;
			card.value = design.value;
			card.range = design.range;
			while (card.level < level && LevelUp(card))
			{
			}
			p.cards.Add(card);
			return card;
		}

		/// <summary>Raises a card one level by its grade's level row; false when its values are all at their maximum.</summary>
		public bool LevelUp(account.tbl_card card)
		{
			tbl_card design = m_design.Card(card.card_id);
			tbl_card_level row = m_design.Rows<tbl_card_level>().FirstOrDefault(r => r.id == design.grade);
			if (row == null || (card.hp >= row.hp_max && card.value >= row.value_max && card.cost >= row.cost_max && card.range >= row.range_max))
			{
				return false;
			}
			card.level++;
			card.hp = Math.Min(row.hp_max, card.hp + row.hp_level_up);
			card.value = Math.Min(row.value_max, card.value + row.value_level_up);
			card.cost = Math.Min(row.cost_max, card.cost + (int)row.cost_level_up);
			card.range = Math.Min(row.range_max, card.range + row.range_level_up);
			return true;
		}

		/// <summary>
		/// Draws a reward pack group: each row of tbl_reward_pack in the group is won with its lottery
		/// probability (out of 100000000); toGiftBox puts the wins in the gift box instead of the account.
		/// </summary>
		public List<RewardPack> Reward(Player p, uint groupId, bool toGiftBox)
		{
			List<RewardPack> list = new List<RewardPack>();
			tbl_reward_pack_group group = m_design.Rows<tbl_reward_pack_group>().FirstOrDefault(g => g.id == groupId);
			foreach (tbl_reward_pack row in m_design.Rows<tbl_reward_pack>().Where(r => r.reward_pack_group_id == groupId))
			{
				if (m_random.Next(100000000) >= row.reward_lottery_probability)
				{
					continue;
				}
				RewardPack pack = new RewardPack();
				pack.reward_type = (byte)row.reward_type_id;
				pack.name = group == null ? 0 : group.name;
				pack.reward_value = row.reward_id;
				pack.reward_num = row.reward_value;
				if (toGiftBox)
				{
					AddGift(p, (EObjectType)row.reward_type_id, row.reward_id, row.reward_value);
				}
				else
				{
					Give(p, (EObjectType)row.reward_type_id, row.reward_id, row.reward_value);
				}
				if ((EObjectType)row.reward_type_id == EObjectType.Card)
				{
					pack.reward_grade = m_design.Card(row.reward_id).grade;
				}
				list.Add(pack);
			}
			return list;
		}

		public void Give(Player p, EObjectType type, uint id, uint count)
		{
			switch (type)
			{
			case EObjectType.Card:
				for (uint i = 0; i < count; i++)
				{
					AddCard(p, id, 1);
				}
				break;
			case EObjectType.AP:
				p.account.m_AP += count;
				break;
			case EObjectType.CP:
				p.account.m_CP += count;
				break;
			case EObjectType.LP:
				p.account.m_LP += count;
				break;
			}
		}

		public account.tbl_gift_box AddGift(Player p, EObjectType type, uint id, uint count)
		{
			DateTime now = DateTime.Now;
			account.tbl_gift_box gift = new account.tbl_gift_box();
			gift.id = NextSerial();
			gift.serial_no = p.Serial;
			gift.object_type = (byte)type;
			gift.object_id = id;
			gift.count = count;
			gift.create_time = now;
			gift.expire_time = now.AddDays(m_design.Common(ECommonValue.GiftBox_Expire_Time));
			p.gifts.Add(gift);
			return gift;
		}

		public int Random(int max)
		{
			return m_random.Next(max);
		}
	}
}
