/// <summary>
/// The design tables' lookups: AdjustKey rebuilds every table's keys from its rows, once all are loaded.
/// </summary>
public class DesignDic : Singleton<DesignDic>
{
	/// <summary>
	/// Calls AdjustKey on every table of the shared loaded set in a fixed order, so DesignTable's
	/// LoadedObjects must already be filled before this runs.
	/// </summary>
	public void AdjustKey()
	{
		// The set is read once, and every call below works on that same object.
		design.LoadedObjects objects = Singleton<DesignTable>.Instance.LoadedObjects;
		objects.attendance.AdjustKey();
		objects.card.AdjustKey();
		objects.card_buff.AdjustKey();
		objects.card_deck_buff.AdjustKey();
		objects.card_deck_buff_by_condition.AdjustKey();
		objects.card_grade_max_value.AdjustKey();
		objects.card_level.AdjustKey();
		objects.card_prefix.AdjustKey();
		objects.card_skill.AdjustKey();
		objects.card_skill_area.AdjustKey();
		objects.card_type.AdjustKey();
		objects.character.AdjustKey();
		// DesignCommonValue.GetValue looks values up in common_value.ids by key, so it depends on
		// this rebuild.
		objects.common_value.AdjustKey();
		objects.default_card.AdjustKey();
		objects.dialog.AdjustKey();
		objects.error_message.AdjustKey();
		objects.filter_name.AdjustKey();
		objects.filter_slang.AdjustKey();
		objects.grade.AdjustKey();
		objects.grade_point.AdjustKey();
		objects.map.AdjustKey();
		objects.map_card_deck_by_main.AdjustKey();
		objects.map_card_deck_by_sub.AdjustKey();
		objects.map_inc_probability.AdjustKey();
		objects.modified_table.AdjustKey();
		objects.ranking_reward.AdjustKey();
		objects.reward_pack.AdjustKey();
		objects.reward_pack_group.AdjustKey();
		objects.sound.AdjustKey();
		objects.stage.AdjustKey();
		objects.story.AdjustKey();
		objects.tcg_battle.AdjustKey();
		objects.tcg_battle_deck.AdjustKey();
		objects.text.AdjustKey();
		// A newly added design table gets no rebuilt keys unless it has its own call in this list.
		objects.text_type.AdjustKey();
	}
}
