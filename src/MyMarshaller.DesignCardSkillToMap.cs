/*
 * Converts design-table records to and from an Api.Message packet, and turns them into readable
 * text. Each record type has three methods: a Write that pushes its fields one at a time through
 * the base Marshaller, a Read that pulls them back in the same order into a new record, and an
 * AppendTextOut that builds a labelled text dump. The list overloads wrap these: Write sends the
 * element count first and then each element, and Read takes that count and calls the single-record
 * Read that many times. No field names or type markers travel with the data. A packet therefore
 * decodes correctly only when the reader's field order and list order match the writer's exactly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Api;
	
public partial class MyMarshaller : Api.Marshaller
{
	/// <summary>
	/// Reads thirteen fields in a fixed order, from id to sound_id. Each call takes the next value
	/// from the packet, so adding, removing or reordering a line here shifts every later field, and
	/// the writing side must change the same way.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_card_skill record) {
		// A new instance is created first because the out reads below write straight into its
		// members.
		record = new design.tbl_card_skill();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.name) ;
		Marshaller.Read(packet, out record.description) ;
		Marshaller.Read(packet, out record.card_skill_trigger_type) ;
		Marshaller.Read(packet, out record.card_skill_area_id) ;
		Marshaller.Read(packet, out record.probability) ;
		Marshaller.Read(packet, out record.inc_hp) ;
		Marshaller.Read(packet, out record.inc_card_value_type) ;
		Marshaller.Read(packet, out record.inc_value) ;
		Marshaller.Read(packet, out record.inc_range) ;
		Marshaller.Read(packet, out record.card_skill_buff_id) ;
		Marshaller.Read(packet, out record.fx_prefab) ;
		Marshaller.Read(packet, out record.sound_id) ;
	}

	/// <summary>
	/// Starts from an empty string, adds a header, then adds one "name = value" line per field in
	/// the same order as Read. Each piece ends with " \r\n ", so every later line starts with a
	/// space. For id 7 the first two lines are "--- tbl_card_skill --- " and " id = 7 ". A null
	/// string field shows as nothing after the "=", because C# concatenation treats null as empty.
	/// </summary>
	public static void AppendTextOut(out string outstring, design.tbl_card_skill record) {
		outstring = string.Empty;
		outstring += "--- tbl_card_skill --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "name = " + record.name + " \r\n ";
		outstring += "description = " + record.description + " \r\n ";
		outstring += "card_skill_trigger_type = " + record.card_skill_trigger_type + " \r\n ";
		outstring += "card_skill_area_id = " + record.card_skill_area_id + " \r\n ";
		outstring += "probability = " + record.probability + " \r\n ";
		outstring += "inc_hp = " + record.inc_hp + " \r\n ";
		outstring += "inc_card_value_type = " + record.inc_card_value_type + " \r\n ";
		outstring += "inc_value = " + record.inc_value + " \r\n ";
		outstring += "inc_range = " + record.inc_range + " \r\n ";
		outstring += "card_skill_buff_id = " + record.card_skill_buff_id + " \r\n ";
		outstring += "fx_prefab = " + record.fx_prefab + " \r\n ";
		outstring += "sound_id = " + record.sound_id + " \r\n ";
	}
	/// <summary>
	/// The count goes first so the reader knows how many records follow; an empty list writes only
	/// the count 0. Each element then goes through the single-record Write for its type, in list
	/// order.
	/// </summary>
	public static void Write(Api.Message packet, List<design.tbl_card_skill> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Reads the count that the list Write sent, then reads that many records through the
	/// single-record Read and adds them in stream order, so the list keeps the sender's order. A
	/// count of zero or less gives an empty list because the loop body never runs. The method
	/// returns true on every path that reaches its end.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_card_skill> list) {
		list = new List<design.tbl_card_skill>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_card_skill data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	/// <summary>
	/// Joins each element's dump in list order with no extra separator; each record's own header
	/// line marks where it starts. An empty list gives an empty string.
	/// </summary>
	public static void AppendTextOut(out string outstring, List<design.tbl_card_skill> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Sends thirteen fields in the exact order the matching Read expects: id,
	/// card_skill_area_type, card_prefix_id, and so on down to range.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_card_skill_area record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.card_skill_area_type);
		Marshaller.Write(packet, record.card_prefix_id);
		Marshaller.Write(packet, record.grade);
		Marshaller.Write(packet, record.sex_type);
		Marshaller.Write(packet, record.card_type_id);
		Marshaller.Write(packet, record.story_id);
		Marshaller.Write(packet, record.cost);
		Marshaller.Write(packet, record.level);
		Marshaller.Write(packet, record.hp);
		Marshaller.Write(packet, record.card_value_type);
		Marshaller.Write(packet, record.value);
		Marshaller.Write(packet, record.range);
	}

	/// <summary>
	/// Takes the same thirteen fields in the same order as the Write above. Which base Read runs
	/// depends on each member's declared type, so changing a member's type changes how it is
	/// decoded, and Write and Read must change together.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_card_skill_area record) {
		record = new design.tbl_card_skill_area();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.card_skill_area_type) ;
		Marshaller.Read(packet, out record.card_prefix_id) ;
		Marshaller.Read(packet, out record.grade) ;
		Marshaller.Read(packet, out record.sex_type) ;
		Marshaller.Read(packet, out record.card_type_id) ;
		Marshaller.Read(packet, out record.story_id) ;
		Marshaller.Read(packet, out record.cost) ;
		Marshaller.Read(packet, out record.level) ;
		Marshaller.Read(packet, out record.hp) ;
		Marshaller.Read(packet, out record.card_value_type) ;
		Marshaller.Read(packet, out record.value) ;
		Marshaller.Read(packet, out record.range) ;
	}

	/// <summary>
	/// Same layout as the other dumps: a header naming the table, then one space-led "name = value"
	/// line per field in wire order.
	/// </summary>
	public static void AppendTextOut(out string outstring, design.tbl_card_skill_area record) {
		outstring = string.Empty;
		outstring += "--- tbl_card_skill_area --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "card_skill_area_type = " + record.card_skill_area_type + " \r\n ";
		outstring += "card_prefix_id = " + record.card_prefix_id + " \r\n ";
		outstring += "grade = " + record.grade + " \r\n ";
		outstring += "sex_type = " + record.sex_type + " \r\n ";
		outstring += "card_type_id = " + record.card_type_id + " \r\n ";
		outstring += "story_id = " + record.story_id + " \r\n ";
		outstring += "cost = " + record.cost + " \r\n ";
		outstring += "level = " + record.level + " \r\n ";
		outstring += "hp = " + record.hp + " \r\n ";
		outstring += "card_value_type = " + record.card_value_type + " \r\n ";
		outstring += "value = " + record.value + " \r\n ";
		outstring += "range = " + record.range + " \r\n ";
	}
	/// <summary>
	/// Writes the count and then each area record, the same framing as every other list Write here.
	/// </summary>
	public static void Write(Api.Message packet, List<design.tbl_card_skill_area> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Reads the count and then that many area records; a count of 0 or less returns an empty list.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_card_skill_area> list) {
		list = new List<design.tbl_card_skill_area>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_card_skill_area data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	/// <summary>
	/// Joins the dump of each area record in list order.
	/// </summary>
	public static void AppendTextOut(out string outstring, List<design.tbl_card_skill_area> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Sends ten fields: id and name, two descriptive fields, five is_ flags in a fixed order, then
	/// icon. Swapping two flags here without swapping them in Read would silently swap their
	/// meaning on the other side, because all five have the same type.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_card_type record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.name);
		Marshaller.Write(packet, record.card_filter_type);
		Marshaller.Write(packet, record.card_position);
		Marshaller.Write(packet, record.is_leader);
		Marshaller.Write(packet, record.is_attack);
		Marshaller.Write(packet, record.is_revenge);
		Marshaller.Write(packet, record.is_taunt);
		Marshaller.Write(packet, record.is_heal);
		Marshaller.Write(packet, record.icon);
	}

	/// <summary>
	/// Reads the ten card-type fields back in Write's order; the five flags must stay in the same
	/// order on both sides.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_card_type record) {
		record = new design.tbl_card_type();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.name) ;
		Marshaller.Read(packet, out record.card_filter_type) ;
		Marshaller.Read(packet, out record.card_position) ;
		Marshaller.Read(packet, out record.is_leader) ;
		Marshaller.Read(packet, out record.is_attack) ;
		Marshaller.Read(packet, out record.is_revenge) ;
		Marshaller.Read(packet, out record.is_taunt) ;
		Marshaller.Read(packet, out record.is_heal) ;
		Marshaller.Read(packet, out record.icon) ;
	}

	/// <summary>
	/// Prints each flag as its value's text, in wire order, under the tbl_card_type header.
	/// </summary>
	public static void AppendTextOut(out string outstring, design.tbl_card_type record) {
		outstring = string.Empty;
		outstring += "--- tbl_card_type --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "name = " + record.name + " \r\n ";
		outstring += "card_filter_type = " + record.card_filter_type + " \r\n ";
		outstring += "card_position = " + record.card_position + " \r\n ";
		outstring += "is_leader = " + record.is_leader + " \r\n ";
		outstring += "is_attack = " + record.is_attack + " \r\n ";
		outstring += "is_revenge = " + record.is_revenge + " \r\n ";
		outstring += "is_taunt = " + record.is_taunt + " \r\n ";
		outstring += "is_heal = " + record.is_heal + " \r\n ";
		outstring += "icon = " + record.icon + " \r\n ";
	}
	/// <summary>
	/// Writes the count and then each card-type record.
	/// </summary>
	public static void Write(Api.Message packet, List<design.tbl_card_type> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Rebuilds the card-type list from its count prefix, keeping sender order.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_card_type> list) {
		list = new List<design.tbl_card_type>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_card_type data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	public static void AppendTextOut(out string outstring, List<design.tbl_card_type> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Sends six fields: id, two names, description and two prefab references. The three
	/// string-looking fields in the middle have no tags, so only their position tells them apart.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_character record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.short_name);
		Marshaller.Write(packet, record.full_name);
		Marshaller.Write(packet, record.description);
		Marshaller.Write(packet, record.card_prefab);
		Marshaller.Write(packet, record.character_prefab);
	}

	/// <summary>
	/// Reads the six character fields in Write's order; a shift here would put short_name into
	/// full_name, and so on.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_character record) {
		record = new design.tbl_character();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.short_name) ;
		Marshaller.Read(packet, out record.full_name) ;
		Marshaller.Read(packet, out record.description) ;
		Marshaller.Read(packet, out record.card_prefab) ;
		Marshaller.Read(packet, out record.character_prefab) ;
	}

	/// <summary>
	/// Dumps the six character fields under their own header, one space-led line each.
	/// </summary>
	public static void AppendTextOut(out string outstring, design.tbl_character record) {
		outstring = string.Empty;
		outstring += "--- tbl_character --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "short_name = " + record.short_name + " \r\n ";
		outstring += "full_name = " + record.full_name + " \r\n ";
		outstring += "description = " + record.description + " \r\n ";
		outstring += "card_prefab = " + record.card_prefab + " \r\n ";
		outstring += "character_prefab = " + record.character_prefab + " \r\n ";
	}
	public static void Write(Api.Message packet, List<design.tbl_character> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Reads the count and then that many character records.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_character> list) {
		list = new List<design.tbl_character>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_character data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	public static void AppendTextOut(out string outstring, List<design.tbl_character> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Three fields, with value between id and description; Read uses the same order.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_common_value record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.value);
		Marshaller.Write(packet, record.description);
	}

	/// <summary>
	/// Rebuilds a common-value record from the next three values in the packet.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_common_value record) {
		record = new design.tbl_common_value();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.value) ;
		Marshaller.Read(packet, out record.description) ;
	}

	public static void AppendTextOut(out string outstring, design.tbl_common_value record) {
		outstring = string.Empty;
		outstring += "--- tbl_common_value --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "value = " + record.value + " \r\n ";
		outstring += "description = " + record.description + " \r\n ";
	}
	public static void Write(Api.Message packet, List<design.tbl_common_value> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Count-prefixed list read; a count of zero or less gives an empty list.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_common_value> list) {
		list = new List<design.tbl_common_value>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_common_value data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	public static void AppendTextOut(out string outstring, List<design.tbl_common_value> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Only two fields, id and card_id, so each record takes up two values in the packet.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_default_card record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.card_id);
	}

	/// <summary>
	/// Reads id and then card_id, matching Write.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_default_card record) {
		record = new design.tbl_default_card();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.card_id) ;
	}

	public static void AppendTextOut(out string outstring, design.tbl_default_card record) {
		outstring = string.Empty;
		outstring += "--- tbl_default_card --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "card_id = " + record.card_id + " \r\n ";
	}
	public static void Write(Api.Message packet, List<design.tbl_default_card> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Reads the count and then that many two-field records.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_default_card> list) {
		list = new List<design.tbl_default_card>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_default_card data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	public static void AppendTextOut(out string outstring, List<design.tbl_default_card> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Seven fields, with is_left placed between prev_cut_scene and character_id; Read must keep
	/// this exact placement.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_dialog record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.group_id);
		Marshaller.Write(packet, record.prev_cut_scene);
		Marshaller.Write(packet, record.is_left);
		Marshaller.Write(packet, record.character_id);
		Marshaller.Write(packet, record.dialog);
		Marshaller.Write(packet, record.next_cut_scene);
	}

	/// <summary>
	/// Reads the seven dialog fields in Write's order.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_dialog record) {
		record = new design.tbl_dialog();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.group_id) ;
		Marshaller.Read(packet, out record.prev_cut_scene) ;
		Marshaller.Read(packet, out record.is_left) ;
		Marshaller.Read(packet, out record.character_id) ;
		Marshaller.Read(packet, out record.dialog) ;
		Marshaller.Read(packet, out record.next_cut_scene) ;
	}

	/// <summary>
	/// Dumps all seven dialog fields in wire order.
	/// </summary>
	public static void AppendTextOut(out string outstring, design.tbl_dialog record) {
		outstring = string.Empty;
		outstring += "--- tbl_dialog --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "group_id = " + record.group_id + " \r\n ";
		outstring += "prev_cut_scene = " + record.prev_cut_scene + " \r\n ";
		outstring += "is_left = " + record.is_left + " \r\n ";
		outstring += "character_id = " + record.character_id + " \r\n ";
		outstring += "dialog = " + record.dialog + " \r\n ";
		outstring += "next_cut_scene = " + record.next_cut_scene + " \r\n ";
	}
	public static void Write(Api.Message packet, List<design.tbl_dialog> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Count-prefixed read of dialog records, kept in sender order.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_dialog> list) {
		list = new List<design.tbl_dialog>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_dialog data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	public static void AppendTextOut(out string outstring, List<design.tbl_dialog> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Sends four fields: id, code, title and message.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_error_message record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.code);
		Marshaller.Write(packet, record.title);
		Marshaller.Write(packet, record.message);
	}

	/// <summary>
	/// Reads the same four fields in the same order.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_error_message record) {
		record = new design.tbl_error_message();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.code) ;
		Marshaller.Read(packet, out record.title) ;
		Marshaller.Read(packet, out record.message) ;
	}

	/// <summary>
	/// The text holds only id and code under the header. title and message are still sent and read,
	/// but they do not appear in this dump.
	/// </summary>
	public static void AppendTextOut(out string outstring, design.tbl_error_message record) {
		outstring = string.Empty;
		outstring += "--- tbl_error_message --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "code = " + record.code + " \r\n ";
	}
	public static void Write(Api.Message packet, List<design.tbl_error_message> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Count-prefixed read of error-message records.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_error_message> list) {
		list = new List<design.tbl_error_message>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_error_message data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	public static void AppendTextOut(out string outstring, List<design.tbl_error_message> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Two fields, id then text. tbl_filter_slang below has the same layout, and the packet carries
	/// no type marker, so the caller must already know which table it is reading.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_filter_name record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.text);
	}

	/// <summary>
	/// Reads id and then text into a new filter-name record.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_filter_name record) {
		record = new design.tbl_filter_name();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.text) ;
	}

	public static void AppendTextOut(out string outstring, design.tbl_filter_name record) {
		outstring = string.Empty;
		outstring += "--- tbl_filter_name --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "text = " + record.text + " \r\n ";
	}
	public static void Write(Api.Message packet, List<design.tbl_filter_name> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Reads the count and then that many filter-name records.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_filter_name> list) {
		list = new List<design.tbl_filter_name>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_filter_name data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	public static void AppendTextOut(out string outstring, List<design.tbl_filter_name> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Same two-field layout as tbl_filter_name: id then text.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_filter_slang record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.text);
	}

	/// <summary>
	/// Reads id and then text into a new filter-slang record.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_filter_slang record) {
		record = new design.tbl_filter_slang();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.text) ;
	}

	public static void AppendTextOut(out string outstring, design.tbl_filter_slang record) {
		outstring = string.Empty;
		outstring += "--- tbl_filter_slang --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "text = " + record.text + " \r\n ";
	}
	public static void Write(Api.Message packet, List<design.tbl_filter_slang> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Count-prefixed read of filter-slang records.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_filter_slang> list) {
		list = new List<design.tbl_filter_slang>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_filter_slang data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	public static void AppendTextOut(out string outstring, List<design.tbl_filter_slang> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Three fields: id, grade, then rgb.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_grade record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.grade);
		Marshaller.Write(packet, record.rgb);
	}

	/// <summary>
	/// Reads the three grade fields in Write's order.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_grade record) {
		record = new design.tbl_grade();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.grade) ;
		Marshaller.Read(packet, out record.rgb) ;
	}

	/// <summary>
	/// Dumps id, grade and rgb as they are stored, with no formatting applied to rgb.
	/// </summary>
	public static void AppendTextOut(out string outstring, design.tbl_grade record) {
		outstring = string.Empty;
		outstring += "--- tbl_grade --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "grade = " + record.grade + " \r\n ";
		outstring += "rgb = " + record.rgb + " \r\n ";
	}
	public static void Write(Api.Message packet, List<design.tbl_grade> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Reads the count and then that many grade records.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_grade> list) {
		list = new List<design.tbl_grade>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_grade data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	public static void AppendTextOut(out string outstring, List<design.tbl_grade> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Two fields: id, then point_max.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_grade_point record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.point_max);
	}

	/// <summary>
	/// Reads id and then point_max.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_grade_point record) {
		record = new design.tbl_grade_point();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.point_max) ;
	}

	public static void AppendTextOut(out string outstring, design.tbl_grade_point record) {
		outstring = string.Empty;
		outstring += "--- tbl_grade_point --- \r\n ";
		outstring += "id = " + record.id + " \r\n ";
		outstring += "point_max = " + record.point_max + " \r\n ";
	}
	public static void Write(Api.Message packet, List<design.tbl_grade_point> list) {
		Marshaller.Write(packet, list.Count);
		for (int i = 0; i < list.Count; i++) {
			Write(packet, list[i]);
		}
	}

	/// <summary>
	/// Count-prefixed read of grade-point records.
	/// </summary>
	public static bool Read(Api.Message packet, out List<design.tbl_grade_point> list) {
		list = new List<design.tbl_grade_point>();
		int count = 0;
		Marshaller.Read(packet, out count);
		for (int i = 0; i < count; i++) {
			design.tbl_grade_point data;
			Read(packet, out data);
			list.Add(data);
		}
		return true;
	}

	public static void AppendTextOut(out string outstring, List<design.tbl_grade_point> list) {
		outstring = string.Empty;
		for (int i = 0; i < list.Count; i++) {
			string s;
			AppendTextOut(out s, list[i]);
			outstring += s;
		}
	}
	/// <summary>
	/// Seven fields, from id through sound_id; card_deck_buff_count and reward_pack_group_id sit
	/// between group_id and background_image.
	/// </summary>
	public static void Write(Api.Message packet, design.tbl_map record) {
		Marshaller.Write(packet, record.id);
		Marshaller.Write(packet, record.name);
		Marshaller.Write(packet, record.group_id);
		Marshaller.Write(packet, record.card_deck_buff_count);
		Marshaller.Write(packet, record.reward_pack_group_id);
		Marshaller.Write(packet, record.background_image);
		Marshaller.Write(packet, record.sound_id);
	}

	/// <summary>
	/// Reads the seven map fields in the same order Write sends them, filling a new record.
	/// </summary>
	public static void Read(Api.Message packet, out design.tbl_map record) {
		record = new design.tbl_map();
		Marshaller.Read(packet, out record.id) ;
		Marshaller.Read(packet, out record.name) ;
		Marshaller.Read(packet, out record.group_id) ;
		Marshaller.Read(packet, out record.card_deck_buff_count) ;
		Marshaller.Read(packet, out record.reward_pack_group_id) ;
		Marshaller.Read(packet, out record.background_image) ;
		Marshaller.Read(packet, out record.sound_id) ;
	}

	}
