/*
 * Describes one card buff: signed changes to cost, hp, value and range; byte codes that choose
 * when the buff applies, fires and is removed; a removal chance; and an effect prefab.
 * destroy_probability runs from 0 to 10000, so 2500 means a 25% chance and 10000 means certain
 * removal. Unlike tbl_card, the stat fields are int, so a buff row can hold negative amounts.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// カードバフテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_card_buff {
		// Kag!id!ID
		public uint id;
		// Kag!name![enable_view:false]
		public uint name;
		// Kag!cost!コストの値を登録して下さい(カードのパロメーターに影響する値です)。
		public int cost;
		// Kag!hp!HPの値を登録して下さい(カードのパロメーターに影響する値です)。
		public int hp;
		// Kag!card_value_type!ATKとDEFこの値を登録したパロメーターを連動させるか、ATKとDEFを個別で(３倍の数値を設定可能)ゲームを行うかを判定する値です。
		public byte card_value_type;
		// Kag!value!(ATKとDEFこの値を登録したパロメーターを連動させる場合)カード生成時にATKとDEFで適応される値を登録して下さい。
		public int value;
		// Kag!range!カードが攻撃を命中させる初期の距離(X座標のみ)を登録して下さい。
		public int range;
		// Kag!buff_stat_trigger_type!バフ健全性の適用タイミングを定義しています。
		public byte buff_stat_trigger_type;
		// Kag!buff_state_effect_type![markup:select_type]バフの効果を起動するタイミングを設定して下さい。
		public byte buff_state_effect_type;
		// Kag!buff_destroy_trigger_type!バフの破棄を判定するタイミングを設定して下さい。
		public byte buff_destroy_trigger_type;
		// Kag!destroy_probability![markup:probability]破棄する確率を設定して下さい(0～10000の範囲で設定する事により0～100％の範囲で制御を行います)。
		public uint destroy_probability;
		// Kag!fx_prefab!攻撃エフェクトのプレハブを設定して下さい。
		public string fx_prefab;
		
		 public tbl_card_buff() {
		}
		/// <summary>
		/// All twelve fields are plain values or strings, so this field-by-field copy shares
		/// nothing that either object can change.
		/// </summary>
		public tbl_card_buff Clone() {
			return new tbl_card_buff() {
				 id = this.id,
				 name = this.name,
				 cost = this.cost,
				 hp = this.hp,
				 card_value_type = this.card_value_type,
				 value = this.value,
				 range = this.range,
				 buff_stat_trigger_type = this.buff_stat_trigger_type,
				 buff_state_effect_type = this.buff_state_effect_type,
				 buff_destroy_trigger_type = this.buff_destroy_trigger_type,
				 destroy_probability = this.destroy_probability,
				 fx_prefab = this.fx_prefab,
			};
		}
	}
}
