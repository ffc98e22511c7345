/*
 * Describes one deck buff picked up on the map: a text id for its name; the hp, value and cost
 * applied when it is gained; a duration in seconds, where 0 means no time limit; and a cost spent
 * at each turn end. Every field is a uint, so none can hold a negative amount.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// カードデッキバフテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_card_deck_buff {
		// Kag!id!ID
		public uint id;
		// Kag!name!バフ名のテキストのIDを登録して下さい。
		public uint name;
		// Kag!hp!マップでバフ獲得(デッキ編成)時に適用されるHP(健全性)の値を登録して下さい。
		public uint hp;
		// Kag!value![header:map_fixed_value5m]マップでバフ獲得(デッキ編成)時に適用される効果の値を登録して下さい。
		public uint value;
		// Kag!cost![header:map_fixed_value5m]マップでバフ獲得(デッキ編成)時に適用される体力の値を登録して下さい。
		public uint cost;
		// Kag!limit_time!効果のある時間を秒で登録して下さい(0を設定で効果時間に制便はなし)。
		public uint limit_time;
		// Kag!turn_cost![header:map_fixed_value5m]ターン終了毎に消費するコストの値を登録して下さい。
		public uint turn_cost;
		
		 public tbl_card_deck_buff() {
		}
		public tbl_card_deck_buff Clone() {
			return new tbl_card_deck_buff() {
				 id = this.id,
				 name = this.name,
				 hp = this.hp,
				 value = this.value,
				 cost = this.cost,
				 limit_time = this.limit_time,
				 turn_cost = this.turn_cost,
			};
		}
	}
}
