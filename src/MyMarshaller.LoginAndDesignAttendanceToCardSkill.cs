/*
 * Converts several record types (one login record and a set of design tables) to and from a
 * Message, and renders them as debug text. Each record type gets a Write/Read pair that moves its
 * fields one by one through the base Marshaller primitives in a fixed order, so both sides must
 * agree field for field. List overloads wrap this with an int count prefix followed by each
 * element. AppendTextOut builds a readable dump of one record or a list of them. Nothing is shared
 * between calls beyond the Message passed in, whose read or write position advances with each
 * primitive call.
 */
using System;
using System.Collections.Generic;
using Api;

public partial class MyMarshaller : Marshaller
{
	/// <summary>
	/// The order of these five writes is the wire layout for a login record; the Read below
	/// consumes fields in exactly this order, so adding, removing or reordering a field here needs
	/// the same change there or later fields will be read into the wrong members.
	/// </summary>
	public static void Write(Message m, accountinfo.tbl_login inState)
	{
		Marshaller.Write(m, inState.serial_no);
		Marshaller.Write(m, inState.server_id);
		Marshaller.Write(m, inState.otp);
		Marshaller.Write(m, inState.ip);
		Marshaller.Write(m, inState.login_time);
	}

	/// <summary>
	/// Mirrors the Write above field for field, pulling each value from the Message's current
	/// position; an out-of-step order would mismatch both values and types from that point on.
	/// </summary>
	public static void Read(Message m, out accountinfo.tbl_login outState)
	{
		// The instance is created first so that each field can then be filled in place through an
		// out argument.
		outState = new accountinfo.tbl_login();
		
		Marshaller.Read(m, out outState.serial_no);
		Marshaller.Read(m, out outState.server_id);
		Marshaller.Read(m, out outState.otp);
		Marshaller.Read(m, out outState.ip);
		Marshaller.Read(m, out outState.login_time);
	}

	/// <summary>
	/// Builds a header line followed by one "name = value" line per field, each ending in " \r\n "
	/// so every following line starts with a space; for example serial_no 7 gives "serial_no = 7
	/// \r\n ". Numbers go through their ToString, and a null string field concatenates as empty
	/// text.
	/// </summary>
	public static void AppendTextOut(out string outText, accountinfo.tbl_login read)
	{
		outText = string.Empty;
		outText += "--- tbl_login --- \r\n ";
		outText += "serial_no = " + read.serial_no + " \r\n ";
		outText += "server_id = " + read.server_id + " \r\n ";
		outText += "otp = " + read.otp + " \r\n ";
		outText += "ip = " + read.ip + " \r\n ";
		outText += "login_time = " + read.login_time + " \r\n ";
	}
	/// <summary>
	/// Wire layout for a list is the element count as an int, then each element in index order
	/// using the single-record Write; two records produce count 2, then record 0's five fields,
	/// then record 1's.
	/// </summary>
	public static void Write(Message m, List<accountinfo.tbl_login> values)
	{
		// The count must come first so the list Read knows how many records to pull before it
		// reads any of them.
		Marshaller.Write(m, values.Count);
		for (int i = 0; i < values.Count; i++)
		{
			// Resolves to the single tbl_login overload because values[i] has that static type.
			Write(m, values[i]);
		}
	}
	/// <summary>
	/// Reads the int count written by the list Write, then that many records in order, appending
	/// each to a fresh list.
	/// </summary>
	public static bool Read(Message m, out List<accountinfo.tbl_login> values)
	{
		values = new List<accountinfo.tbl_login>();
		int count = 0;
		// Unqualified Read with an int out argument reaches the inherited int reader; a count of
		// zero, or a negative one, leaves the loop unrun and yields an empty list.
		Read(m, out count);
		for (int i = 0; i < count; i++)
		{
			accountinfo.tbl_login istate;
			Read(m, out istate);
			values.Add(istate);
		}
		// The result is true in every path through this method, so callers learn nothing about
		// success from it.
		return true;
	}
	/// <summary>
	/// Joins the per-record dumps back to back with no extra separator, since each block already
	/// opens with its own header line; an empty list yields an empty string.
	/// </summary>
	public static void AppendTextOut(out string outText, List<accountinfo.tbl_login> values)
	{
		outText = string.Empty;
		for (int i = 0; i < values.Count; i++)
		{
			string text;
			AppendTextOut(out text, values[i]);
			// Repeated string concatenation copies the accumulated text each time, so cost grows
			// with the square of the list length for large lists.
			outText += text;
		}
	}
	/// <summary>
	/// Eight fields in this fixed order form the attendance record layout; keep it in lockstep with
	/// the Read overload below.
	/// </summary>
	public static void Write(Message m, design.tbl_attendance inState)
	{
		Marshaller.Write(m, inState.id);
		Marshaller.Write(m, inState.prev_npc_script);
		Marshaller.Write(m, inState.prev_item_script);
		Marshaller.Write(m, inState.npc_script);
		Marshaller.Write(m, inState.npc_image);
		Marshaller.Write(m, inState.npc_name);
		Marshaller.Write(m, inState.item_script);
		Marshaller.Write(m, inState.reward_pack_group_id);
	}

	/// <summary>
	/// Reads the eight attendance fields in the same order Write emits them.
	/// </summary>
	public static void Read(Message m, out design.tbl_attendance outState)
	{
		outState = new design.tbl_attendance();
		
		Marshaller.Read(m, out outState.id);
		Marshaller.Read(m, out outState.prev_npc_script);
		Marshaller.Read(m, out outState.prev_item_script);
		Marshaller.Read(m, out outState.npc_script);
		Marshaller.Read(m, out outState.npc_image);
		Marshaller.Read(m, out outState.npc_name);
		Marshaller.Read(m, out outState.item_script);
		Marshaller.Read(m, out outState.reward_pack_group_id);
	}

	public static void AppendTextOut(out string outText, design.tbl_attendance read)
	{
		outText = string.Empty;
		// The header names the table so concatenated list dumps show where each record starts.
		outText += "--- tbl_attendance --- \r\n ";
		outText += "id = " + read.id + " \r\n ";
		outText += "prev_npc_script = " + read.prev_npc_script + " \r\n ";
		outText += "prev_item_script = " + read.prev_item_script + " \r\n ";
		outText += "npc_script = " + read.npc_script + " \r\n ";
		outText += "npc_image = " + read.npc_image + " \r\n ";
		outText += "npc_name = " + read.npc_name + " \r\n ";
		outText += "item_script = " + read.item_script + " \r\n ";
		outText += "reward_pack_group_id = " + read.reward_pack_group_id + " \r\n ";
	}
	/// <summary>
	/// Same count-then-elements layout as the login list, here for attendance records.
	/// </summary>
	public static void Write(Message m, List<design.tbl_attendance> values)
	{
		Marshaller.Write(m, values.Count);
		for (int i = 0; i < values.Count; i++)
		{
			Write(m, values[i]);
		}
	}
	/// <summary>
	/// Pulls the count, then that many attendance records; a zero count gives an empty list and
	/// true.
	/// </summary>
	public static bool Read(Message m, out List<design.tbl_attendance> values)
	{
		values = new List<design.tbl_attendance>();
		int count = 0;
		Read(m, out count);
		for (int i = 0; i < count; i++)
		{
			design.tbl_attendance istate;
			Read(m, out istate);
			values.Add(istate);
		}
		return true;
	}
	/// <summary>
	/// Concatenates each attendance record's dump in list order.
	/// </summary>
	public static void AppendTextOut(out string outText, List<design.tbl_attendance> values)
	{
		outText = string.Empty;
		for (int i = 0; i < values.Count; i++)
		{
			string text;
			AppendTextOut(out text, values[i]);
			outText += text;
		}
	}
	/// <summary>
	/// Twenty-two fields make up a card record on the wire, written in this order; the matching
	/// Read must list the same members in the same sequence.
	/// </summary>
	public static void Write(Message m, design.tbl_card inState)
	{
		Marshaller.Write(m, inState.id);
		Marshaller.Write(m, inState.group_id);
		Marshaller.Write(m, inState.card_prefix_id);
		Marshaller.Write(m, inState.name);
		Marshaller.Write(m, inState.description);
		Marshaller.Write(m, inState.sex_type);
		Marshaller.Write(m, inState.rarity_type);
		Marshaller.Write(m, inState.grade);
		Marshaller.Write(m, inState.card_type_id);
		Marshaller.Write(m, inState.story_id);
		Marshaller.Write(m, inState.cost);
		Marshaller.Write(m, inState.hp);
		Marshaller.Write(m, inState.card_value_type);
		Marshaller.Write(m, inState.value);
		Marshaller.Write(m, inState.range);
		Marshaller.Write(m, inState.skill_open_level);
		Marshaller.Write(m, inState.skill_id);
		Marshaller.Write(m, inState.card_prefab);
		Marshaller.Write(m, inState.shoot_fx_prefab);
		Marshaller.Write(m, inState.shoot_sound_id);
		Marshaller.Write(m, inState.hit_fx_prefab);
		Marshaller.Write(m, inState.hit_sound_id);
	}

	/// <summary>
	/// Reads the twenty-two card fields in the same sequence Write uses; a field inserted in only
	/// one of the two shifts every later value.
	/// </summary>
	public static void Read(Message m, out design.tbl_card outState)
	{
		outState = new design.tbl_card();
		
		Marshaller.Read(m, out outState.id);
		Marshaller.Read(m, out outState.group_id);
		Marshaller.Read(m, out outState.card_prefix_id);
		Marshaller.Read(m, out outState.name);
		Marshaller.Read(m, out outState.description);
		Marshaller.Read(m, out outState.sex_type);
		Marshaller.Read(m, out outState.rarity_type);
		Marshaller.Read(m, out outState.grade);
		Marshaller.Read(m, out outState.card_type_id);
		Marshaller.Read(m, out outState.story_id);
		Marshaller.Read(m, out outState.cost);
		Marshaller.Read(m, out outState.hp);
		Marshaller.Read(m, out outState.card_value_type);
		Marshaller.Read(m, out outState.value);
		Marshaller.Read(m, out outState.range);
		Marshaller.Read(m, out outState.skill_open_level);
		Marshaller.Read(m, out outState.skill_id);
		Marshaller.Read(m, out outState.card_prefab);
		Marshaller.Read(m, out outState.shoot_fx_prefab);
		Marshaller.Read(m, out outState.shoot_sound_id);
		Marshaller.Read(m, out outState.hit_fx_prefab);
		Marshaller.Read(m, out outState.hit_sound_id);
	}

	/// <summary>
	/// Renders the card record as a header plus one line per field, in the same "name = value \r\n
	/// " form as the other dumps.
	/// </summary>
	public static void AppendTextOut(out string outText, design.tbl_card read)
	{
		outText = string.Empty;
		outText += "--- tbl_card --- \r\n ";
		outText += "id = " + read.id + " \r\n ";
		outText += "group_id = " + read.group_id + " \r\n ";
		outText += "card_prefix_id = " + read.card_prefix_id + " \r\n ";
		outText += "name = " + read.name + " \r\n ";
		outText += "description = " + read.description + " \r\n ";
		outText += "sex_type = " + read.sex_type + " \r\n ";
		outText += "rarity_type = " + read.rarity_type + " \r\n ";
		outText += "grade = " + read.grade + " \r\n ";
		outText += "card_type_id = " + read.card_type_id + " \r\n ";
		outText += "story_id = " + read.story_id + " \r\n ";
		outText += "cost = " + read.cost + " \r\n ";
		outText += "hp = " + read.hp + " \r\n ";
		outText += "card_value_type = " + read.card_value_type + " \r\n ";
		outText += "value = " + read.value + " \r\n ";
		outText += "range = " + read.range + " \r\n ";
		outText += "card_prefab = " + read.card_prefab + " \r\n ";
		outText += "shoot_fx_prefab = " + read.shoot_fx_prefab + " \r\n ";
		outText += "shoot_sound_id = " + read.shoot_sound_id + " \r\n ";
		outText += "hit_fx_prefab = " + read.hit_fx_prefab + " \r\n ";
		outText += "hit_sound_id = " + read.hit_sound_id + " \r\n ";
	}
	/// <summary>
	/// A card list goes out as its int count followed by each card's twenty-two fields in turn.
	/// </summary>
	public static void Write(Message m, List<design.tbl_card> values)
	{
		Marshaller.Write(m, values.Count);
		for (int i = 0; i < values.Count; i++)
		{
			Write(m, values[i]);
		}
	}
	/// <summary>
	/// Reads the count and then that many cards; the list grows one card per iteration in wire
	/// order.
	/// </summary>
	public static bool Read(Message m, out List<design.tbl_card> values)
	{
		values = new List<design.tbl_card>();
		int count = 0;
		Read(m, out count);
		for (int i = 0; i < count; i++)
		{
			design.tbl_card istate;
			Read(m, out istate);
			values.Add(istate);
		}
		return true;
	}
	/// <summary>
	/// Each card contributes its own headed block to the combined text.
	/// </summary>
	public static void AppendTextOut(out string outText, List<design.tbl_card> values)
	{
		outText = string.Empty;
		for (int i = 0; i < values.Count; i++)
		{
			string text;
			AppendTextOut(out text, values[i]);
			outText += text;
		}
	}
	/// <summary>
	/// Twelve fields, in this order, form a card buff record; cost, hp, card_value_type, value and
	/// range appear in the same relative order as in a card record, but the layouts are separate
	/// and must each match their own Read.
	/// </summary>
	public static void Write(Message m, design.tbl_card_buff inState)
	{
		Marshaller.Write(m, inState.id);
		Marshaller.Write(m, inState.name);
		Marshaller.Write(m, inState.cost);
		Marshaller.Write(m, inState.hp);
		Marshaller.Write(m, inState.card_value_type);
		Marshaller.Write(m, inState.value);
		Marshaller.Write(m, inState.range);
		Marshaller.Write(m, inState.buff_stat_trigger_type);
		Marshaller.Write(m, inState.buff_state_effect_type);
		Marshaller.Write(m, inState.buff_destroy_trigger_type);
		Marshaller.Write(m, inState.destroy_probability);
		Marshaller.Write(m, inState.fx_prefab);
	}

	/// <summary>
	/// Consumes the twelve buff fields in the order Write produced them.
	/// </summary>
	public static void Read(Message m, out design.tbl_card_buff outState)
	{
		outState = new design.tbl_card_buff();
		
		Marshaller.Read(m, out outState.id);
		Marshaller.Read(m, out outState.name);
		Marshaller.Read(m, out outState.cost);
		Marshaller.Read(m, out outState.hp);
		Marshaller.Read(m, out outState.card_value_type);
		Marshaller.Read(m, out outState.value);
		Marshaller.Read(m, out outState.range);
		Marshaller.Read(m, out outState.buff_stat_trigger_type);
		Marshaller.Read(m, out outState.buff_state_effect_type);
		Marshaller.Read(m, out outState.buff_destroy_trigger_type);
		Marshaller.Read(m, out outState.destroy_probability);
		Marshaller.Read(m, out outState.fx_prefab);
	}

	/// <summary>
	/// One line per buff field under a tbl_card_buff header.
	/// </summary>
	public static void AppendTextOut(out string outText, design.tbl_card_buff read)
	{
		outText = string.Empty;
		outText += "--- tbl_card_buff --- \r\n ";
		outText += "id = " + read.id + " \r\n ";
		outText += "name = " + read.name + " \r\n ";
		outText += "cost = " + read.cost + " \r\n ";
		outText += "hp = " + read.hp + " \r\n ";
		outText += "card_value_type = " + read.card_value_type + " \r\n ";
		outText += "value = " + read.value + " \r\n ";
		outText += "range = " + read.range + " \r\n ";
		outText += "buff_stat_trigger_type = " + read.buff_stat_trigger_type + " \r\n ";
		outText += "buff_state_effect_type = " + read.buff_state_effect_type + " \r\n ";
		outText += "buff_destroy_trigger_type = " + read.buff_destroy_trigger_type + " \r\n ";
		outText += "destroy_probability = " + read.destroy_probability + " \r\n ";
		outText += "fx_prefab = " + read.fx_prefab + " \r\n ";
	}
	/// <summary>
	/// Count prefix, then each buff record via the single-record overload.
	/// </summary>
	public static void Write(Message m, List<design.tbl_card_buff> values)
	{
		Marshaller.Write(m, values.Count);
		for (int i = 0; i < values.Count; i++)
		{
			Write(m, values[i]);
		}
	}
	/// <summary>
	/// Reads the count then that many buff records; returns true regardless of content.
	/// </summary>
	public static bool Read(Message m, out List<design.tbl_card_buff> values)
	{
		values = new List<design.tbl_card_buff>();
		int count = 0;
		Read(m, out count);
		for (int i = 0; i < count; i++)
		{
			design.tbl_card_buff istate;
			Read(m, out istate);
			values.Add(istate);
		}
		return true;
	}
	/// <summary>
	/// Concatenates the buff dumps in list order.
	/// </summary>
	public static void AppendTextOut(out string outText, List<design.tbl_card_buff> values)
	{
		outText = string.Empty;
		for (int i = 0; i < values.Count; i++)
		{
			string text;
			AppendTextOut(out text, values[i]);
			outText += text;
		}
	}
	/// <summary>
	/// Seven fields per deck buff; note hp, value, cost appear here in that order, unlike the card
	/// and card buff layouts, so this ordering must not be copied from those.
	/// </summary>
	public static void Write(Message m, design.tbl_card_deck_buff inState)
	{
		Marshaller.Write(m, inState.id);
		Marshaller.Write(m, inState.name);
		Marshaller.Write(m, inState.hp);
		Marshaller.Write(m, inState.value);
		Marshaller.Write(m, inState.cost);
		Marshaller.Write(m, inState.limit_time);
		Marshaller.Write(m, inState.turn_cost);
	}

	/// <summary>
	/// Follows the deck buff Write order: hp before value before cost.
	/// </summary>
	public static void Read(Message m, out design.tbl_card_deck_buff outState)
	{
		outState = new design.tbl_card_deck_buff();
		
		Marshaller.Read(m, out outState.id);
		Marshaller.Read(m, out outState.name);
		Marshaller.Read(m, out outState.hp);
		Marshaller.Read(m, out outState.value);
		Marshaller.Read(m, out outState.cost);
		Marshaller.Read(m, out outState.limit_time);
		Marshaller.Read(m, out outState.turn_cost);
	}

	/// <summary>
	/// Dump lines follow the same hp, value, cost order as the wire layout.
	/// </summary>
	public static void AppendTextOut(out string outText, design.tbl_card_deck_buff read)
	{
		outText = string.Empty;
		outText += "--- tbl_card_deck_buff --- \r\n ";
		outText += "id = " + read.id + " \r\n ";
		outText += "name = " + read.name + " \r\n ";
		outText += "hp = " + read.hp + " \r\n ";
		outText += "value = " + read.value + " \r\n ";
		outText += "cost = " + read.cost + " \r\n ";
		outText += "limit_time = " + read.limit_time + " \r\n ";
		outText += "turn_cost = " + read.turn_cost + " \r\n ";
	}
	/// <summary>
	/// Count then each deck buff record.
	/// </summary>
	public static void Write(Message m, List<design.tbl_card_deck_buff> values)
	{
		Marshaller.Write(m, values.Count);
		for (int i = 0; i < values.Count; i++)
		{
			Write(m, values[i]);
		}
	}
	/// <summary>
	/// Reads the count and that many deck buff records into a new list.
	/// </summary>
	public static bool Read(Message m, out List<design.tbl_card_deck_buff> values)
	{
		values = new List<design.tbl_card_deck_buff>();
		int count = 0;
		Read(m, out count);
		for (int i = 0; i < count; i++)
		{
			design.tbl_card_deck_buff istate;
			Read(m, out istate);
			values.Add(istate);
		}
		return true;
	}
	/// <summary>
	/// Joins the deck buff dumps without separators.
	/// </summary>
	public static void AppendTextOut(out string outText, List<design.tbl_card_deck_buff> values)
	{
		outText = string.Empty;
		for (int i = 0; i < values.Count; i++)
		{
			string text;
			AppendTextOut(out text, values[i]);
			outText += text;
		}
	}
	/// <summary>
	/// Four fields per conditional deck buff record: an id followed by the three condition fields,
	/// in this order.
	/// </summary>
	public static void Write(Message m, design.tbl_card_deck_buff_by_condition inState)
	{
		Marshaller.Write(m, inState.id);
		Marshaller.Write(m, inState.condition_type);
		Marshaller.Write(m, inState.condition_id);
		Marshaller.Write(m, inState.condition_count);
	}

	/// <summary>
	/// Reads the four condition fields in the order written.
	/// </summary>
	public static void Read(Message m, out design.tbl_card_deck_buff_by_condition outState)
	{
		outState = new design.tbl_card_deck_buff_by_condition();
		
		Marshaller.Read(m, out outState.id);
		Marshaller.Read(m, out outState.condition_type);
		Marshaller.Read(m, out outState.condition_id);
		Marshaller.Read(m, out outState.condition_count);
	}

	public static void AppendTextOut(out string outText, design.tbl_card_deck_buff_by_condition read)
	{
		outText = string.Empty;
		outText += "--- tbl_card_deck_buff_by_condition --- \r\n ";
		outText += "id = " + read.id + " \r\n ";
		outText += "condition_type = " + read.condition_type + " \r\n ";
		outText += "condition_id = " + read.condition_id + " \r\n ";
		outText += "condition_count = " + read.condition_count + " \r\n ";
	}
	/// <summary>
	/// Count prefix followed by each conditional record.
	/// </summary>
	public static void Write(Message m, List<design.tbl_card_deck_buff_by_condition> values)
	{
		Marshaller.Write(m, values.Count);
		for (int i = 0; i < values.Count; i++)
		{
			Write(m, values[i]);
		}
	}
	/// <summary>
	/// A zero count here yields an empty list; otherwise each record is read in sequence.
	/// </summary>
	public static bool Read(Message m, out List<design.tbl_card_deck_buff_by_condition> values)
	{
		values = new List<design.tbl_card_deck_buff_by_condition>();
		int count = 0;
		Read(m, out count);
		for (int i = 0; i < count; i++)
		{
			design.tbl_card_deck_buff_by_condition istate;
			Read(m, out istate);
			values.Add(istate);
		}
		return true;
	}
	public static void AppendTextOut(out string outText, List<design.tbl_card_deck_buff_by_condition> values)
	{
		outText = string.Empty;
		for (int i = 0; i < values.Count; i++)
		{
			string text;
			AppendTextOut(out text, values[i]);
			outText += text;
		}
	}
	/// <summary>
	/// Six fields per grade cap record, written in this order.
	/// </summary>
	public static void Write(Message m, design.tbl_card_grade_max_value inState)
	{
		Marshaller.Write(m, inState.id);
		Marshaller.Write(m, inState.grade_type);
		Marshaller.Write(m, inState.max_cost);
		Marshaller.Write(m, inState.max_hp);
		Marshaller.Write(m, inState.max_value);
		Marshaller.Write(m, inState.max_range);
	}

	/// <summary>
	/// Reads the six grade cap fields in Write's order.
	/// </summary>
	public static void Read(Message m, out design.tbl_card_grade_max_value outState)
	{
		outState = new design.tbl_card_grade_max_value();
		
		Marshaller.Read(m, out outState.id);
		Marshaller.Read(m, out outState.grade_type);
		Marshaller.Read(m, out outState.max_cost);
		Marshaller.Read(m, out outState.max_hp);
		Marshaller.Read(m, out outState.max_value);
		Marshaller.Read(m, out outState.max_range);
	}

	public static void AppendTextOut(out string outText, design.tbl_card_grade_max_value read)
	{
		outText = string.Empty;
		outText += "--- tbl_card_grade_max_value --- \r\n ";
		outText += "id = " + read.id + " \r\n ";
		outText += "grade_type = " + read.grade_type + " \r\n ";
		outText += "max_cost = " + read.max_cost + " \r\n ";
		outText += "max_hp = " + read.max_hp + " \r\n ";
		outText += "max_value = " + read.max_value + " \r\n ";
		outText += "max_range = " + read.max_range + " \r\n ";
	}
	/// <summary>
	/// Count then each grade cap record.
	/// </summary>
	public static void Write(Message m, List<design.tbl_card_grade_max_value> values)
	{
		Marshaller.Write(m, values.Count);
		for (int i = 0; i < values.Count; i++)
		{
			Write(m, values[i]);
		}
	}
	/// <summary>
	/// Reads the count then that many grade cap records.
	/// </summary>
	public static bool Read(Message m, out List<design.tbl_card_grade_max_value> values)
	{
		values = new List<design.tbl_card_grade_max_value>();
		int count = 0;
		Read(m, out count);
		for (int i = 0; i < count; i++)
		{
			design.tbl_card_grade_max_value istate;
			Read(m, out istate);
			values.Add(istate);
		}
		return true;
	}
	public static void AppendTextOut(out string outText, List<design.tbl_card_grade_max_value> values)
	{
		outText = string.Empty;
		for (int i = 0; i < values.Count; i++)
		{
			string text;
			AppendTextOut(out text, values[i]);
			outText += text;
		}
	}
	/// <summary>
	/// Thirteen fields: the id, then for each of cost, hp, value and range a min, max and level_up
	/// triple, in that stat order; keeping the triples grouped the same way in Read is what keeps
	/// them aligned.
	/// </summary>
	public static void Write(Message m, design.tbl_card_level inState)
	{
		Marshaller.Write(m, inState.id);
		Marshaller.Write(m, inState.cost_min);
		Marshaller.Write(m, inState.cost_max);
		Marshaller.Write(m, inState.cost_level_up);
		Marshaller.Write(m, inState.hp_min);
		Marshaller.Write(m, inState.hp_max);
		Marshaller.Write(m, inState.hp_level_up);
		Marshaller.Write(m, inState.value_min);
		Marshaller.Write(m, inState.value_max);
		Marshaller.Write(m, inState.value_level_up);
		Marshaller.Write(m, inState.range_min);
		Marshaller.Write(m, inState.range_max);
		Marshaller.Write(m, inState.range_level_up);
	}

	/// <summary>
	/// Reads id and the four min, max, level_up triples in the order Write emits them.
	/// </summary>
	public static void Read(Message m, out design.tbl_card_level outState)
	{
		outState = new design.tbl_card_level();
		
		Marshaller.Read(m, out outState.id);
		Marshaller.Read(m, out outState.cost_min);
		Marshaller.Read(m, out outState.cost_max);
		Marshaller.Read(m, out outState.cost_level_up);
		Marshaller.Read(m, out outState.hp_min);
		Marshaller.Read(m, out outState.hp_max);
		Marshaller.Read(m, out outState.hp_level_up);
		Marshaller.Read(m, out outState.value_min);
		Marshaller.Read(m, out outState.value_max);
		Marshaller.Read(m, out outState.value_level_up);
		Marshaller.Read(m, out outState.range_min);
		Marshaller.Read(m, out outState.range_max);
		Marshaller.Read(m, out outState.range_level_up);
	}

	/// <summary>
	/// The dump lists the triples in the same stat order as the wire layout.
	/// </summary>
	public static void AppendTextOut(out string outText, design.tbl_card_level read)
	{
		outText = string.Empty;
		outText += "--- tbl_card_level --- \r\n ";
		outText += "id = " + read.id + " \r\n ";
		outText += "cost_min = " + read.cost_min + " \r\n ";
		outText += "cost_max = " + read.cost_max + " \r\n ";
		outText += "cost_level_up = " + read.cost_level_up + " \r\n ";
		outText += "hp_min = " + read.hp_min + " \r\n ";
		outText += "hp_max = " + read.hp_max + " \r\n ";
		outText += "hp_level_up = " + read.hp_level_up + " \r\n ";
		outText += "value_min = " + read.value_min + " \r\n ";
		outText += "value_max = " + read.value_max + " \r\n ";
		outText += "value_level_up = " + read.value_level_up + " \r\n ";
		outText += "range_min = " + read.range_min + " \r\n ";
		outText += "range_max = " + read.range_max + " \r\n ";
		outText += "range_level_up = " + read.range_level_up + " \r\n ";
	}
	/// <summary>
	/// Count then each level record.
	/// </summary>
	public static void Write(Message m, List<design.tbl_card_level> values)
	{
		Marshaller.Write(m, values.Count);
		for (int i = 0; i < values.Count; i++)
		{
			Write(m, values[i]);
		}
	}
	/// <summary>
	/// Reads the count and that many level records.
	/// </summary>
	public static bool Read(Message m, out List<design.tbl_card_level> values)
	{
		values = new List<design.tbl_card_level>();
		int count = 0;
		Read(m, out count);
		for (int i = 0; i < count; i++)
		{
			design.tbl_card_level istate;
			Read(m, out istate);
			values.Add(istate);
		}
		return true;
	}
	public static void AppendTextOut(out string outText, List<design.tbl_card_level> values)
	{
		outText = string.Empty;
		for (int i = 0; i < values.Count; i++)
		{
			string text;
			AppendTextOut(out text, values[i]);
			outText += text;
		}
	}
	/// <summary>
	/// Smallest layout in this set: id then name; a list of two prefixes goes out as 2, id, name,
	/// id, name.
	/// </summary>
	public static void Write(Message m, design.tbl_card_prefix inState)
	{
		Marshaller.Write(m, inState.id);
		Marshaller.Write(m, inState.name);
	}

	/// <summary>
	/// Reads id then name, matching Write.
	/// </summary>
	public static void Read(Message m, out design.tbl_card_prefix outState)
	{
		outState = new design.tbl_card_prefix();
		
		Marshaller.Read(m, out outState.id);
		Marshaller.Read(m, out outState.name);
	}

	/// <summary>
	/// For id 3 and name "A" this yields "--- tbl_card_prefix --- \r\n id = 3 \r\n name = A \r\n ".
	/// </summary>
	public static void AppendTextOut(out string outText, design.tbl_card_prefix read)
	{
		outText = string.Empty;
		outText += "--- tbl_card_prefix --- \r\n ";
		outText += "id = " + read.id + " \r\n ";
		outText += "name = " + read.name + " \r\n ";
	}
	/// <summary>
	/// Count then each prefix record's id and name.
	/// </summary>
	public static void Write(Message m, List<design.tbl_card_prefix> values)
	{
		Marshaller.Write(m, values.Count);
		for (int i = 0; i < values.Count; i++)
		{
			Write(m, values[i]);
		}
	}
	/// <summary>
	/// Reads the count then that many id and name pairs.
	/// </summary>
	public static bool Read(Message m, out List<design.tbl_card_prefix> values)
	{
		values = new List<design.tbl_card_prefix>();
		int count = 0;
		Read(m, out count);
		for (int i = 0; i < count; i++)
		{
			design.tbl_card_prefix istate;
			Read(m, out istate);
			values.Add(istate);
		}
		return true;
	}
	/// <summary>
	/// Concatenates each prefix dump in list order.
	/// </summary>
	public static void AppendTextOut(out string outText, List<design.tbl_card_prefix> values)
	{
		outText = string.Empty;
		for (int i = 0; i < values.Count; i++)
		{
			string text;
			AppendTextOut(out text, values[i]);
			outText += text;
		}
	}
	/// <summary>
	/// Thirteen fields per card skill record are written in this order; any reader of this record
	/// must take them in the same sequence.
	/// </summary>
	public static void Write(Message m, design.tbl_card_skill inState)
	{
		Marshaller.Write(m, inState.id);
		Marshaller.Write(m, inState.name);
		Marshaller.Write(m, inState.description);
		Marshaller.Write(m, inState.card_skill_trigger_type);
		Marshaller.Write(m, inState.card_skill_area_id);
		Marshaller.Write(m, inState.probability);
		Marshaller.Write(m, inState.inc_hp);
		Marshaller.Write(m, inState.inc_card_value_type);
		Marshaller.Write(m, inState.inc_value);
		Marshaller.Write(m, inState.inc_range);
		Marshaller.Write(m, inState.card_skill_buff_id);
		Marshaller.Write(m, inState.fx_prefab);
		Marshaller.Write(m, inState.sound_id);
	}
}
