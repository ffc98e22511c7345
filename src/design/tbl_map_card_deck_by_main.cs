/*
 * Describes the main cards that can be chosen for a map, as the map id, a weight and a list of
 * card ids; Loaded_map_card_deck_by_main keys these rows by map_id.
 */
using System.Collections.Generic;

namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// マップのカードデッキ定義(メインカード)テーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_map_card_deck_by_main {
		// Kag!map_id!マップ最大連番保有のマップテーブルのID
		public uint map_id;
		// Kag!weight!重み付けの値を登録して下さい(確率として使用。100で1%となり。1000で10%となる)
		public byte weight;
		// Kag!card_id![markup:head_title_weight]指定可能なカードのカードテーブルIDを登録して下さい。
		public List<uint> card_id = new List<uint>();
		
		public uint id, deck_id;
		public byte card_type;
		 public tbl_map_card_deck_by_main() {
		}
		/// <summary>
		/// card_id is copied into a new list, so adding or removing ids on the clone leaves the
		/// source list as it was.
		/// </summary>
		public tbl_map_card_deck_by_main Clone() {
			return new tbl_map_card_deck_by_main() {
				 map_id = this.map_id,
				 weight = this.weight,
				 card_id = new List<uint>(this.card_id),
			};
		}
	}
}
