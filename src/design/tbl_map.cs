/*
 * Describes one map: the text id of its name; a group id that Loaded_map uses to gather maps; the
 * number of buff pickups; a reward-pack-group id; a background texture path; and a sound id. Clone
 * copies all seven fields, and background_image is shared but cannot be changed in place.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// マップテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_map {
		// Kag!id!ID
		public uint id;
		// Kag!name!マップ名のテキストを登録して下さい。
		public uint name;
		// Kag!group_id!マップのグループID(グループ内のソートはIDで行う為、必ず登録を行うこと)
		public uint group_id;
		// Kag!card_deck_buff_count![markup:null_value]バフ取得回数を登録して下さい。
		public uint card_deck_buff_count;
		// Kag!reward_pack_group_id![markup:title_reward_pack_group_id]報酬パック(集合体)テーブルのIDを登録して下さい。
		public uint reward_pack_group_id;
		// Kag!background_image!背景イメージのテクスチャパスを登録して下さい。
		public string background_image;
		// Kag!sound_id!サウンドテーブルのIDを登録して下さい。
		public uint sound_id;
		
		 public tbl_map() {
		}
		public tbl_map Clone() {
			return new tbl_map() {
				 id = this.id,
				 name = this.name,
				 group_id = this.group_id,
				 card_deck_buff_count = this.card_deck_buff_count,
				 reward_pack_group_id = this.reward_pack_group_id,
				 background_image = this.background_image,
				 sound_id = this.sound_id,
			};
		}
	}
}
