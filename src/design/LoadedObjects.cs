/*
 * Gathers one loader object per data table into a single container, so code that needs table data
 * can reach every table through one instance. Each field gets its own new loader when a
 * LoadedObjects is constructed. Nothing here reads data or builds indexes; filling each loader and
 * calling its AdjustKey is left to the code that uses this object. The getters below add more
 * names for the same fields, so several properties can hand out one shared loader, and a change
 * made through any of them shows through all.
 */
using design;

namespace design
{
  /// <summary>
  /// テーブル用のオブジェクト
  /// </summary>
  public class LoadedObjects {
	  	// 出席ボーナステーブルからデータ登録を行うオブジェクト
		public Loaded_attendance attendance = new Loaded_attendance();
  	// カードテーブルからデータ登録を行うオブジェクト
		public Loaded_card card = new Loaded_card();
  	// カードバフテーブルからデータ登録を行うオブジェクト
		public Loaded_card_buff card_buff = new Loaded_card_buff();
  	// カードデッキバフテーブルからデータ登録を行うオブジェクト
		public Loaded_card_deck_buff card_deck_buff = new Loaded_card_deck_buff();
  	// カードスキル補正テーブルからデータ登録を行うオブジェクト
		public Loaded_card_deck_buff_by_condition card_deck_buff_by_condition = new Loaded_card_deck_buff_by_condition();
  	// カードランクの最大値テーブルからデータ登録を行うオブジェクト
		public Loaded_card_grade_max_value card_grade_max_value = new Loaded_card_grade_max_value();
  	// カードレベルテーブルからデータ登録を行うオブジェクト
		public Loaded_card_level card_level = new Loaded_card_level();
  	// カード接頭語テーブルからデータ登録を行うオブジェクト
		public Loaded_card_prefix card_prefix = new Loaded_card_prefix();
  	// カードスキルテーブルからデータ登録を行うオブジェクト
		public Loaded_card_skill card_skill = new Loaded_card_skill();
  	// カードスキル適用テーブルからデータ登録を行うオブジェクト
		public Loaded_card_skill_area card_skill_area = new Loaded_card_skill_area();
  	// カード属性テーブルからデータ登録を行うオブジェクト
		public Loaded_card_type card_type = new Loaded_card_type();
  	// キャラクターテーブルからデータ登録を行うオブジェクト
		public Loaded_character character = new Loaded_character();
  	// 共通値テーブルからデータ登録を行うオブジェクト
		public Loaded_common_value common_value = new Loaded_common_value();
  	 	// 初期ユーザーの初期カードテーブルからデータ登録を行うオブジェクト
		public Loaded_default_card default_card = new Loaded_default_card();
  	// ダイアログテーブルからデータ登録を行うオブジェクト
		public Loaded_dialog dialog = new Loaded_dialog();
  	// エラーメッセージテーブルからデータ登録を行うオブジェクト
		public Loaded_error_message error_message = new Loaded_error_message();
  	// 不正フィルター(名前)テーブルからデータ登録を行うオブジェクト
		public Loaded_filter_name filter_name = new Loaded_filter_name();
  	// 不正フィルター(隠語)テーブルからデータ登録を行うオブジェクト
		public Loaded_filter_slang filter_slang = new Loaded_filter_slang();
  	// ランクテーブルからデータ登録を行うオブジェクト
		public Loaded_grade grade = new Loaded_grade();
  	// ランクPテーブルからデータ登録を行うオブジェクト
		public Loaded_grade_point grade_point = new Loaded_grade_point();
  	// マップテーブルからデータ登録を行うオブジェクト
		public Loaded_map map = new Loaded_map();
  	// マップのカードデッキ定義(メインカード)テーブルからデータ登録を行うオブジェクト
		public Loaded_map_card_deck_by_main map_card_deck_by_main = new Loaded_map_card_deck_by_main();
  	// マップのカードデッキ定義(サブカード)テーブルからデータ登録を行うオブジェクト
		public Loaded_map_card_deck_by_sub map_card_deck_by_sub = new Loaded_map_card_deck_by_sub();
  	// マップ一括抽選テーブルからデータ登録を行うオブジェクト
		public Loaded_map_inc_probability map_inc_probability = new Loaded_map_inc_probability();
  	// 汎用変更テーブルからデータ登録を行うオブジェクト
		public Loaded_modified_table modified_table = new Loaded_modified_table();
  	// ランキングの報酬テーブルからデータ登録を行うオブジェクト
		public Loaded_ranking_reward ranking_reward = new Loaded_ranking_reward();
  	// 報酬パックテーブルからデータ登録を行うオブジェクト
		public Loaded_reward_pack reward_pack = new Loaded_reward_pack();
  	// 報酬パック(集合体)テーブルからデータ登録を行うオブジェクト
		public Loaded_reward_pack_group reward_pack_group = new Loaded_reward_pack_group();
  	// サウンドテーブルからデータ登録を行うオブジェクト
		public Loaded_sound sound = new Loaded_sound();
  	// ステージテーブルからデータ登録を行うオブジェクト
		public Loaded_stage stage = new Loaded_stage();
  	// ストーリーテーブルからデータ登録を行うオブジェクト
		public Loaded_story story = new Loaded_story();
  	// TCGバトルテーブルからデータ登録を行うオブジェクト
		public Loaded_tcg_battle tcg_battle = new Loaded_tcg_battle();
  	// TCGバトルのデッキテーブルからデータ登録を行うオブジェクト
		public Loaded_tcg_battle_deck tcg_battle_deck = new Loaded_tcg_battle_deck();
  	// テキストテーブルからデータ登録を行うオブジェクト
		public Loaded_text text = new Loaded_text();
  	// テキストタイプテーブルからデータ登録を行うオブジェクト
		public Loaded_text_type text_type = new Loaded_text_type();
		/// <summary>
		/// Each Tbl_ getter reads its field when it is called rather than caching it. If code
		/// assigns a new loader to the public field, every getter on that field returns the new one
		/// from then on. The getters have no setters, so replacing a loader has to go through the
		/// field itself.
		/// </summary>
		public Loaded_attendance Tbl_Attendance { get { return attendance; } }
		public Loaded_card Tbl_Card { get { return card; } }
		public Loaded_card_buff Tbl_CardBuff { get { return card_buff; } }
		public Loaded_card_deck_buff Tbl_CardDeckBuff { get { return card_deck_buff; } }
		public Loaded_card_deck_buff_by_condition Tbl_CardDeckBuffByCondition { get { return card_deck_buff_by_condition; } }
		public Loaded_card_level Tbl_CardLevel { get { return card_level; } }
		public Loaded_card_prefix Tbl_CardPrefix { get { return card_prefix; } }
		public Loaded_card_skill Tbl_CardSkill { get { return card_skill; } }
		public Loaded_card_skill_area Tbl_CardSkillArea { get { return card_skill_area; } }
		public Loaded_card_type Tbl_CardType { get { return card_type; } }
		public Loaded_character Tbl_Character { get { return character; } }
		public Loaded_common_value Tbl_CommonValue { get { return common_value; } }
		/// <summary>
		/// Returns the same Loaded_dialog object as the dialog field and DialogTable, so the byKey
		/// and byGroup filled by one AdjustKey call are visible under all three names.
		/// </summary>
		public Loaded_dialog Tbl_Dialog { get { return dialog; } }
		public Loaded_error_message Tbl_ErrorMessage { get { return error_message; } }
		public Loaded_filter_name Tbl_FilterName { get { return filter_name; } }
		public Loaded_filter_slang Tbl_FilterSlang { get { return filter_slang; } }
		public Loaded_grade Tbl_Grade { get { return grade; } }
		public Loaded_grade_point Tbl_GradePoint { get { return grade_point; } }
		/// <summary>
		/// Tbl_Map, Map and the map field all name one Loaded_map; its byGroup stays empty until
		/// that loader's AdjustKey has run.
		/// </summary>
		public Loaded_map Tbl_Map { get { return map; } }
		public Loaded_modified_table Tbl_ModifiedTable { get { return modified_table; } }
		public Loaded_ranking_reward Tbl_RankingReward { get { return ranking_reward; } }
		public Loaded_reward_pack Tbl_RewardPack { get { return reward_pack; } }
		public Loaded_reward_pack_group Tbl_RewardPackGroup { get { return reward_pack_group; } }
		/// <summary>
		/// Tbl_Sound and tbl_sound differ only in case and return the same Loaded_sound held in
		/// sound.
		/// </summary>
		public Loaded_sound Tbl_Sound { get { return sound; } }
		/// <summary>
		/// Tbl_Stage, Stage and StageTable all return the stage field, one Loaded_stage shared by
		/// every caller.
		/// </summary>
		public Loaded_stage Tbl_Stage { get { return stage; } }
		public Loaded_story Tbl_Story { get { return story; } }
		public Loaded_tcg_battle Tbl_TcgBattle { get { return tcg_battle; } }
		public Loaded_tcg_battle_deck Tbl_TcgBattleDeck { get { return tcg_battle_deck; } }
		public Loaded_text Tbl_Text { get { return text; } }
		public Loaded_text_type Tbl_TextType { get { return text_type; } }
		/// <summary>
		/// The getters from here down are further names for fields already exposed above; none
		/// creates a loader, and each returns whatever its field holds at call time.
		/// </summary>
		public Loaded_map Map { get { return map; } }
		public Loaded_stage Stage { get { return stage; } }
		public Loaded_card Card { get { return card; } }
		/// <summary>
		/// CardBuffTable returns card_buff, the same field as Tbl_CardBuff.
		/// </summary>
		public Loaded_card_buff CardBuffTable { get { return card_buff; } }
		public Loaded_card_skill CardSkillTable { get { return card_skill; } }
		public Loaded_dialog DialogTable { get { return dialog; } }
		public Loaded_stage StageTable { get { return stage; } }
		/// <summary>
		/// buffTable and tbl_card_deck_buff_group both return card_deck_buff, so together with
		/// Tbl_CardDeckBuff three names reach that one field.
		/// </summary>
		public Loaded_card_deck_buff buffTable { get { return card_deck_buff; } }
		public Loaded_card_type cardTypes { get { return card_type; } }
		/// <summary>
		/// postCards returns card, as do Card and Tbl_Card; cardTypes just above likewise returns
		/// the same field as Tbl_CardType.
		/// </summary>
		public Loaded_card postCards { get { return card; } }
		public Loaded_sound tbl_sound { get { return sound; } }
		public Loaded_card_deck_buff tbl_card_deck_buff_group { get { return card_deck_buff; } }

		/// <summary>
		/// The body is empty because every loader is already created by the field initializers,
		/// which C# runs before the constructor body. A new LoadedObjects therefore has no null
		/// loader field until some code assigns one.
		/// </summary>
		public LoadedObjects() {
		}
	} // LoadedObjects
}
