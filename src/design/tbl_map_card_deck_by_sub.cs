/*
 * Describes one sub card for a map: the map id, a weight, and a single card id rather than the
 * list the main-card table uses. Loaded_map_card_deck_by_sub keys these rows by map_id, so the
 * only way to reach several rows for one map is to scan its rows list.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// マップのカードデッキ定義(サブカード)テーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_map_card_deck_by_sub {
		// Kag!map_id!マップ最大連番保有のマップテーブルのID
		public uint map_id;
		// Kag!weight!重み付けの値を登録して下さい(確率として使用。100で1%となり。1000で10%となる)
		public byte weight;
		// Kag!card_id!指定可能なカードのカードテーブルIDを登録して下さい。
		public uint card_id;
		
		public uint id, count;
		public byte card_type;
		 public tbl_map_card_deck_by_sub() {
		}
		public tbl_map_card_deck_by_sub Clone() {
			return new tbl_map_card_deck_by_sub() {
				 map_id = this.map_id,
				 weight = this.weight,
				 card_id = this.card_id,
			};
		}
	}
}
