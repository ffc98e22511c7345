/*
 * Declares the per-account records built on Api.Property, each a set of public fields plus
 * ref-returning alias properties and a Clone method. An alias such as m_Count or DeckIndex returns
 * a reference to an existing field, so reading or assigning through it touches that same storage,
 * and it can be passed where a ref or out variable is expected. Clone builds a new instance by
 * object initializer from key, token and a listed subset of fields. Fields left out of the
 * initializer keep their default values on the copy, while aliases of copied fields come across
 * with them.
 */
using System;
using System.Collections.Generic;
using Api;
using Common;

#pragma warning disable 162


namespace account
{
	/// <summary>
	/// m_CreateTime and m_LoginTime are not separate storage: they alias create_time and
	/// last_login.
	/// </summary>
	[Serializable]
	public class tbl_account : Api.Property
	{
		public string account_token;
		public UInt32 last_login_time;
		public UInt32 entries;
		public UInt32 lv;
		public UInt16 aid;
		public UInt16 now_exp_percentage;
		public UInt32 relation;
		public UInt32 stone;
		public byte tutorial_step;
		public byte has_first_buy;
		public UInt16 login_count;
		public byte is_valid;
		public System.DateTime create_time;
		public System.DateTime last_login;
		public System.DateTime last_logout;
		public string m_Name;
		public UInt32 m_LP, m_CP, m_FreeCP, m_AP, m_APMax, m_APRemainTime;
		public System.DateTime m_APRecoveryTime;
		public byte m_LeaderDeckID, m_Tutorial;
		public UInt32 m_InviteCount;
		public byte m_IsDelete;
		public ref System.DateTime m_CreateTime { get { return ref create_time; } }
		public ref System.DateTime m_LoginTime { get { return ref last_login; } }
		public System.DateTime m_UpdateTime;

		public tbl_account()
		{
		}

		/// <summary>
		/// The copy gets account_token through last_logout. m_Name, m_LP through m_APRemainTime,
		/// m_APRecoveryTime, m_LeaderDeckID, m_Tutorial, m_InviteCount, m_IsDelete and m_UpdateTime
		/// are not in the initializer, so on the copy they read as zero, null or the default date.
		/// </summary>
		public tbl_account Clone()
		{
			return new tbl_account
			{
				key = this.key,
				token = this.token,
				account_token = this.account_token,
				last_login_time = this.last_login_time,
				entries = this.entries,
				lv = this.lv,
				aid = this.aid,
				now_exp_percentage = this.now_exp_percentage,
				relation = this.relation,
				stone = this.stone,
				tutorial_step = this.tutorial_step,
				has_first_buy = this.has_first_buy,
				login_count = this.login_count,
				is_valid = this.is_valid,
				create_time = this.create_time,
				last_login = this.last_login,
				last_logout = this.last_logout,
			};
		}
	}

	/// <summary>
	/// Unlike the Google record, this record's m_ fields are plain storage, not aliases of uuid,
	/// trans_id or the other snake_case fields.
	/// </summary>
	[Serializable]
	public class tbl_account_apple_payment : Api.Property
	{
		public string uuid;
		public string trans_id;
		public System.DateTime expires;
		public System.DateTime purchase;
		public UInt32 reward_stone;
		public byte status;
		public string m_OriginalTransactionID, m_ProductID;
		public System.DateTime m_OrderTime, m_VerifyTime;
		public UInt32 m_Cash;
		public byte m_IsReward;

		public tbl_account_apple_payment()
		{
		}

		/// <summary>
		/// The copy carries uuid through status only. m_OriginalTransactionID, m_ProductID,
		/// m_OrderTime, m_VerifyTime, m_Cash and m_IsReward stay at their defaults.
		/// </summary>
		public tbl_account_apple_payment Clone()
		{
			return new tbl_account_apple_payment
			{
				key = this.key,
				token = this.token,
				uuid = this.uuid,
				trans_id = this.trans_id,
				expires = this.expires,
				purchase = this.purchase,
				reward_stone = this.reward_stone,
				status = this.status,
			};
		}
	}

	/// <summary>
	/// m_OrderId, m_PurchaseState, m_PurchaseToken, m_OrderTime and m_VerifyTime alias order_id,
	/// purchase_state, purchase_token, purchase_time and verify_time, so a value set through either
	/// name is visible through the other.
	/// </summary>
	[Serializable]
	public class tbl_account_google_payment : Api.Property
	{
		public string uuid;
		public string order_id;
		public byte purchase_state;
		public string purchase_token;
		public System.DateTime purchase_time;
		public System.DateTime verify_time;
		public UInt32 reward_stone;
		public byte status;
		public ref string m_OrderId { get { return ref order_id; } }
		public string m_ProductID;
		public ref byte m_PurchaseState { get { return ref purchase_state; } }
		public ref string m_PurchaseToken { get { return ref purchase_token; } }
		public ref System.DateTime m_OrderTime { get { return ref purchase_time; } }
		public ref System.DateTime m_VerifyTime { get { return ref verify_time; } }
		public UInt32 m_Cash;
		public byte m_IsReward;

		public tbl_account_google_payment()
		{
		}

		/// <summary>
		/// Copying the snake_case fields also carries the aliased m_ values. Only m_ProductID,
		/// m_Cash and m_IsReward are left at their defaults.
		/// </summary>
		public tbl_account_google_payment Clone()
		{
			return new tbl_account_google_payment
			{
				key = this.key,
				token = this.token,
				uuid = this.uuid,
				order_id = this.order_id,
				purchase_state = this.purchase_state,
				purchase_token = this.purchase_token,
				purchase_time = this.purchase_time,
				verify_time = this.verify_time,
				reward_stone = this.reward_stone,
				status = this.status,
			};
		}
	}

	[Serializable]
	public class tbl_attendance : Api.Property
	{
		public byte is_day_1;
		public byte is_day_7;

		public tbl_attendance()
		{
		}

		public tbl_attendance Clone()
		{
			return new tbl_attendance
			{
				key = this.key,
				token = this.token,
				is_day_1 = this.is_day_1,
				is_day_7 = this.is_day_7,
			};
		}
	}

	/// <summary>
	/// card_inventory_id and PrimaryID both alias the inherited Id, so there is one identifier
	/// under three names.
	/// </summary>
	[Serializable]
	public class tbl_card : Api.Property
	{
		public UInt32 card_id;
		public UInt32 level;
		public Int32 cost;
		public UInt32 hp;
		public UInt32 value;
		public UInt32 range;
		public byte card_deck_id;
		public byte is_book_mark;
		public ref long card_inventory_id { get { return ref Id; } }
		public ref long PrimaryID { get { return ref Id; } }

		public tbl_card()
		{
		}

		/// <summary>
		/// Every declared card field is copied, but Id is not assigned here. card_inventory_id and
		/// PrimaryID on the copy therefore hold whatever Id a fresh instance has.
		/// </summary>
		public tbl_card Clone()
		{
			return new tbl_card
			{
				key = this.key,
				token = this.token,
				card_id = this.card_id,
				level = this.level,
				cost = this.cost,
				hp = this.hp,
				value = this.value,
				range = this.range,
				card_deck_id = this.card_deck_id,
				is_book_mark = this.is_book_mark,
			};
		}
	}

	/// <summary>
	/// m_CardDeckID, DeckIndex and type all alias deck_number, and card_ids and buffIDs alias the
	/// two lists. Assigning a new list through card_ids replaces card_inventory_ids itself.
	/// </summary>
	[Serializable]
	public class tbl_card_deck : Api.Property
	{
		public byte deck_number;
		/// <summary>
		/// Both lists start empty rather than null, so Count and Add work on a fresh instance.
		/// </summary>
		public List<Int64> card_inventory_ids = new List<Int64>();
		public List<UInt32> buffs = new List<UInt32>();
		public ref byte m_CardDeckID { get { return ref deck_number; } }
		public System.DateTime m_UpdateTime, m_DeleteTime;
		public ref byte DeckIndex { get { return ref deck_number; } }
		public ref byte type { get { return ref deck_number; } }
		public ref List<Int64> card_ids { get { return ref card_inventory_ids; } }
		public ref List<UInt32> buffIDs { get { return ref buffs; } }

		public tbl_card_deck()
		{
		}

		/// <summary>
		/// The lists are copied into new List instances, so adding to or removing from the copy's
		/// lists leaves this deck's lists unchanged. m_UpdateTime and m_DeleteTime are not copied.
		/// </summary>
		public tbl_card_deck Clone()
		{
			return new tbl_card_deck
			{
				key = this.key,
				token = this.token,
				deck_number = this.deck_number,
				card_inventory_ids = new List<Int64>(this.card_inventory_ids),
				buffs = new List<UInt32>(this.buffs),
			};
		}
	}

	[Serializable]
	public class tbl_card_deck_buff : Api.Property
	{
		public UInt32 card_deck_buff_id;

		public tbl_card_deck_buff()
		{
		}

		public tbl_card_deck_buff Clone()
		{
			return new tbl_card_deck_buff
			{
				key = this.key,
				token = this.token,
				card_deck_buff_id = this.card_deck_buff_id,
			};
		}
	}

	[Serializable]
	public class tbl_card_deck_buff_count : Api.Property
	{
		public UInt32 count;
		public ref UInt32 m_Count { get { return ref count; } }

		public tbl_card_deck_buff_count()
		{
		}

		public tbl_card_deck_buff_count Clone()
		{
			return new tbl_card_deck_buff_count
			{
				key = this.key,
				token = this.token,
				count = this.count,
			};
		}
	}

	/// <summary>
	/// account_id and m_FriendAccountSerialNo alias tcg_no, m_FriendShardID aliases shard,
	/// m_CreateTime aliases join, and name aliases m_FriendAccountName. facebook_id, pf_id and
	/// facebookId all alias m_FriendFacebookID.
	/// </summary>
	[Serializable]
	public class tbl_friend : Api.Property
	{
		public Int32 shard;
		public Int64 tcg_no;
		public string friend_token;
		public string invite_token;
		public System.DateTime join;
		public ref Int32 m_FriendShardID { get { return ref shard; } }
		public ref Int64 m_FriendAccountSerialNo { get { return ref tcg_no; } }
		public string m_FriendAccountName, m_FriendFacebookID;
		public ref System.DateTime m_CreateTime { get { return ref join; } }
		public Int32 score;
		public System.DateTime login_time;
		public ref Int64 account_id { get { return ref tcg_no; } }
		public ref string name { get { return ref m_FriendAccountName; } }
		public ref string facebook_id { get { return ref m_FriendFacebookID; } }
		public ref string pf_id { get { return ref m_FriendFacebookID; } }
		public ref string facebookId { get { return ref m_FriendFacebookID; } }

		public tbl_friend()
		{
		}

		/// <summary>
		/// Clone takes shard, tcg_no, the two tokens and join. The name, Facebook id, score and
		/// login_time are not copied, and neither are the aliases over the last two stores.
		/// </summary>
		public tbl_friend Clone()
		{
			return new tbl_friend
			{
				key = this.key,
				token = this.token,
				shard = this.shard,
				tcg_no = this.tcg_no,
				friend_token = this.friend_token,
				invite_token = this.invite_token,
				join = this.join,
			};
		}
	}

	/// <summary>
	/// This record has the same layout and aliases as tbl_friend, without pf_id and facebookId,
	/// plus status and m_IsRequest, which is_accepted aliases.
	/// </summary>
	[Serializable]
	public class tbl_friend_invited : Api.Property
	{
		public Int32 shard;
		public Int64 tcg_no;
		public string friend_token;
		public string invite_token;
		public System.DateTime join;
		public byte status;
		public ref Int32 m_FriendShardID { get { return ref shard; } }
		public ref Int64 m_FriendAccountSerialNo { get { return ref tcg_no; } }
		public string m_FriendAccountName, m_FriendFacebookID;
		public ref System.DateTime m_CreateTime { get { return ref join; } }
		public Int32 score;
		public System.DateTime login_time;
		public ref Int64 account_id { get { return ref tcg_no; } }
		public ref string name { get { return ref m_FriendAccountName; } }
		public ref string facebook_id { get { return ref m_FriendFacebookID; } }
		public byte m_IsRequest;
		public ref byte is_accepted { get { return ref m_IsRequest; } }

		public tbl_friend_invited()
		{
		}

		/// <summary>
		/// status is copied, but m_IsRequest, and therefore is_accepted, is not. Neither are the
		/// name, Facebook id, score or login_time.
		/// </summary>
		public tbl_friend_invited Clone()
		{
			return new tbl_friend_invited
			{
				key = this.key,
				token = this.token,
				shard = this.shard,
				tcg_no = this.tcg_no,
				friend_token = this.friend_token,
				invite_token = this.invite_token,
				join = this.join,
				status = this.status,
			};
		}
	}

	/// <summary>
	/// Several aliases share storage. object_id and card both resolve to item_id, since card
	/// returns a reference through object_id. type, bxg_type and gift_type resolve to object_type;
	/// bxg_count and gift_count to count; reg_date and expire_date to create_time and expire_time;
	/// and gift_box_key to the inherited Id.
	/// </summary>
	[Serializable]
	public class tbl_gift_box : Api.Property
	{
		public byte is_use;
		public Int64 from_account_id;
		public byte is_gift;
		public UInt32 reward_id;
		public UInt32 item_id;
		public System.DateTime start_time;
		public System.DateTime end_time;
		public byte where, object_type;
		public Int64 target_id;
		public UInt32 count;
		public System.DateTime create_time, expire_time;
		public ref UInt32 object_id { get { return ref item_id; } }
		public ref byte type { get { return ref object_type; } }
		public ref byte bxg_type { get { return ref object_type; } }
		public ref byte gift_type { get { return ref object_type; } }
		public ref UInt32 bxg_count { get { return ref count; } }
		public ref UInt32 gift_count { get { return ref count; } }
		public ref UInt32 card { get { return ref object_id; } }
		public ref System.DateTime reg_date { get { return ref create_time; } }
		public ref System.DateTime expire_date { get { return ref expire_time; } }
		public ref long gift_box_key { get { return ref Id; } }

		public tbl_gift_box()
		{
		}

		/// <summary>
		/// Clone ends at end_time. where, object_type, target_id, count, create_time and
		/// expire_time, and every alias over them, are left at their defaults on the copy.
		/// </summary>
		public tbl_gift_box Clone()
		{
			return new tbl_gift_box
			{
				key = this.key,
				token = this.token,
				is_use = this.is_use,
				from_account_id = this.from_account_id,
				is_gift = this.is_gift,
				reward_id = this.reward_id,
				item_id = this.item_id,
				start_time = this.start_time,
				end_time = this.end_time,
			};
		}
	}

	[Serializable]
	public class tbl_give_total_gift_box : Api.Property
	{
		public UInt32 give_total_stone;
		public System.DateTime last_stone_time;
		public UInt32 give_total_id;
		public System.DateTime end_time;

		public tbl_give_total_gift_box()
		{
		}

		/// <summary>
		/// give_total_id and end_time are not copied.
		/// </summary>
		public tbl_give_total_gift_box Clone()
		{
			return new tbl_give_total_gift_box
			{
				key = this.key,
				token = this.token,
				give_total_stone = this.give_total_stone,
				last_stone_time = this.last_stone_time,
			};
		}
	}

	[Serializable]
	public class tbl_map : Api.Property
	{
		public UInt32 map_id;
		public UInt32 clear_count;

		public tbl_map()
		{
		}

		public tbl_map Clone()
		{
			return new tbl_map
			{
				key = this.key,
				token = this.token,
				map_id = this.map_id,
				clear_count = this.clear_count,
			};
		}
	}

	[Serializable]
	public class tbl_shop_only_one : Api.Property
	{
		public UInt32 shop_id;

		public tbl_shop_only_one()
		{
		}

		public tbl_shop_only_one Clone()
		{
			return new tbl_shop_only_one
			{
				key = this.key,
				token = this.token,
				shop_id = this.shop_id,
			};
		}
	}

	/// <summary>
	/// expire_time and EndTime alias end_time, ShopItemID aliases shop_id, and ItemCount aliases
	/// remain_count.
	/// </summary>
	[Serializable]
	public class tbl_shop_period : Api.Property
	{
		public UInt32 use_count;
		public UInt32 product_index;
		public System.DateTime end_time;
		public byte can_buy;
		public UInt32 shop_id, remain_count;
		public ref System.DateTime expire_time { get { return ref end_time; } }
		public byte is_reward;
		public ref UInt32 ShopItemID { get { return ref shop_id; } }
		public ref UInt32 ItemCount { get { return ref remain_count; } }
		public ref System.DateTime EndTime { get { return ref end_time; } }

		public tbl_shop_period()
		{
		}

		/// <summary>
		/// shop_id, remain_count and is_reward are not in the initializer, so ShopItemID and
		/// ItemCount read zero on the copy, while expire_time and EndTime follow the copied
		/// end_time.
		/// </summary>
		public tbl_shop_period Clone()
		{
			return new tbl_shop_period
			{
				key = this.key,
				token = this.token,
				use_count = this.use_count,
				product_index = this.product_index,
				end_time = this.end_time,
				can_buy = this.can_buy,
			};
		}
	}

	[Serializable]
	public class tbl_stage : Api.Property
	{
		public UInt32 stage_id;
		public byte is_clear;
		public byte is_only_clear;

		public tbl_stage()
		{
		}

		public tbl_stage Clone()
		{
			return new tbl_stage
			{
				key = this.key,
				token = this.token,
				stage_id = this.stage_id,
				is_clear = this.is_clear,
				is_only_clear = this.is_only_clear,
			};
		}
	}

	[Serializable]
	public class tbl_stage_check : Api.Property
	{
		public UInt32 map_id;
		public UInt32 now_stage_id;

		public tbl_stage_check()
		{
		}

		/// <summary>
		/// now_stage_id is not copied; the copy has map_id only.
		/// </summary>
		public tbl_stage_check Clone()
		{
			return new tbl_stage_check
			{
				key = this.key,
				token = this.token,
				map_id = this.map_id,
			};
		}
	}

	[Serializable]
	public class tbl_story : Api.Property
	{
		public UInt32 story_id;

		public tbl_story()
		{
		}

		public tbl_story Clone()
		{
			return new tbl_story
			{
				key = this.key,
				token = this.token,
				story_id = this.story_id,
			};
		}
	}

	[Serializable]
	public class tbl_tcg_battle : Api.Property
	{
		public Int32 now_enemy_shard_id;
		public Int64 now_enemy_account_serial_no;
		public byte now_enemy_match_type;

		public tbl_tcg_battle()
		{
		}

		public tbl_tcg_battle Clone()
		{
			return new tbl_tcg_battle
			{
				key = this.key,
				token = this.token,
				now_enemy_shard_id = this.now_enemy_shard_id,
				now_enemy_account_serial_no = this.now_enemy_account_serial_no,
				now_enemy_match_type = this.now_enemy_match_type,
			};
		}
	}

	[Serializable]
	public class tbl_vigilante_corps : Api.Property
	{
		public UInt32 id;
		public UInt32 count;
		/// <summary>
		/// last_reward_time is stored as an Int64 number, not as a DateTime like the time fields
		/// elsewhere in this file.
		/// </summary>
		public Int64 last_reward_time;
		public UInt32 map_id, stage_id;
		public Int64 target_account_serial_no;

		public tbl_vigilante_corps()
		{
		}

		/// <summary>
		/// map_id, stage_id and target_account_serial_no are not copied.
		/// </summary>
		public tbl_vigilante_corps Clone()
		{
			return new tbl_vigilante_corps
			{
				key = this.key,
				token = this.token,
				id = this.id,
				count = this.count,
				last_reward_time = this.last_reward_time,
			};
		}
	}

	[Serializable]
	public class tbl_vigilante_corps_check : Api.Property
	{
		public System.DateTime last_recv;
		public System.DateTime update_time;

		public tbl_vigilante_corps_check()
		{
		}

		/// <summary>
		/// update_time is not copied, only last_recv.
		/// </summary>
		public tbl_vigilante_corps_check Clone()
		{
			return new tbl_vigilante_corps_check
			{
				key = this.key,
				token = this.token,
				last_recv = this.last_recv,
			};
		}
	}
}
