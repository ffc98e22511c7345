/*
 * Converts a set of table row types, lists of those rows, an error code enum and System.Version to
 * and from an Api.Message, and renders rows as readable text. Each row Write sends its members one
 * after another through the scalar MyMarshaller.Write overloads, and the matching Read pulls them
 * back in exactly the same order, because no names or tags go on the wire to tell the members
 * apart. The list overloads wrap this with a leading int count. AppendTextOut builds a labelled
 * text block per row and joins those blocks for a list. Writer and reader must agree on member
 * order and member count for every row type.
 */
using design;
using game;
using System.Collections.Generic;
using System;

public partial class MyMarshaller : Api.Marshaller {

	/// <summary>
	/// The text form is a header line followed by one "name = value" line per member. Each line
	/// ends in " \r\n ", so every line after the first starts with a space. A null string member
	/// prints as nothing, because C# string concatenation treats null as empty.
	/// </summary>
	public static void AppendTextOut (out string v, tbl_tcg_battle_deck _tbl) {
		v = string.Empty;
		v += ("--- tbl_tcg_battle_deck --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
		v += ("name = " + _tbl.name + " \r\n ");
		v += ("sound_id = " + _tbl.sound_id + " \r\n ");
		v += ("card_obtain_probability_type = " + _tbl.card_obtain_probability_type + " \r\n ");
	}
	
	/// <summary>
	/// The wire layout is the int count followed by each row as written by the single-row Write. A
	/// list of 2 rows yields the count 2 and then both rows' members back to back. A null list
	/// throws at the first read of Count.
	/// </summary>
	public static void Write (Api.Message _message, List<tbl_tcg_battle_deck> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		// The bound is cached in j, so the list must not change while it is being written.
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
            Write(_message, _tbl[i]);
		}
	}
	
	/// <summary>
	/// Reads the count first and then that many rows in order, so it only works on data laid out by
	/// the matching list Write. With a count of 0, or a negative count, the loop never runs and an
	/// empty list comes back.
	/// </summary>
	public static bool Read (Api.Message _message, out List<tbl_tcg_battle_deck> _tbl) {
		_tbl = new List<tbl_tcg_battle_deck>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_tcg_battle_deck item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		// The result is true in every case, because the single-row reads return no flag to check.
		return true;
	}
	
	/// <summary>
	/// Joins the row texts with no separator of its own, since each row block already ends with its
	/// own line break. An empty list gives an empty string with no table header at all.
	/// </summary>
	public static void AppendTextOut (out string it, List<tbl_tcg_battle_deck> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// Two members, id then text, and the Read below must take them in this same order.
	/// </summary>
	public static void Write (Api.Message _message, tbl_text _tbl) {
		MyMarshaller.Write (_message, _tbl.id);
		MyMarshaller.Write (_message, _tbl.text);
	}
	
	/// <summary>
	/// Members are filled straight through out arguments. C# allows this only for fields and
	/// locals, so turning any of these members into properties would stop this code from compiling.
	/// </summary>
	public static void Read (Api.Message _message, out tbl_text _tbl) {
		_tbl = new tbl_text();
		MyMarshaller.Read (_message, out _tbl.id);
		MyMarshaller.Read (_message, out _tbl.text);
	}
	
	/// <summary>
	/// Only id is printed. The text member goes on the wire but does not appear in this dump.
	/// </summary>
	public static void AppendTextOut (out string v, tbl_text _tbl) {
		v = string.Empty;
		v += ("--- tbl_text --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
	}
	
	public static void Write (Api.Message _message, List<tbl_text> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			Write(_message, _tbl[i]);
		}
	}
	
	/// <summary>
	/// Each row comes from the single-row Read above, so every element is a newly built instance.
	/// </summary>
	public static bool Read (Api.Message _message, out List<tbl_text> _tbl) {
		_tbl = new List<tbl_text>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_text item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		return true;
	}
	
	public static void AppendTextOut (out string it, List<tbl_text> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// Four members in the order id, group_id, value_id, text. If two members of the same type were
	/// swapped on only one side, their values would be exchanged silently.
	/// </summary>
	public static void Write (Api.Message _message, tbl_text_type _tbl) {
		MyMarshaller.Write (_message, _tbl.id);
		MyMarshaller.Write (_message, _tbl.group_id);
		MyMarshaller.Write (_message, _tbl.value_id);
		MyMarshaller.Write (_message, _tbl.text);
	}
	
	/// <summary>
	/// Mirrors the Write above member for member. Any new member has to be added at the same
	/// position in both methods.
	/// </summary>
	public static void Read (Api.Message _message, out tbl_text_type _tbl) {
		_tbl = new tbl_text_type();
		MyMarshaller.Read (_message, out _tbl.id);
		MyMarshaller.Read (_message, out _tbl.group_id);
		MyMarshaller.Read (_message, out _tbl.value_id);
		MyMarshaller.Read (_message, out _tbl.text);
	}
	
	/// <summary>
	/// The text member is left out, so the dump shows id, group_id and value_id only.
	/// </summary>
	public static void AppendTextOut (out string v, tbl_text_type _tbl) {
		v = string.Empty;
		v += ("--- tbl_text_type --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
		v += ("group_id = " + _tbl.group_id + " \r\n ");
		v += ("value_id = " + _tbl.value_id + " \r\n ");
	}
	
	public static void Write (Api.Message _message, List<tbl_text_type> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			Write(_message, _tbl[i]);
		}
	}
	
	public static bool Read (Api.Message _message, out List<tbl_text_type> _tbl) {
		_tbl = new List<tbl_text_type>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_text_type item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		return true;
	}
	
	public static void AppendTextOut (out string it, List<tbl_text_type> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// The two time members come after reward_pack_group_id. How they are encoded depends on
	/// whichever scalar Write overload matches their type.
	/// </summary>
	public static void Write (Api.Message _message, tbl_coupon _tbl) {
		MyMarshaller.Write (_message, _tbl.id);
		MyMarshaller.Write (_message, _tbl.description);
		MyMarshaller.Write (_message, _tbl.reward_pack_group_id);
		MyMarshaller.Write (_message, _tbl.start_time);
		MyMarshaller.Write (_message, _tbl.end_time);
	}
	
	/// <summary>
	/// The members are read in the order id, description, reward_pack_group_id, start_time,
	/// end_time, matching the Write above.
	/// </summary>
	public static void Read (Api.Message _message, out tbl_coupon _tbl) {
		_tbl = new tbl_coupon();
		MyMarshaller.Read (_message, out _tbl.id);
		MyMarshaller.Read (_message, out _tbl.description);
		MyMarshaller.Read (_message, out _tbl.reward_pack_group_id);
		MyMarshaller.Read (_message, out _tbl.start_time);
		MyMarshaller.Read (_message, out _tbl.end_time);
	}
	
	/// <summary>
	/// All five members appear in wire order, and each time value is printed through its default
	/// string conversion.
	/// </summary>
	public static void AppendTextOut (out string v, tbl_coupon _tbl) {
		v = string.Empty;
		v += ("--- tbl_coupon --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
		v += ("description = " + _tbl.description + " \r\n ");
		v += ("reward_pack_group_id = " + _tbl.reward_pack_group_id + " \r\n ");
		v += ("start_time = " + _tbl.start_time + " \r\n ");
		v += ("end_time = " + _tbl.end_time + " \r\n ");
	}
	
	public static void Write (Api.Message _message, List<tbl_coupon> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
            Write(_message, _tbl[i]);
		}
	}
	
	/// <summary>
	/// A coupon list read back from a list Write keeps the sender's row order, because rows are
	/// appended as they arrive.
	/// </summary>
	public static bool Read (Api.Message _message, out List<tbl_coupon> _tbl) {
		_tbl = new List<tbl_coupon>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_coupon item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		return true;
	}
	
	public static void AppendTextOut (out string it, List<tbl_coupon> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// Four members: id, group_id, use_account_serial_no, use_date_time.
	/// </summary>
	public static void Write (Api.Message _message, tbl_coupon_pool _tbl) {
		MyMarshaller.Write (_message, _tbl.id);
		MyMarshaller.Write (_message, _tbl.group_id);
		MyMarshaller.Write (_message, _tbl.use_account_serial_no);
		MyMarshaller.Write (_message, _tbl.use_date_time);
	}
	
	/// <summary>
	/// Mirrors the Write above. A short message would fail inside the scalar reads and not here.
	/// </summary>
	public static void Read (Api.Message _message, out tbl_coupon_pool _tbl) {
		_tbl = new tbl_coupon_pool();
		MyMarshaller.Read (_message, out _tbl.id);
		MyMarshaller.Read (_message, out _tbl.group_id);
		MyMarshaller.Read (_message, out _tbl.use_account_serial_no);
		MyMarshaller.Read (_message, out _tbl.use_date_time);
	}
	
	public static void AppendTextOut (out string v, tbl_coupon_pool _tbl) {
		v = string.Empty;
		v += ("--- tbl_coupon_pool --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
		v += ("group_id = " + _tbl.group_id + " \r\n ");
		v += ("use_account_serial_no = " + _tbl.use_account_serial_no + " \r\n ");
		v += ("use_date_time = " + _tbl.use_date_time + " \r\n ");
	}
	
	public static void Write (Api.Message _message, List<tbl_coupon_pool> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
            Write(_message, _tbl[i]);
		}
	}
	
	public static bool Read (Api.Message _message, out List<tbl_coupon_pool> _tbl) {
		_tbl = new List<tbl_coupon_pool>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_coupon_pool item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		return true;
	}
	
	public static void AppendTextOut (out string it, List<tbl_coupon_pool> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// This layout is tbl_coupon without description. The two row types therefore cannot read each
	/// other's data, even though most of their members line up.
	/// </summary>
	public static void Write (Api.Message _message, tbl_give_total_gift_box _tbl) {
		MyMarshaller.Write (_message, _tbl.id);
		MyMarshaller.Write (_message, _tbl.reward_pack_group_id);
		MyMarshaller.Write (_message, _tbl.start_time);
		MyMarshaller.Write (_message, _tbl.end_time);
	}
	
	public static void Read (Api.Message _message, out tbl_give_total_gift_box _tbl) {
		_tbl = new tbl_give_total_gift_box();
		MyMarshaller.Read (_message, out _tbl.id);
		MyMarshaller.Read (_message, out _tbl.reward_pack_group_id);
		MyMarshaller.Read (_message, out _tbl.start_time);
		MyMarshaller.Read (_message, out _tbl.end_time);
	}
	
	/// <summary>
	/// All four members are printed, in the same order as on the wire.
	/// </summary>
	public static void AppendTextOut (out string v, tbl_give_total_gift_box _tbl) {
		v = string.Empty;
		v += ("--- tbl_give_total_gift_box --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
		v += ("reward_pack_group_id = " + _tbl.reward_pack_group_id + " \r\n ");
		v += ("start_time = " + _tbl.start_time + " \r\n ");
		v += ("end_time = " + _tbl.end_time + " \r\n ");
	}
	
	public static void Write (Api.Message _message, List<tbl_give_total_gift_box> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
            Write(_message, _tbl[i]);
		}
	}
	
	public static bool Read (Api.Message _message, out List<tbl_give_total_gift_box> _tbl) {
		_tbl = new List<tbl_give_total_gift_box>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_give_total_gift_box item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		return true;
	}
	
	public static void AppendTextOut (out string it, List<tbl_give_total_gift_box> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// Eight members. tbl_ranking below writes the same member names in the same order.
	/// </summary>
	public static void Write (Api.Message _message, tbl_match _tbl) {
		MyMarshaller.Write (_message, _tbl.id);
		MyMarshaller.Write (_message, _tbl.shard_id);
		MyMarshaller.Write (_message, _tbl.account_serial_no);
		MyMarshaller.Write (_message, _tbl.account_name);
		MyMarshaller.Write (_message, _tbl.facebook_id);
		MyMarshaller.Write (_message, _tbl.win_count);
		MyMarshaller.Write (_message, _tbl.lose_count);
		MyMarshaller.Write (_message, _tbl.point);
	}
	
	/// <summary>
	/// The fields are filled in the order they were sent: id, shard_id, account_serial_no,
	/// account_name, facebook_id, win_count, lose_count, point.
	/// </summary>
	public static void Read (Api.Message _message, out tbl_match _tbl) {
		_tbl = new tbl_match();
		MyMarshaller.Read (_message, out _tbl.id);
		MyMarshaller.Read (_message, out _tbl.shard_id);
		MyMarshaller.Read (_message, out _tbl.account_serial_no);
		MyMarshaller.Read (_message, out _tbl.account_name);
		MyMarshaller.Read (_message, out _tbl.facebook_id);
		MyMarshaller.Read (_message, out _tbl.win_count);
		MyMarshaller.Read (_message, out _tbl.lose_count);
		MyMarshaller.Read (_message, out _tbl.point);
	}
	
	/// <summary>
	/// Unlike some of the other dumps, every member of this row is printed.
	/// </summary>
	public static void AppendTextOut (out string v, tbl_match _tbl) {
		v = string.Empty;
		v += ("--- tbl_match --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
		v += ("shard_id = " + _tbl.shard_id + " \r\n ");
		v += ("account_serial_no = " + _tbl.account_serial_no + " \r\n ");
		v += ("account_name = " + _tbl.account_name + " \r\n ");
		v += ("facebook_id = " + _tbl.facebook_id + " \r\n ");
		v += ("win_count = " + _tbl.win_count + " \r\n ");
		v += ("lose_count = " + _tbl.lose_count + " \r\n ");
		v += ("point = " + _tbl.point + " \r\n ");
	}
	
	public static void Write (Api.Message _message, List<tbl_match> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
            Write(_message, _tbl[i]);
		}
	}
	
	public static bool Read (Api.Message _message, out List<tbl_match> _tbl) {
		_tbl = new List<tbl_match>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_match item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		return true;
	}
	
	public static void AppendTextOut (out string it, List<tbl_match> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// Eight members, with the three time members written last.
	/// </summary>
	public static void Write (Api.Message _message, tbl_notice _tbl) {
		MyMarshaller.Write (_message, _tbl.id);
		MyMarshaller.Write (_message, _tbl.type);
		MyMarshaller.Write (_message, _tbl.message);
		MyMarshaller.Write (_message, _tbl.repeat_count);
		MyMarshaller.Write (_message, _tbl.repeat_term);
		MyMarshaller.Write (_message, _tbl.start_time);
		MyMarshaller.Write (_message, _tbl.end_time);
		MyMarshaller.Write (_message, _tbl.create_time);
	}
	
	/// <summary>
	/// Member order must match the Write above exactly, including the position of create_time after
	/// end_time.
	/// </summary>
	public static void Read (Api.Message _message, out tbl_notice _tbl) {
		_tbl = new tbl_notice();
		MyMarshaller.Read (_message, out _tbl.id);
		MyMarshaller.Read (_message, out _tbl.type);
		MyMarshaller.Read (_message, out _tbl.message);
		MyMarshaller.Read (_message, out _tbl.repeat_count);
		MyMarshaller.Read (_message, out _tbl.repeat_term);
		MyMarshaller.Read (_message, out _tbl.start_time);
		MyMarshaller.Read (_message, out _tbl.end_time);
		MyMarshaller.Read (_message, out _tbl.create_time);
	}
	
	/// <summary>
	/// Only id and the three time members are printed. The type, message, repeat_count and
	/// repeat_term members go on the wire but do not appear in this text.
	/// </summary>
	public static void AppendTextOut (out string v, tbl_notice _tbl) {
		v = string.Empty;
		v += ("--- tbl_notice --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
		v += ("start_time = " + _tbl.start_time + " \r\n ");
		v += ("end_time = " + _tbl.end_time + " \r\n ");
		v += ("create_time = " + _tbl.create_time + " \r\n ");
	}
	
	public static void Write (Api.Message _message, List<tbl_notice> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
            Write(_message, _tbl[i]);
		}
	}
	
	public static bool Read (Api.Message _message, out List<tbl_notice> _tbl) {
		_tbl = new List<tbl_notice>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_notice item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		return true;
	}
	
	public static void AppendTextOut (out string it, List<tbl_notice> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// This has the same eight-member order as tbl_match, so a change to one layout does not carry
	/// over to the other.
	/// </summary>
	public static void Write (Api.Message _message, tbl_ranking _tbl) {
		MyMarshaller.Write (_message, _tbl.id);
		MyMarshaller.Write (_message, _tbl.shard_id);
		MyMarshaller.Write (_message, _tbl.account_serial_no);
		MyMarshaller.Write (_message, _tbl.account_name);
		MyMarshaller.Write (_message, _tbl.facebook_id);
		MyMarshaller.Write (_message, _tbl.win_count);
		MyMarshaller.Write (_message, _tbl.lose_count);
		MyMarshaller.Write (_message, _tbl.point);
	}
	
	/// <summary>
	/// Mirrors the Write above member for member.
	/// </summary>
	public static void Read (Api.Message _message, out tbl_ranking _tbl) {
		_tbl = new tbl_ranking();
		MyMarshaller.Read (_message, out _tbl.id);
		MyMarshaller.Read (_message, out _tbl.shard_id);
		MyMarshaller.Read (_message, out _tbl.account_serial_no);
		MyMarshaller.Read (_message, out _tbl.account_name);
		MyMarshaller.Read (_message, out _tbl.facebook_id);
		MyMarshaller.Read (_message, out _tbl.win_count);
		MyMarshaller.Read (_message, out _tbl.lose_count);
		MyMarshaller.Read (_message, out _tbl.point);
	}
	
	public static void AppendTextOut (out string v, tbl_ranking _tbl) {
		v = string.Empty;
		v += ("--- tbl_ranking --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
		v += ("shard_id = " + _tbl.shard_id + " \r\n ");
		v += ("account_serial_no = " + _tbl.account_serial_no + " \r\n ");
		v += ("account_name = " + _tbl.account_name + " \r\n ");
		v += ("facebook_id = " + _tbl.facebook_id + " \r\n ");
		v += ("win_count = " + _tbl.win_count + " \r\n ");
		v += ("lose_count = " + _tbl.lose_count + " \r\n ");
		v += ("point = " + _tbl.point + " \r\n ");
	}
	
	public static void Write (Api.Message _message, List<tbl_ranking> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
            Write(_message, _tbl[i]);
		}
	}
	
	public static bool Read (Api.Message _message, out List<tbl_ranking> _tbl) {
		_tbl = new List<tbl_ranking>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_ranking item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		return true;
	}
	
	public static void AppendTextOut (out string it, List<tbl_ranking> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// Three members: id, account_serial_no, account_name.
	/// </summary>
	public static void Write (Api.Message _message, tbl_ranking_record _tbl) {
		MyMarshaller.Write (_message, _tbl.id);
		MyMarshaller.Write (_message, _tbl.account_serial_no);
		MyMarshaller.Write (_message, _tbl.account_name);
	}
	
	public static void Read (Api.Message _message, out tbl_ranking_record _tbl) {
		_tbl = new tbl_ranking_record();
		MyMarshaller.Read (_message, out _tbl.id);
		MyMarshaller.Read (_message, out _tbl.account_serial_no);
		MyMarshaller.Read (_message, out _tbl.account_name);
	}
	
	/// <summary>
	/// All three members are printed.
	/// </summary>
	public static void AppendTextOut (out string v, tbl_ranking_record _tbl) {
		v = string.Empty;
		v += ("--- tbl_ranking_record --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
		v += ("account_serial_no = " + _tbl.account_serial_no + " \r\n ");
		v += ("account_name = " + _tbl.account_name + " \r\n ");
	}
	
	public static void Write (Api.Message _message, List<tbl_ranking_record> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
            Write(_message, _tbl[i]);
		}
	}
	
	public static bool Read (Api.Message _message, out List<tbl_ranking_record> _tbl) {
		_tbl = new List<tbl_ranking_record>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_ranking_record item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		return true;
	}
	
	public static void AppendTextOut (out string it, List<tbl_ranking_record> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// Fifteen members in a fixed order. A new member has to be added at the same position here and
	/// in Read, or every member after it will shift.
	/// </summary>
	public static void Write (Api.Message _message, tbl_shop _tbl) {
		MyMarshaller.Write (_message, _tbl.id);
		MyMarshaller.Write (_message, _tbl.value_type);
		MyMarshaller.Write (_message, _tbl.shop_type);
		MyMarshaller.Write (_message, _tbl.order_no);
		MyMarshaller.Write (_message, _tbl.repeat_count);
		MyMarshaller.Write (_message, _tbl.shop_consume_type);
		MyMarshaller.Write (_message, _tbl.consume_count);
		MyMarshaller.Write (_message, _tbl.bonus_count);
		MyMarshaller.Write (_message, _tbl.reward_pack_group_id);
		MyMarshaller.Write (_message, _tbl.start_time);
		MyMarshaller.Write (_message, _tbl.end_time);
		MyMarshaller.Write (_message, _tbl.icon);
		MyMarshaller.Write (_message, _tbl.is_only_one);
		MyMarshaller.Write (_message, _tbl.is_period);
		MyMarshaller.Write (_message, _tbl.period_count);
	}
	
	/// <summary>
	/// A position mismatch with the Write above makes every later member, up to period_count, take
	/// the wrong value.
	/// </summary>
	public static void Read (Api.Message _message, out tbl_shop _tbl) {
		_tbl = new tbl_shop();
		MyMarshaller.Read (_message, out _tbl.id);
		MyMarshaller.Read (_message, out _tbl.value_type);
		MyMarshaller.Read (_message, out _tbl.shop_type);
		MyMarshaller.Read (_message, out _tbl.order_no);
		MyMarshaller.Read (_message, out _tbl.repeat_count);
		MyMarshaller.Read (_message, out _tbl.shop_consume_type);
		MyMarshaller.Read (_message, out _tbl.consume_count);
		MyMarshaller.Read (_message, out _tbl.bonus_count);
		MyMarshaller.Read (_message, out _tbl.reward_pack_group_id);
		MyMarshaller.Read (_message, out _tbl.start_time);
		MyMarshaller.Read (_message, out _tbl.end_time);
		MyMarshaller.Read (_message, out _tbl.icon);
		MyMarshaller.Read (_message, out _tbl.is_only_one);
		MyMarshaller.Read (_message, out _tbl.is_period);
		MyMarshaller.Read (_message, out _tbl.period_count);
	}
	
	/// <summary>
	/// The value_type member is sent and read but not printed. The other fourteen members appear in
	/// wire order.
	/// </summary>
	public static void AppendTextOut (out string v, tbl_shop _tbl) {
		v = string.Empty;
		v += ("--- tbl_shop --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
		v += ("shop_type = " + _tbl.shop_type + " \r\n ");
		v += ("order_no = " + _tbl.order_no + " \r\n ");
		v += ("repeat_count = " + _tbl.repeat_count + " \r\n ");
		v += ("shop_consume_type = " + _tbl.shop_consume_type + " \r\n ");
		v += ("consume_count = " + _tbl.consume_count + " \r\n ");
		v += ("bonus_count = " + _tbl.bonus_count + " \r\n ");
		v += ("reward_pack_group_id = " + _tbl.reward_pack_group_id + " \r\n ");
		v += ("start_time = " + _tbl.start_time + " \r\n ");
		v += ("end_time = " + _tbl.end_time + " \r\n ");
		v += ("icon = " + _tbl.icon + " \r\n ");
		v += ("is_only_one = " + _tbl.is_only_one + " \r\n ");
		v += ("is_period = " + _tbl.is_period + " \r\n ");
		v += ("period_count = " + _tbl.period_count + " \r\n ");
	}
	
	public static void Write (Api.Message _message, List<tbl_shop> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
            Write(_message, _tbl[i]);
		}
	}
	
	public static bool Read (Api.Message _message, out List<tbl_shop> _tbl) {
		_tbl = new List<tbl_shop>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_shop item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		return true;
	}
	
	public static void AppendTextOut (out string it, List<tbl_shop> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// Three members: id, then google, then apple.
	/// </summary>
	public static void Write (Api.Message _message, tbl_shop_goods_code _tbl) {
		MyMarshaller.Write (_message, _tbl.id);
		MyMarshaller.Write (_message, _tbl.google);
		MyMarshaller.Write (_message, _tbl.apple);
	}
	
	public static void Read (Api.Message _message, out tbl_shop_goods_code _tbl) {
		_tbl = new tbl_shop_goods_code();
		MyMarshaller.Read (_message, out _tbl.id);
		MyMarshaller.Read (_message, out _tbl.google);
		MyMarshaller.Read (_message, out _tbl.apple);
	}
	
	/// <summary>
	/// All three members are printed in wire order.
	/// </summary>
	public static void AppendTextOut (out string v, tbl_shop_goods_code _tbl) {
		v = string.Empty;
		v += ("--- tbl_shop_goods_code --- \r\n ");
		
		v += ("id = " + _tbl.id + " \r\n ");
		v += ("google = " + _tbl.google + " \r\n ");
		v += ("apple = " + _tbl.apple + " \r\n ");
	}
	
	public static void Write (Api.Message _message, List<tbl_shop_goods_code> _tbl) {
		MyMarshaller.Write (_message, _tbl.Count);
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
            Write(_message, _tbl[i]);
		}
	}
	
	public static bool Read (Api.Message _message, out List<tbl_shop_goods_code> _tbl) {
		_tbl = new List<tbl_shop_goods_code>();
		int Count = 0;
		MyMarshaller.Read (_message, out Count);
		for (int i = 0; i < Count; ++i) {
			tbl_shop_goods_code item;
			Read(_message, out item);
			_tbl.Add(item);
		}
		return true;
	}
	
	public static void AppendTextOut (out string it, List<tbl_shop_goods_code> _tbl) {
		it = string.Empty;
		for (int i = 0, j = _tbl.Count; i < j; ++i) {
			string temp;
			AppendTextOut(out temp, _tbl[i]);
			it += temp;
		}
	}

	/// <summary>
	/// The enum goes on the wire as its int value. It is written straight to the message, not
	/// through a MyMarshaller overload.
	/// </summary>
	public static void Write (Api.Message _message, Common.EErrorCode e) {
		_message.Write((int)e);
	}

	/// <summary>
	/// Any int is accepted. Casting an undefined value to a C# enum does not fail, so a code this
	/// side does not know comes through as a bare number. The result is always true.
	/// </summary>
	public static bool Read (Api.Message _message, out Common.EErrorCode e) {
		int temp = 0;
		_message.Read(out temp);
		e = (Common.EErrorCode)temp;
		return true;
	}

	/// <summary>
	/// Writes all four parts. System.Version reports -1 for Build and Revision when they were not
	/// given, so Version(1, 2) goes out as 1, 2, -1, -1.
	/// </summary>
	public static void Write(Api.Message _message, System.Version d) {
		MyMarshaller.Write(_message, d.Major);
		MyMarshaller.Write(_message, d.Minor);
		MyMarshaller.Write(_message, d.Build);
		MyMarshaller.Write(_message, d.Revision);
	}
	/// <summary>
	/// Reads four ints in the same order as the Write above and rebuilds a Version with as many
	/// parts as were set.
	/// </summary>
	public static bool Read (Api.Message _message, out System.Version d) {
		int major;
		MyMarshaller.Read(_message, out major);
		int minor;
		MyMarshaller.Read(_message, out minor);
		int build;
		MyMarshaller.Read(_message, out build);
		int revision;
		MyMarshaller.Read(_message, out revision);
		// A negative build gives a two-part Version. Otherwise a negative revision gives three
		// parts, and otherwise there are four. For example, 1, 2, -1, -1 reads back as 1.2, and 1,
		// 2, 3, -1 reads back as 1.2.3. Versions built with two, three or four parts therefore
		// come back with the same part count. A negative build drops the revision, and a negative
		// major or minor makes the System.Version constructor throw.
		d = build < 0 ? new System.Version(major, minor) : revision < 0 ? new System.Version(major, minor, build) : new System.Version(major, minor, build, revision);
		return true;
	}
}
