/*
 * Describes one card attribute: a text id for its name; byte codes for movement filtering and base
 * position; five byte flags for the leader, attack, revenge, taunt and heal traits; and an icon
 * image name. The flags are bytes, not bools, so each can hold any value from 0 to 255 rather than
 * only true or false.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// カード属性テーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_card_type {
		// Kag!id!ID
		public uint id;
		// Kag!name!表示される名前は、Kag!textテーブルに登録されているデータを使用して下さい。
		public uint name;
		// Kag!card_filter_type!カードを移動する際の条件を区分している値です。
		public byte card_filter_type;
		// Kag!card_position![markup:select_type]システム的に登録してある「基本属性」を選択して下さい。
		public byte card_position;
		// Kag!is_leader!リーダー属性かを判定する値です。
		public byte is_leader;
		// Kag!is_attack!アタック属性かを判定する値です。
		public byte is_attack;
		// Kag!is_revenge!リベンジ属性かを判定する値です。
		public byte is_revenge;
		// Kag!is_taunt!タウント属性かを判定する値です。
		public byte is_taunt;
		// Kag!is_heal!ヒール属性かを判定する値です。
		public byte is_heal;
		// Kag!icon!属性に使用するアイコン画像を設定して下さい。
		public string icon;
		
		 public tbl_card_type() {
		}
		public tbl_card_type Clone() {
			return new tbl_card_type() {
				 id = this.id,
				 name = this.name,
				 card_filter_type = this.card_filter_type,
				 card_position = this.card_position,
				 is_leader = this.is_leader,
				 is_attack = this.is_attack,
				 is_revenge = this.is_revenge,
				 is_taunt = this.is_taunt,
				 is_heal = this.is_heal,
				 icon = this.icon,
			};
		}
	}
}
