/*
 * Describes one dialog line: its id, its group, cut scene names to show before and after it, the
 * side the character appears on, the character id, and the text id of the line. Loaded_dialog
 * collects rows by group_id in load order without sorting them, so any order by id has to come
 * from the order of the rows.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// ダイアログテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_dialog {
		// Kag!id!ダイアログID
		public uint id;
		// Kag!group_id!ダイアログのグループID(グループ内のソートはIDで行う為、必ず登録を行うこと)
		public uint group_id;
		// Kag!prev_cut_scene![markup:title_when_dialog_id_is_0_then_can_use_cutscene]ダイアログ表示より前に表示するカットシーン。
		public string prev_cut_scene;
		// Kag!is_left!キャラクター側の左右判定(0の場合、右見切れ、1の場合、左見切れ)
		public byte is_left;
		// Kag!character_id!キャラクターのID
		public uint character_id;
		// Kag!dialog!ダイアログのテキストID
		public uint dialog;
		// Kag!next_cut_scene!ダイアログ表示より後に表示するカットシーン。
		public string next_cut_scene;
		
		 public tbl_dialog() {
		}
		public tbl_dialog Clone() {
			return new tbl_dialog() {
				 id = this.id,
				 group_id = this.group_id,
				 prev_cut_scene = this.prev_cut_scene,
				 is_left = this.is_left,
				 character_id = this.character_id,
				 dialog = this.dialog,
				 next_cut_scene = this.next_cut_scene,
			};
		}
	}
}
