/*
 * Describes the conditions a card must meet for a skill to apply: a byte that selects how the area
 * works, followed by requirements on prefix, grade, sex, card type, story, cost, level, hp, value
 * type, value and range. Every requirement is held as a string rather than a number, so code that
 * compares a card against one must turn the text into values first.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// カードスキル適用テーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_card_skill_area {
		// Kag!id!ID
		public uint id;
		// Kag!card_skill_area_type!カードスキル適用の動作方法を区分する値です。
		public byte card_skill_area_type;
		// Kag!card_prefix_id!必要なカードの接頭語テーブルIDを設定して下さい(enableは含みません)。
		public string card_prefix_id;
		// Kag!grade!必要なランクを選択して下さい(enableは含みません)。
		public string grade;
		// Kag!sex_type!必要な性別を選択して下さい(enableは含みません)。
		public string sex_type;
		// Kag!card_type_id!必要なカードの属性テーブルIDを設定して下さい(enableは含みません)。
		public string card_type_id;
		// Kag!story_id!必要なカード・ストーリーテーブルIDを設定して下さい(enableは含みません)。
		public string story_id;
		// Kag!cost!コストの範囲を設定して下さい(enableは含みません)。
		public string cost;
		// Kag!level!カードレベル・ストーリーテーブルIDを設定して下さい(enableは含みません)。
		public string level;
		// Kag!hp!HPの範囲を登録して下さい(enableは含みません)。
		public string hp;
		// Kag!card_value_type!ATKとDEFを連動させているか、ATKとDEFを個別で(３倍の数値を設定可能)ゲームを行うかを判定する値です(enableは含みません)。
		public string card_value_type;
		// Kag!value!パワーの範囲を登録して下さい(enableは含みません)。
		public string value;
		// Kag!range!攻撃範囲の範囲を登録して下さい(enableは含みません)。
		public string range;
		
		 public tbl_card_skill_area() {
		}
		/// <summary>
		/// Copies the id, the type byte and all eleven requirement strings into a new object.
		/// </summary>
		public tbl_card_skill_area Clone() {
			return new tbl_card_skill_area() {
				 id = this.id,
				 card_skill_area_type = this.card_skill_area_type,
				 card_prefix_id = this.card_prefix_id,
				 grade = this.grade,
				 sex_type = this.sex_type,
				 card_type_id = this.card_type_id,
				 story_id = this.story_id,
				 cost = this.cost,
				 level = this.level,
				 hp = this.hp,
				 card_value_type = this.card_value_type,
				 value = this.value,
				 range = this.range,
			};
		}
	}
}
