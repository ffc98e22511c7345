/*
 * Describes one card skill: text ids for its name and description, a byte trigger type, a link to
 * a skill-area row, a chance, stat changes, buff ids, an effect prefab and a sound id. probability
 * is a percentage from 0 to 100, so 30 means a 30% chance. The inc_ fields are signed, so a skill
 * row can hold negative changes to hp, value or range. card_skill_buff_id is a string rather than
 * a uint, which leaves room for more than one buff id.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// カードスキルテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_card_skill {
		// Kag!id!ID
		public uint id;
		// Kag!name!スキル名のテキストのIDを登録して下さい。
		public uint name;
		// Kag!description!スキル説明文のテキストのIDを登録して下さい。
		public uint description;
		// Kag!card_skill_trigger_type!スキルの発動タイプを設定して下さい。
		public byte card_skill_trigger_type;
		// Kag!card_skill_area_id!カードスキル適用テーブルで登録したIDを登録して下さい。
		public uint card_skill_area_id;
		// Kag!probability!確率[％]を0から100以内の値で登録して下さい。
		public uint probability;
		// Kag!inc_hp!体力の値を登録して下さい(通常数値は増減を行いません)。
		public int inc_hp;
		// Kag!inc_card_value_type!ATKとDEFを連動させているか、ATKとDEFを個別で(３倍の数値を設定可能)ゲームを行うかを判定する値です。
		public byte inc_card_value_type;
		// Kag!inc_value!パワーの値を登録して下さい(通常は増減を行いません)。
		public int inc_value;
		// Kag!inc_range!攻撃可能な距離が変更される場合に値を登録して下さい。
		public int inc_range;
		// Kag!card_skill_buff_id!カードスキルバフテーブル(定義は複数行うことが出来ます)で登録したIDを登録して下さい。
		public string card_skill_buff_id;
		// Kag!fx_prefab!エフェクトのプレハブを設定して下さい。
		public string fx_prefab;
		// Kag!sound_id!サウンドのIDを設定して下さい。
		public uint sound_id;
		
		 public tbl_card_skill() {
		}
		/// <summary>
		/// Copies all thirteen fields into a new object; the two strings are shared, and strings
		/// cannot change in place.
		/// </summary>
		public tbl_card_skill Clone() {
			return new tbl_card_skill() {
				 id = this.id,
				 name = this.name,
				 description = this.description,
				 card_skill_trigger_type = this.card_skill_trigger_type,
				 card_skill_area_id = this.card_skill_area_id,
				 probability = this.probability,
				 inc_hp = this.inc_hp,
				 inc_card_value_type = this.inc_card_value_type,
				 inc_value = this.inc_value,
				 inc_range = this.inc_range,
				 card_skill_buff_id = this.card_skill_buff_id,
				 fx_prefab = this.fx_prefab,
				 sound_id = this.sound_id,
			};
		}
	}
}
