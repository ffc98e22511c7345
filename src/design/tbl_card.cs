/*
 * Describes one card row: ids into the prefix, text, card-type, story and sound tables, base
 * stats, prefab names, and two lists that pair skill unlock levels with skill ids. The lists match
 * by index, so skill_open_level [1, 5] with skill_id [10, 20] opens skill 10 at card level 1 and
 * skill 20 at level 5; both lists therefore have to keep the same length and order. cost is a
 * signed int, hp and value are uint, and range is a byte from 0 to 255.
 */
using System.Collections.Generic;

namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// カードテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_card {
		// Kag!id!ID
		public uint id;
		// Kag!group_id![enable_view:false]カードのID上位を区分する為のIDです。
		public byte group_id;
		// Kag!card_prefix_id!カード接頭語テーブルのIDを登録して下さい。
		public uint card_prefix_id;
		// Kag!name!表示される名前は、Kag!textテーブルに登録されているデータを使用して下さい。
		public uint name;
		// Kag!description!表示される説明文は、Kag!textテーブルに登録されているデータを使用して下さい。
		public uint description;
		// Kag!sex_type!性別を区分している値です。
		public byte sex_type;
		// Kag!rarity_type!レア度(星の数)を区分している値です。
		public byte rarity_type;
		// Kag!grade!ランクを選択して下さい。
		public byte grade;
		// Kag!card_type_id!カード属性テーブルのIDを登録して下さい。
		public uint card_type_id;
		// Kag!story_id!ストーリーテーブルのIDを登録して下さい。
		public uint story_id;
		// Kag!cost!コストの値を登録して下さい(カードのパロメーターに影響する値です)。
		public int cost;
		// Kag!hp!HPの値を登録して下さい(カードのパロメーターに影響する値です)。
		public uint hp;
		// Kag!card_value_type!ATKとDEFこの値を登録したパロメーターを連動させるか、ATKとDEFを個別で(３倍の数値を設定可能)ゲームを行うかを判定する値です。
		public byte card_value_type;
		// Kag!value!(ATKとDEFこの値を登録したパロメーターを連動させる場合)カード生成時にATKとDEFで適応される値を登録して下さい。
		public uint value;
		// Kag!range!カードが攻撃を命中させる初期の距離(X座標のみ)を登録して下さい。
		public byte range;
		// Kag!card_prefab!カードのプレハブを設定して下さい。
		public string card_prefab;
		// Kag!shoot_fx_prefab!攻撃エフェクトのプレハブを設定して下さい。
		public string shoot_fx_prefab;
		// Kag!shoot_sound_id!攻撃エフェクトのサウンドIDを設定して下さい。
		public uint shoot_sound_id;
		// Kag!hit_fx_prefab!攻撃エフェクトのプレハブを設定して下さい。
		public string hit_fx_prefab;
		// Kag!hit_sound_id!攻撃エフェクトのサウンドIDを設定して下さい。
		public uint hit_sound_id;
		// Kag!skill_open_level!有効になるスキルスロット目(カードレベルの値)を項目複数対応で登録して下さい。
		public List<uint> skill_open_level = new List<uint>();
		// Kag!skill_id!有効にするカードスキルテーブルのIDを項目複数対応で登録して下さい(※左の開放レベル設定とIDの順番は対になる様に登録して下さい)。
		public List<uint> skill_id = new List<uint>();
		
		 public tbl_card() {
		}
		/// <summary>
		/// Each skill list is copied into a new List&lt;uint&gt;, so adding or removing a skill on
		/// the clone leaves the source's lists as they were. The prefab strings are shared, and
		/// since strings cannot change in place, neither card can alter the other's.
		/// </summary>
		public tbl_card Clone() {
			return new tbl_card() {
				 id = this.id,
				 group_id = this.group_id,
				 card_prefix_id = this.card_prefix_id,
				 name = this.name,
				 description = this.description,
				 sex_type = this.sex_type,
				 rarity_type = this.rarity_type,
				 grade = this.grade,
				 card_type_id = this.card_type_id,
				 story_id = this.story_id,
				 cost = this.cost,
				 hp = this.hp,
				 card_value_type = this.card_value_type,
				 value = this.value,
				 range = this.range,
				 skill_open_level = new List<uint>(this.skill_open_level),
				 skill_id = new List<uint>(this.skill_id),
				 card_prefab = this.card_prefab,
				 shoot_fx_prefab = this.shoot_fx_prefab,
				 shoot_sound_id = this.shoot_sound_id,
				 hit_fx_prefab = this.hit_fx_prefab,
				 hit_sound_id = this.hit_sound_id,
			};
		}
	}
}
