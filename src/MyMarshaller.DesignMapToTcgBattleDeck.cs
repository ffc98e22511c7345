/*
 * Converts design table records to and from an Api.Message and renders them as readable text. For
 * each record type, Write pushes the fields into the message one at a time through the base
 * Marshaller. Read pulls them back in the same sequence into a newly allocated record, so the two
 * methods must list the fields identically or every later field shifts. The list overloads write
 * the element count first and then hand each element to the record overload. On reading, that
 * count is the only thing that says how many records follow. AppendTextOut builds a labelled dump
 * with one line per field, and its list form joins the per-record dumps.
 */
using System;
using System.Collections.Generic;
using Api;

public partial class MyMarshaller : Marshaller
{
	/// <summary>
	/// Starts from an empty string, then appends a header line and one "name = value" line per
	/// field. For id 7 the id line is "id = 7 \r\n ". Each line ends with CRLF and then a space, so
	/// every line after the header begins with a space.
	/// </summary>
	public static void AppendTextOut(out string dest, design.tbl_map src)
	{
		dest = string.Empty;

		dest += "--- tbl_map --- \r\n ";
		// Concatenating a null reference into a string yields an empty segment, so a null field
		// prints as "name =  " and does not throw here.
		dest += "id = "+src.id+" \r\n ";
		dest += "name = "+src.name+" \r\n ";
		dest += "group_id = "+src.group_id+" \r\n ";
		dest += "card_deck_buff_count = "+src.card_deck_buff_count+" \r\n ";
		dest += "reward_pack_group_id = "+src.reward_pack_group_id+" \r\n ";
		dest += "background_image = "+src.background_image+" \r\n ";
		dest += "sound_id = "+src.sound_id+" \r\n ";
	}

	/// <summary>
	/// Writes list.Count as the prefix, then each record through the single-record tbl_map Write
	/// overload, in list order. For three maps the message receives 3 followed by three records
	/// back to back. An empty list writes only the count 0.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_map> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Mirrors the list Write: reads the count, then that many records, appending each in arrival
	/// order. A count of 3 yields three elements, and the first record read ends up at index 0. A
	/// count of zero or less skips the loop and gives an empty list. Every path shown returns true.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_map> list)
	{
		// The list is allocated before any reading, so the out parameter is assigned even when no
		// records follow.
		list = new List<design.tbl_map>();
		int count = 0;
		// The count must be consumed before any record, because the writer put it first in the
		// message.
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_map val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	/// <summary>
	/// Formats each element with the single-record overload and joins the results with no
	/// separator, relying on each dump's trailing CRLF-space. An empty list gives an empty string.
	/// Each += copies the accumulated text, so the time taken grows faster than the list length.
	/// </summary>
	public static void AppendTextOut(out string dest, List<design.tbl_map> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// The order id, card_type, deck_id is the layout in the message. Read below must consume the
	/// same three fields in the same order.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_map_card_deck_by_main data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.card_type);
		Marshaller.Write(message, data.deck_id);
	}

	/// <summary>
	/// Creating the record first lets each out argument refer to a field of an assigned variable.
	/// The reads then fill id, card_type and deck_id in the order Write emitted them.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_map_card_deck_by_main data)
	{
		data = new design.tbl_map_card_deck_by_main();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.card_type);
		Marshaller.Read(message, out data.deck_id);
	}

	/// <summary>
	/// The dump shows lines for id and card_type.
	/// </summary>
	public static void AppendTextOut(out string dest, design.tbl_map_card_deck_by_main src)
	{
		dest = string.Empty;

		dest += "--- tbl_map_card_deck_by_main --- \r\n ";
		dest += "id = "+src.id+" \r\n ";
		dest += "card_type = "+src.card_type+" \r\n ";
	}

	/// <summary>
	/// Uses the same count-then-records layout as the other list writers. The count is the only
	/// framing, so the reader cannot otherwise tell where this list ends.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_map_card_deck_by_main> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Reads the count, then that many records through the by_main Read overload. Nothing limits
	/// the count beyond the loop condition.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_map_card_deck_by_main> list)
	{
		list = new List<design.tbl_map_card_deck_by_main>();
		int count = 0;
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_map_card_deck_by_main val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	/// <summary>
	/// Joins the per-record dumps in list order.
	/// </summary>
	public static void AppendTextOut(out string dest, List<design.tbl_map_card_deck_by_main> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// Writes id, card_type and count in that order. This count is a record field and is separate
	/// from the length prefix the list overloads write.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_map_card_deck_by_sub data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.card_type);
		Marshaller.Write(message, data.count);
	}

	/// <summary>
	/// Reads back id, card_type and count in Write's order. Reordering one side alone would load
	/// each value into the wrong field.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_map_card_deck_by_sub data)
	{
		data = new design.tbl_map_card_deck_by_sub();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.card_type);
		Marshaller.Read(message, out data.count);
	}

	/// <summary>
	/// Dumps all three fields that Write serializes, in the same order.
	/// </summary>
	public static void AppendTextOut(out string dest, design.tbl_map_card_deck_by_sub src)
	{
		dest = string.Empty;

		dest += "--- tbl_map_card_deck_by_sub --- \r\n ";
		dest += "id = "+src.id+" \r\n ";
		dest += "card_type = "+src.card_type+" \r\n ";
		dest += "count = "+src.count+" \r\n ";
	}

	/// <summary>
	/// A list of two sub-deck entries produces the count 2 and then two three-field records.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_map_card_deck_by_sub> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Reads the count first, then calls the sub-deck record Read once per entry.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_map_card_deck_by_sub> list)
	{
		list = new List<design.tbl_map_card_deck_by_sub>();
		int count = 0;
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_map_card_deck_by_sub val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	public static void AppendTextOut(out string dest, List<design.tbl_map_card_deck_by_sub> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// Writes id, then the S grade probability before the A grade probability. Both are read back
	/// by position, so swapping them on only one side would exchange the two values with no error.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_map_inc_probability data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.inc_s_grade_prob);
		Marshaller.Write(message, data.inc_a_grade_prob);
	}

	/// <summary>
	/// Consumes the three fields in the order Write used: id, then the S grade probability, then
	/// the A grade probability.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_map_inc_probability data)
	{
		data = new design.tbl_map_inc_probability();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.inc_s_grade_prob);
		Marshaller.Read(message, out data.inc_a_grade_prob);
	}

	/// <summary>
	/// Prints the fields in serialization order, each on its own line.
	/// </summary>
	public static void AppendTextOut(out string dest, design.tbl_map_inc_probability src)
	{
		dest = string.Empty;

		dest += "--- tbl_map_inc_probability --- \r\n ";
		dest += "id = "+src.id+" \r\n ";
		dest += "inc_s_grade_prob = "+src.inc_s_grade_prob+" \r\n ";
		dest += "inc_a_grade_prob = "+src.inc_a_grade_prob+" \r\n ";
	}

	/// <summary>
	/// Writes the count prefix, then each probability record.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_map_inc_probability> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Reads the count, then that many probability records, keeping their order.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_map_inc_probability> list)
	{
		list = new List<design.tbl_map_inc_probability>();
		int count = 0;
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_map_inc_probability val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	public static void AppendTextOut(out string dest, List<design.tbl_map_inc_probability> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// The order id, version, table_name, update_time is the layout. Read must follow it exactly,
	/// or table_name would be read in place of version.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_modified_table data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.version);
		Marshaller.Write(message, data.table_name);
		Marshaller.Write(message, data.update_time);
	}

	/// <summary>
	/// Reads the four fields in Write's order into a new record.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_modified_table data)
	{
		data = new design.tbl_modified_table();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.version);
		Marshaller.Read(message, out data.table_name);
		Marshaller.Read(message, out data.update_time);
	}

	/// <summary>
	/// Prints all four fields. update_time is shown through the string conversion that
	/// concatenation applies to it.
	/// </summary>
	public static void AppendTextOut(out string dest, design.tbl_modified_table src)
	{
		dest = string.Empty;

		dest += "--- tbl_modified_table --- \r\n ";
		dest += "id = "+src.id+" \r\n ";
		dest += "version = "+src.version+" \r\n ";
		dest += "table_name = "+src.table_name+" \r\n ";
		dest += "update_time = "+src.update_time+" \r\n ";
	}

	/// <summary>
	/// Writes the count prefix, then each modified-table record.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_modified_table> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Reads the count, then that many modified-table records.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_modified_table> list)
	{
		list = new List<design.tbl_modified_table>();
		int count = 0;
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_modified_table val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	public static void AppendTextOut(out string dest, List<design.tbl_modified_table> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// Writes four fields, ending with reward_pack_group_id, which Read must also consume last.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_ranking_reward data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.min_value);
		Marshaller.Write(message, data.max_value);
		Marshaller.Write(message, data.reward_pack_group_id);
	}

	/// <summary>
	/// Reads id, min_value, max_value and reward_pack_group_id in Write's order.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_ranking_reward data)
	{
		data = new design.tbl_ranking_reward();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.min_value);
		Marshaller.Read(message, out data.max_value);
		Marshaller.Read(message, out data.reward_pack_group_id);
	}

	/// <summary>
	/// The dump shows lines for id, min_value and max_value.
	/// </summary>
	public static void AppendTextOut(out string dest, design.tbl_ranking_reward src)
	{
		dest = string.Empty;

		dest += "--- tbl_ranking_reward --- \r\n ";
		dest += "id = "+src.id+" \r\n ";
		dest += "min_value = "+src.min_value+" \r\n ";
		dest += "max_value = "+src.max_value+" \r\n ";
	}

	/// <summary>
	/// Writes the count, then each ranking reward record.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_ranking_reward> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Reads the count, then that many ranking reward records in arrival order.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_ranking_reward> list)
	{
		list = new List<design.tbl_ranking_reward>();
		int count = 0;
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_ranking_reward val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	public static void AppendTextOut(out string dest, List<design.tbl_ranking_reward> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// Writes ten fields in a fixed order. count, count_min and count_max are three separate record
	/// fields, and none of them is a length prefix.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_reward_pack data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.group_id);
		Marshaller.Write(message, data.order_no);
		Marshaller.Write(message, data.object_type);
		Marshaller.Write(message, data.value_id);
		Marshaller.Write(message, data.card_grade);
		Marshaller.Write(message, data.count);
		Marshaller.Write(message, data.count_min);
		Marshaller.Write(message, data.count_max);
		Marshaller.Write(message, data.probability);
	}

	/// <summary>
	/// Reads the ten fields in exactly Write's order. A new field must go in at the same position
	/// in Write and Read, and in AppendTextOut if it should appear in dumps.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_reward_pack data)
	{
		data = new design.tbl_reward_pack();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.group_id);
		Marshaller.Read(message, out data.order_no);
		Marshaller.Read(message, out data.object_type);
		Marshaller.Read(message, out data.value_id);
		Marshaller.Read(message, out data.card_grade);
		Marshaller.Read(message, out data.count);
		Marshaller.Read(message, out data.count_min);
		Marshaller.Read(message, out data.count_max);
		Marshaller.Read(message, out data.probability);
	}

	/// <summary>
	/// Prints all ten fields in serialization order.
	/// </summary>
	public static void AppendTextOut(out string dest, design.tbl_reward_pack src)
	{
		dest = string.Empty;

		dest += "--- tbl_reward_pack --- \r\n ";
		dest += "id = "+src.id+" \r\n ";
		dest += "group_id = "+src.group_id+" \r\n ";
		dest += "order_no = "+src.order_no+" \r\n ";
		dest += "object_type = "+src.object_type+" \r\n ";
		dest += "value_id = "+src.value_id+" \r\n ";
		dest += "card_grade = "+src.card_grade+" \r\n ";
		dest += "count = "+src.count+" \r\n ";
		dest += "count_min = "+src.count_min+" \r\n ";
		dest += "count_max = "+src.count_max+" \r\n ";
		dest += "probability = "+src.probability+" \r\n ";
	}

	/// <summary>
	/// Writes the count, then each reward pack record.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_reward_pack> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Reads the count, then that many reward pack records.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_reward_pack> list)
	{
		list = new List<design.tbl_reward_pack>();
		int count = 0;
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_reward_pack val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	public static void AppendTextOut(out string dest, List<design.tbl_reward_pack> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// Writes five fields. name is second and icon is last, so the reader reaches each only after
	/// the fields written before it.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_reward_pack_group data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.name);
		Marshaller.Write(message, data.give_type);
		Marshaller.Write(message, data.is_icon);
		Marshaller.Write(message, data.icon);
	}

	/// <summary>
	/// Reads the five fields in Write's order into a new record.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_reward_pack_group data)
	{
		data = new design.tbl_reward_pack_group();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.name);
		Marshaller.Read(message, out data.give_type);
		Marshaller.Read(message, out data.is_icon);
		Marshaller.Read(message, out data.icon);
	}

	/// <summary>
	/// Dumps all five fields, including the is_icon flag and the icon value.
	/// </summary>
	public static void AppendTextOut(out string dest, design.tbl_reward_pack_group src)
	{
		dest = string.Empty;

		dest += "--- tbl_reward_pack_group --- \r\n ";
		dest += "id = "+src.id+" \r\n ";
		dest += "name = "+src.name+" \r\n ";
		dest += "give_type = "+src.give_type+" \r\n ";
		dest += "is_icon = "+src.is_icon+" \r\n ";
		dest += "icon = "+src.icon+" \r\n ";
	}

	/// <summary>
	/// Writes the count, then each reward pack group.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_reward_pack_group> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Reads the count, then that many reward pack groups.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_reward_pack_group> list)
	{
		list = new List<design.tbl_reward_pack_group>();
		int count = 0;
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_reward_pack_group val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	public static void AppendTextOut(out string dest, List<design.tbl_reward_pack_group> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// Writes id, file, is_loop, is_bgm, volume. The two flags are adjacent, so swapping them on
	/// one side only would exchange their values unnoticed.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_sound data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.file);
		Marshaller.Write(message, data.is_loop);
		Marshaller.Write(message, data.is_bgm);
		Marshaller.Write(message, data.volume);
	}

	/// <summary>
	/// Reads the five sound fields in Write's order.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_sound data)
	{
		data = new design.tbl_sound();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.file);
		Marshaller.Read(message, out data.is_loop);
		Marshaller.Read(message, out data.is_bgm);
		Marshaller.Read(message, out data.volume);
	}

	/// <summary>
	/// Prints each sound field on its own line in serialization order.
	/// </summary>
	public static void AppendTextOut(out string dest, design.tbl_sound src)
	{
		dest = string.Empty;

		dest += "--- tbl_sound --- \r\n ";
		dest += "id = "+src.id+" \r\n ";
		dest += "file = "+src.file+" \r\n ";
		dest += "is_loop = "+src.is_loop+" \r\n ";
		dest += "is_bgm = "+src.is_bgm+" \r\n ";
		dest += "volume = "+src.volume+" \r\n ";
	}

	/// <summary>
	/// Writes the count, then each sound record.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_sound> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Reads the count, then that many sound records.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_sound> list)
	{
		list = new List<design.tbl_sound>();
		int count = 0;
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_sound val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	public static void AppendTextOut(out string dest, List<design.tbl_sound> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// Writes thirteen fields in a fixed order. Read must list the same thirteen in the same
	/// sequence, or every field after the first mismatch is misassigned.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_stage data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.name);
		Marshaller.Write(message, data.group_id);
		Marshaller.Write(message, data.stage_date);
		Marshaller.Write(message, data.description);
		Marshaller.Write(message, data.ap);
		Marshaller.Write(message, data.start_dialog_id);
		Marshaller.Write(message, data.end_dialog_id);
		Marshaller.Write(message, data.stage_type);
		Marshaller.Write(message, data.leader_card_id);
		Marshaller.Write(message, data.start_card_level);
		Marshaller.Write(message, data.background_image);
		Marshaller.Write(message, data.sound_id);
	}

	/// <summary>
	/// Reads the thirteen stage fields in exactly the order Write emits them.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_stage data)
	{
		data = new design.tbl_stage();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.name);
		Marshaller.Read(message, out data.group_id);
		Marshaller.Read(message, out data.stage_date);
		Marshaller.Read(message, out data.description);
		Marshaller.Read(message, out data.ap);
		Marshaller.Read(message, out data.start_dialog_id);
		Marshaller.Read(message, out data.end_dialog_id);
		Marshaller.Read(message, out data.stage_type);
		Marshaller.Read(message, out data.leader_card_id);
		Marshaller.Read(message, out data.start_card_level);
		Marshaller.Read(message, out data.background_image);
		Marshaller.Read(message, out data.sound_id);
	}

	/// <summary>
	/// Dumps all thirteen stage fields in serialization order.
	/// </summary>
	public static void AppendTextOut(out string dest, design.tbl_stage src)
	{
		dest = string.Empty;

		dest += "--- tbl_stage --- \r\n ";
		dest += "id = "+src.id+" \r\n ";
		dest += "name = "+src.name+" \r\n ";
		dest += "group_id = "+src.group_id+" \r\n ";
		dest += "stage_date = "+src.stage_date+" \r\n ";
		dest += "description = "+src.description+" \r\n ";
		dest += "ap = "+src.ap+" \r\n ";
		dest += "start_dialog_id = "+src.start_dialog_id+" \r\n ";
		dest += "end_dialog_id = "+src.end_dialog_id+" \r\n ";
		dest += "stage_type = "+src.stage_type+" \r\n ";
		dest += "leader_card_id = "+src.leader_card_id+" \r\n ";
		dest += "start_card_level = "+src.start_card_level+" \r\n ";
		dest += "background_image = "+src.background_image+" \r\n ";
		dest += "sound_id = "+src.sound_id+" \r\n ";
	}

	/// <summary>
	/// Writes the count, then each stage record.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_stage> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Reads the count, then that many stage records.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_stage> list)
	{
		list = new List<design.tbl_stage>();
		int count = 0;
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_stage val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	public static void AppendTextOut(out string dest, List<design.tbl_stage> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// Writes two fields, id then name.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_story data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.name);
	}

	/// <summary>
	/// Reads id then name.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_story data)
	{
		data = new design.tbl_story();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.name);
	}

	public static void AppendTextOut(out string dest, design.tbl_story src)
	{
		dest = string.Empty;

		dest += "--- tbl_story --- \r\n ";
		dest += "id = "+src.id+" \r\n ";
		dest += "name = "+src.name+" \r\n ";
	}

	/// <summary>
	/// Writes the count, then each story record.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_story> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Reads the count, then that many story records.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_story> list)
	{
		list = new List<design.tbl_story>();
		int count = 0;
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_story val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	public static void AppendTextOut(out string dest, List<design.tbl_story> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// Writes six fields: id, the win and lose ring command ids, the NPC character id, then the
	/// player deck id before the AI deck id.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_tcg_battle data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.win_ring_command_id);
		Marshaller.Write(message, data.lose_ring_command_id);
		Marshaller.Write(message, data.npc_character_id);
		Marshaller.Write(message, data.player_card_deck_id);
		Marshaller.Write(message, data.ai_card_deck_id);
	}

	/// <summary>
	/// Reads the six battle fields in Write's order. Swapping the two deck ids here would hand each
	/// side the other's deck.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_tcg_battle data)
	{
		data = new design.tbl_tcg_battle();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.win_ring_command_id);
		Marshaller.Read(message, out data.lose_ring_command_id);
		Marshaller.Read(message, out data.npc_character_id);
		Marshaller.Read(message, out data.player_card_deck_id);
		Marshaller.Read(message, out data.ai_card_deck_id);
	}

	/// <summary>
	/// Prints all six battle fields in serialization order.
	/// </summary>
	public static void AppendTextOut(out string dest, design.tbl_tcg_battle src)
	{
		dest = string.Empty;

		dest += "--- tbl_tcg_battle --- \r\n ";
		dest += "id = "+src.id+" \r\n ";
		dest += "win_ring_command_id = "+src.win_ring_command_id+" \r\n ";
		dest += "lose_ring_command_id = "+src.lose_ring_command_id+" \r\n ";
		dest += "npc_character_id = "+src.npc_character_id+" \r\n ";
		dest += "player_card_deck_id = "+src.player_card_deck_id+" \r\n ";
		dest += "ai_card_deck_id = "+src.ai_card_deck_id+" \r\n ";
	}

	/// <summary>
	/// Writes the count, then each battle record.
	/// </summary>
	static public void Write(Api.Message message, List<design.tbl_tcg_battle> list)
	{
		Marshaller.Write(message, list.Count);

		for(int i = 0; i < list.Count; ++i)
		{
			Write(message, list[i]);
		}
	}

	/// <summary>
	/// Reads the count, then that many battle records.
	/// </summary>
	static public bool Read(Api.Message message, out List<design.tbl_tcg_battle> list)
	{
		list = new List<design.tbl_tcg_battle>();
		int count = 0;
		Marshaller.Read(message, out count);

		for(int i = 0; i < count; ++i)
		{
			design.tbl_tcg_battle val;
			Read(message, out val);
			list.Add( val );
		}
		return true;
	}

	/// <summary>
	/// Joins the battle dumps in list order.
	/// </summary>
	public static void AppendTextOut(out string dest, List<design.tbl_tcg_battle> list)
	{
		dest = string.Empty;
		for(int i = 0; i < list.Count; ++i)
		{
			string temp;
			AppendTextOut(out temp, list[i]);
			dest += temp;
		}
	}

	/// <summary>
	/// Writes six fields in a fixed order, with card_id immediately before sub_card_id.
	/// </summary>
	static public void Write(Api.Message message, design.tbl_tcg_battle_deck data)
	{
		Marshaller.Write(message, data.id);
		Marshaller.Write(message, data.name);
		Marshaller.Write(message, data.sound_id);
		Marshaller.Write(message, data.card_obtain_probability_type);
		Marshaller.Write(message, data.card_id);
		Marshaller.Write(message, data.sub_card_id);
	}

	/// <summary>
	/// Reads the six battle deck fields in the order Write emitted them.
	/// </summary>
	static public void Read(Api.Message message, out design.tbl_tcg_battle_deck data)
	{
		data = new design.tbl_tcg_battle_deck();
		Marshaller.Read(message, out data.id);
		Marshaller.Read(message, out data.name);
		Marshaller.Read(message, out data.sound_id);
		Marshaller.Read(message, out data.card_obtain_probability_type);
		Marshaller.Read(message, out data.card_id);
		Marshaller.Read(message, out data.sub_card_id);
	}
}
