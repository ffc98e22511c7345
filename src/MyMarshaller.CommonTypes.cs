/*
 * Converts the shared Common reward, account, shop, deck, friend and ranking records to and from
 * an Api.Message, adding overloads to the Api.Marshaller base. Each Write emits a record's fields
 * in a fixed order, and the matching Read takes them back in that same order, so each pair defines
 * the wire format and the two must change together. A list is sent as an int count followed by
 * each element through the single-record overload. Nested records reach their own overloads
 * through unqualified calls. Every Read here returns true.
 */
using System;
using System.Collections.Generic;
using Api;
using Common;

public partial class MyMarshaller : Api.Marshaller
{
	// RewardPack
	public static void Write(Api.Message msg, Common.RewardPack v)
	{
		// Calls qualified with Api.Marshaller bind directly to the base overloads. name and
		// bl_name use unqualified calls, which go through this class's own overload set. Swapping
		// any two lines here, or in Read, shifts every later field on the wire.
		Api.Marshaller.Write(msg, v.reward_type);
		Write(msg, v.name);
		Write(msg, v.bl_name);
		Api.Marshaller.Write(msg, v.reward_value);
		Api.Marshaller.Write(msg, v.reward_num);
		Api.Marshaller.Write(msg, v.reward_grade);
	}

	public static bool Read(Api.Message msg, out Common.RewardPack v)
	{
		// The out value has to exist before its fields can be passed as out arguments. Each field
		// is then filled in the exact order Write sent it.
		v = new Common.RewardPack();
		Api.Marshaller.Read(msg, out v.reward_type);
		Read(msg, out v.name);
		Read(msg, out v.bl_name);
		Api.Marshaller.Read(msg, out v.reward_value);
		Api.Marshaller.Read(msg, out v.reward_num);
		Api.Marshaller.Read(msg, out v.reward_grade);
		// card.card_id is never written to the message; it is rebuilt here from reward_value when
		// the type is Card. For example, reward_type Card with reward_value 1203 gives
		// card.card_id 1203, while any other type leaves card as the new instance has it.
		if (v.reward_type == (byte)Common.EObjectType.Card) v.card.card_id = v.reward_value;
		return true;
	}

	public static void Write(Api.Message msg, List<Common.RewardPack> v)
	{
		// The count goes first so Read knows how many elements follow: two items are sent as 2,
		// then each item's fields in turn. A null list throws at v.Count before anything is
		// written.
		Api.Marshaller.Write(msg, v.Count);
		for (var i = 0; i < v.Count; ++i)
		{
			Write(msg, v[i]);
		}
	}

	public static bool Read(Api.Message msg, out List<Common.RewardPack> v)
	{
		// A count of zero or less skips the loop and yields an empty list, not null. Each element
		// goes through the single-record Read, so its field order must match the one Write used.
		v = new List<Common.RewardPack>();
		int count = 0;
		Api.Marshaller.Read(msg, out count);
		for (var i = 0; i < count; ++i)
		{
			Common.RewardPack value;
			Read(msg, out value);
			v.Add(value);
		}

		return true;
	}

	// DesignRewardPack
	public static void Write(Api.Message msg, Common.DesignRewardPack v)
	{
		// Every field, description included, is passed to Api.Marshaller explicitly, so only the
		// base overloads decide how these values are encoded.
		Api.Marshaller.Write(msg, v.reward_type);
		Api.Marshaller.Write(msg, v.param);
		Api.Marshaller.Write(msg, v.count);
		Api.Marshaller.Write(msg, v.value);
		Api.Marshaller.Write(msg, v.limit);
		Api.Marshaller.Write(msg, v.price);
		Api.Marshaller.Write(msg, v.product_id);
		Api.Marshaller.Write(msg, v.description);
	}

	public static bool Read(Api.Message msg, out Common.DesignRewardPack v)
	{
		v = new Common.DesignRewardPack();
		Api.Marshaller.Read(msg, out v.reward_type);
		Api.Marshaller.Read(msg, out v.param);
		Api.Marshaller.Read(msg, out v.count);
		Api.Marshaller.Read(msg, out v.value);
		Api.Marshaller.Read(msg, out v.limit);
		Api.Marshaller.Read(msg, out v.price);
		Api.Marshaller.Read(msg, out v.product_id);
		Api.Marshaller.Read(msg, out v.description);
		return true;
	}

	public static void Write(Api.Message msg, List<Common.DesignRewardPack> v)
	{
		Api.Marshaller.Write(msg, v.Count);
		for (var i = 0; i < v.Count; ++i)
		{
			Write(msg, v[i]);
		}
	}

	public static bool Read(Api.Message msg, out List<Common.DesignRewardPack> v)
	{
		v = new List<Common.DesignRewardPack>();
		int count = 0;
		Api.Marshaller.Read(msg, out count);
		for (var i = 0; i < count; ++i)
		{
			Common.DesignRewardPack value;
			Read(msg, out value);
			v.Add(value);
		}

		return true;
	}

	// AccountInfo
	public static void Write(Api.Message msg, Common.AccountInfo v)
	{
		// AccountInfo carries only account_id on the wire. EnemyInfo, FriendInfo,
		// FriendInvitedInfo and RankingInfo embed it through this overload.
		Write(msg, v.account_id);
	}

	public static bool Read(Api.Message msg, out Common.AccountInfo v)
	{
		v = new Common.AccountInfo();
		Read(msg, out v.account_id);
		return true;
	}
	// ShopInfo
	public static void Write(Api.Message msg, Common.ShopInfo v)
	{
		// Both fields go through unqualified calls, so their encoding is whatever overload this
		// class picks for their declared types.
		Write(msg, v.param);
		Write(msg, v.limit);
	}

	public static bool Read(Api.Message msg, out Common.ShopInfo v)
	{
		v = new Common.ShopInfo();
		Read(msg, out v.param);
		Read(msg, out v.limit);
		return true;
	}

	public static void Write(Api.Message msg, List<Common.ShopInfo> v)
	{
		Api.Marshaller.Write(msg, v.Count);
		for (var i = 0; i < v.Count; ++i)
		{
			Write(msg, v[i]);
		}
	}

	public static bool Read(Api.Message msg, out List<Common.ShopInfo> v)
	{
		v = new List<Common.ShopInfo>();
		int count = 0;
		Api.Marshaller.Read(msg, out count);
		for (var i = 0; i < count; ++i)
		{
			Common.ShopInfo value;
			Read(msg, out value);
			v.Add(value);
		}

		return true;
	}

	// DeletedItem
	public static void Write(Api.Message msg, Common.DeletedItem v)
	{
		Api.Marshaller.Write(msg, v.item_id);
		Api.Marshaller.Write(msg, v.count);
	}

	public static bool Read(Api.Message msg, out Common.DeletedItem v)
	{
		v = new Common.DeletedItem();
		Api.Marshaller.Read(msg, out v.item_id);
		Api.Marshaller.Read(msg, out v.count);
		return true;
	}

	public static void Write(Api.Message msg, List<Common.DeletedItem> v)
	{
		Api.Marshaller.Write(msg, v.Count);
		for (var i = 0; i < v.Count; ++i)
		{
			Write(msg, v[i]);
		}
	}

	public static bool Read(Api.Message msg, out List<Common.DeletedItem> v)
	{
		v = new List<Common.DeletedItem>();
		int count = 0;
		Api.Marshaller.Read(msg, out count);
		for (var i = 0; i < count; ++i)
		{
			Common.DeletedItem value;
			Read(msg, out value);
			v.Add(value);
		}

		return true;
	}

	// EnemyInfo
	public static void Write(Api.Message msg, Common.EnemyInfo v)
	{
		// An EnemyInfo is encoded exactly as its AccountInfo, with nothing added.
		Write(msg, v.account_info);
	}

	public static bool Read(Api.Message msg, out Common.EnemyInfo v)
	{
		v = new Common.EnemyInfo();
		Read(msg, out v.account_info);
		return true;
	}

	// CardDeckInfo
	public static void Write(Api.Message msg, Common.CardDeckInfo v)
	{
		// The two deck lists are written as nested values whose encoding follows their declared
		// types, and Read must take them in this same order.
		Write(msg, v.card_lists);
		Write(msg, v.buff_lists);
	}

	public static bool Read(Api.Message msg, out Common.CardDeckInfo v)
	{
		v = new Common.CardDeckInfo();
		Read(msg, out v.card_lists);
		Read(msg, out v.buff_lists);
		return true;
	}

	public static void Write(Api.Message msg, List<Common.CardDeckInfo> v)
	{
		Api.Marshaller.Write(msg, v.Count);
		for (var i = 0; i < v.Count; ++i)
		{
			Write(msg, v[i]);
		}
	}

	public static bool Read(Api.Message msg, out List<Common.CardDeckInfo> v)
	{
		v = new List<Common.CardDeckInfo>();
		int count = 0;
		Api.Marshaller.Read(msg, out count);
		for (var i = 0; i < count; ++i)
		{
			Common.CardDeckInfo value;
			Read(msg, out value);
			v.Add(value);
		}

		return true;
	}

	// FriendInfo
	public static void Write(Api.Message msg, Common.FriendInfo v)
	{
		Write(msg, v.account_info);
		Write(msg, v.character_id);
	}

	public static bool Read(Api.Message msg, out Common.FriendInfo v)
	{
		v = new Common.FriendInfo();
		Read(msg, out v.account_info);
		Read(msg, out v.character_id);
		return true;
	}

	public static void Write(Api.Message msg, List<Common.FriendInfo> v)
	{
		Api.Marshaller.Write(msg, v.Count);
		for (var i = 0; i < v.Count; ++i)
		{
			Write(msg, v[i]);
		}
	}

	public static bool Read(Api.Message msg, out List<Common.FriendInfo> v)
	{
		v = new List<Common.FriendInfo>();
		int count = 0;
		Api.Marshaller.Read(msg, out count);
		for (var i = 0; i < count; ++i)
		{
			Common.FriendInfo value;
			Read(msg, out value);
			v.Add(value);
		}

		return true;
	}

	// FriendInvitedInfo
	public static void Write(Api.Message msg, Common.FriendInvitedInfo v)
	{
		// The record carries the account id inside account_info and its own account_id field as
		// well, each written separately.
		Write(msg, v.account_info);
		Api.Marshaller.Write(msg, v.account_id);
		Api.Marshaller.Write(msg, v.join_state);
		Api.Marshaller.Write(msg, v.reward_state);
		Api.Marshaller.Write(msg, v.status);
	}

	public static bool Read(Api.Message msg, out Common.FriendInvitedInfo v)
	{
		v = new Common.FriendInvitedInfo();
		Read(msg, out v.account_info);
		Api.Marshaller.Read(msg, out v.account_id);
		Api.Marshaller.Read(msg, out v.join_state);
		Api.Marshaller.Read(msg, out v.reward_state);
		Api.Marshaller.Read(msg, out v.status);
		return true;
	}

	public static void Write(Api.Message msg, List<Common.FriendInvitedInfo> v)
	{
		Api.Marshaller.Write(msg, v.Count);
		for (var i = 0; i < v.Count; ++i)
		{
			Write(msg, v[i]);
		}
	}

	public static bool Read(Api.Message msg, out List<Common.FriendInvitedInfo> v)
	{
		v = new List<Common.FriendInvitedInfo>();
		int count = 0;
		Api.Marshaller.Read(msg, out count);
		for (var i = 0; i < count; ++i)
		{
			Common.FriendInvitedInfo value;
			Read(msg, out value);
			v.Add(value);
		}

		return true;
	}

	// RankingInfo
	public static void Write(Api.Message msg, Common.RankingInfo v)
	{
		// rank comes before account_info here, while FriendInfo puts account_info first, so each
		// type's reader follows its own order.
		Api.Marshaller.Write(msg, v.rank);
		Write(msg, v.account_info);
	}

	public static bool Read(Api.Message msg, out Common.RankingInfo v)
	{
		v = new Common.RankingInfo();
		Api.Marshaller.Read(msg, out v.rank);
		Read(msg, out v.account_info);
		return true;
	}

	public static void Write(Api.Message msg, List<Common.RankingInfo> v)
	{
		Api.Marshaller.Write(msg, v.Count);
		for (var i = 0; i < v.Count; ++i)
		{
			Write(msg, v[i]);
		}
	}

	public static bool Read(Api.Message msg, out List<Common.RankingInfo> v)
	{
		v = new List<Common.RankingInfo>();
		int count = 0;
		Api.Marshaller.Read(msg, out count);
		for (var i = 0; i < count; ++i)
		{
			Common.RankingInfo value;
			Read(msg, out value);
			v.Add(value);
		}

		return true;
	}
}
