/*
 * Describes one condition row: a byte that chooses the kind of check, the id that check refers to,
 * and the count it requires. The class holds data only, and Clone copies its four value fields
 * into a new object, so the copy shares no state with the source.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// カードスキル補正テーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_card_deck_buff_by_condition {
		// Kag!id!ID
		public uint id;
		// Kag!condition_type![markup:select_type][header:map_fixed_value5c]条件判定を行うタイプを選択して下さい。
		public byte condition_type;
		// Kag!condition_id![markup:title_hearth_condition_id][header:map_fixed_value5c]条件判定を行う為のIDを登録して下さい。
		public uint condition_id;
		// Kag!condition_count![markup:title_hearth_condition_count][header:map_fixed_value5c]条件判定を行う為のカウント数を登録して下さい。
		public uint condition_count;
		
		 public tbl_card_deck_buff_by_condition() {
		}
		public tbl_card_deck_buff_by_condition Clone() {
			return new tbl_card_deck_buff_by_condition() {
				 id = this.id,
				 condition_type = this.condition_type,
				 condition_id = this.condition_id,
				 condition_count = this.condition_count,
			};
		}
	}
}
