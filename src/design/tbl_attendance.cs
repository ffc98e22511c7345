/*
 * Describes one attendance-bonus row: uint ids that point at text and reward-pack-group entries,
 * plus one string for the NPC image. Clone builds a new object and copies all eight fields, so
 * edits to the copy leave the source row unchanged.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// 出席ボーナステーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_attendance {
		// Kag!id!ID
		public uint id;
		// Kag!prev_npc_script!操作キャラクターのセリフ登録(前に表示)
		public uint prev_npc_script;
		// Kag!prev_item_script!獲得したアイテムのセリフ登録(前に表示)
		public uint prev_item_script;
		// Kag!npc_script!NPCキャラクターのセリフ登録
		public uint npc_script;
		// Kag!npc_image!使用するキャラクター表示は、Kag!text_typeテーブルに登録されているデータを使用して下さい。
		public string npc_image;
		// Kag!npc_name!使用するキャラクター名は、Kag!textテーブルに登録されているデータを使用して下さい。
		public uint npc_name;
		// Kag!item_script!獲得したアイテムのセリフ登録
		public uint item_script;
		// Kag!reward_pack_group_id!報酬パック(集合体)テーブルのIDを登録して下さい。
		public uint reward_pack_group_id;
		
		 public tbl_attendance() {
		}
		/// <summary>
		/// npc_image is shared between the two objects, but strings cannot be changed in place, so
		/// neither row can alter the other's image.
		/// </summary>
		public tbl_attendance Clone() {
			return new tbl_attendance() {
				 id = this.id,
				 prev_npc_script = this.prev_npc_script,
				 prev_item_script = this.prev_item_script,
				 npc_script = this.npc_script,
				 npc_image = this.npc_image,
				 npc_name = this.npc_name,
				 item_script = this.item_script,
				 reward_pack_group_id = this.reward_pack_group_id,
			};
		}
	}
}
