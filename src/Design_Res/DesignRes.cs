/*
 * Declares the design-data reply IDs and the matching handler interface. The IDs are consecutive
 * ushort values from 2001 to 2029, bracketed by Rmi_First 2000 and Rmi_Last 2030. Each interface
 * method has a same-named ID, in the same order: ResError, ResDesignVersion, then one
 * ResDesign_tbl_x per table, each receiving a List of that table's rows. The EErrorCode alias
 * resolves the clash between the Api and Common enums toward Common.
 */
using System.Collections.Generic;
using Api;
using design;
using Common;
using EErrorCode = Common.EErrorCode;

namespace Design_Res
{
	public enum RmiID : ushort
	{
		Rmi_First = 2000,
		ResError = 2001,
		ResDesignVersion = 2002,
		ResDesign_tbl_character = 2003,
		ResDesign_tbl_common_value = 2004,
		ResDesign_tbl_error_message = 2005,
		ResDesign_tbl_reward_pack_group = 2006,
		ResDesign_tbl_text = 2007,
		ResDesign_tbl_text_type = 2008,
		ResDesign_tbl_grade = 2009,
		ResDesign_tbl_sound = 2010,
		ResDesign_tbl_card = 2011,
		ResDesign_tbl_card_buff = 2012,
		ResDesign_tbl_card_level = 2013,
		ResDesign_tbl_card_prefix = 2014,
		ResDesign_tbl_card_skill = 2015,
		ResDesign_tbl_card_skill_area = 2016,
		ResDesign_tbl_card_type = 2017,
		ResDesign_tbl_grade_point = 2018,
		ResDesign_tbl_tcg_battle = 2019,
		ResDesign_tbl_tcg_battle_deck = 2020,
		ResDesign_tbl_story = 2021,
		ResDesign_tbl_map = 2022,
		ResDesign_tbl_stage = 2023,
		ResDesign_tbl_dialog = 2024,
		ResDesign_tbl_card_grade_max_value = 2025,
		ResDesign_tbl_card_deck_buff = 2026,
		ResDesign_tbl_card_deck_buff_by_condition = 2027,
		ResDesign_tbl_attendance = 2028,
		ResDesign_tbl_ranking_reward = 2029,
		/// <summary>
		/// Rmi_Last sits one past the final real ID. Adding a table means inserting its ID before
		/// this entry, raising Rmi_Last, and adding the matching interface method.
		/// </summary>
		Rmi_Last = 2030,
	}
	public interface RmiInterface
	{
		bool ResError(IRmiContext _context, EErrorCode _error_code);
		/// <summary>
		/// The version reply carries a list of tbl_modified_table rows rather than one number.
		/// </summary>
		bool ResDesignVersion(IRmiContext _context, List<tbl_modified_table> _list);
		bool ResDesign_tbl_character(IRmiContext _context, List<tbl_character> _list);
		bool ResDesign_tbl_common_value(IRmiContext _context, List<tbl_common_value> _list);
		bool ResDesign_tbl_error_message(IRmiContext _context, List<tbl_error_message> _list);
		bool ResDesign_tbl_reward_pack_group(IRmiContext _context, List<tbl_reward_pack_group> _list);
		bool ResDesign_tbl_text(IRmiContext _context, List<tbl_text> _list);
		bool ResDesign_tbl_text_type(IRmiContext _context, List<tbl_text_type> _list);
		bool ResDesign_tbl_grade(IRmiContext _context, List<tbl_grade> _list);
		bool ResDesign_tbl_sound(IRmiContext _context, List<tbl_sound> _list);
		bool ResDesign_tbl_card(IRmiContext _context, List<tbl_card> _list);
		bool ResDesign_tbl_card_buff(IRmiContext _context, List<tbl_card_buff> _list);
		bool ResDesign_tbl_card_level(IRmiContext _context, List<tbl_card_level> _list);
		bool ResDesign_tbl_card_prefix(IRmiContext _context, List<tbl_card_prefix> _list);
		bool ResDesign_tbl_card_skill(IRmiContext _context, List<tbl_card_skill> _list);
		bool ResDesign_tbl_card_skill_area(IRmiContext _context, List<tbl_card_skill_area> _list);
		bool ResDesign_tbl_card_type(IRmiContext _context, List<tbl_card_type> _list);
		bool ResDesign_tbl_grade_point(IRmiContext _context, List<tbl_grade_point> _list);
		bool ResDesign_tbl_tcg_battle(IRmiContext _context, List<tbl_tcg_battle> _list);
		bool ResDesign_tbl_tcg_battle_deck(IRmiContext _context, List<tbl_tcg_battle_deck> _list);
		bool ResDesign_tbl_story(IRmiContext _context, List<tbl_story> _list);
		bool ResDesign_tbl_map(IRmiContext _context, List<tbl_map> _list);
		bool ResDesign_tbl_stage(IRmiContext _context, List<tbl_stage> _list);
		bool ResDesign_tbl_dialog(IRmiContext _context, List<tbl_dialog> _list);
		bool ResDesign_tbl_card_grade_max_value(IRmiContext _context, List<tbl_card_grade_max_value> _list);
		bool ResDesign_tbl_card_deck_buff(IRmiContext _context, List<tbl_card_deck_buff> _list);
		bool ResDesign_tbl_card_deck_buff_by_condition(IRmiContext _context, List<tbl_card_deck_buff_by_condition> _list);
		bool ResDesign_tbl_attendance(IRmiContext _context, List<tbl_attendance> _list);
		bool ResDesign_tbl_ranking_reward(IRmiContext _context, List<tbl_ranking_reward> _list);
	}
}
