/*
 * Describes the stat ceilings for one card rank: the grade they apply to, and the maximum cost,
 * hp, value and range used when a card row leaves those stats unset. The ref properties return the
 * fields themselves rather than copies of them.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// カードランクの最大値テーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_card_grade_max_value {
		// Kag!id!ID
		public uint id;
		// Kag!grade![enable_view:false]参照するランクの値を登録して下さい。
		public byte grade;
		// Kag!cost_max!カードデータにコストの値を設定しない場合に、カードランク毎に生成される値の最大値を登録して下さい。
		public uint cost_max;
		// Kag!hp_max!カードデータに体力の値を設定しない場合に、カードランク毎に生成される値の最大値を登録して下さい。
		public uint hp_max;
		// Kag!value_max!カードデータにパワーの値を設定しない場合に、カードランク毎に生成される値の最大値を登録して下さい。
		public uint value_max;
		// Kag!range_max!カードデータに攻撃範囲の値を設定しない場合に、カードランク毎に生成される値の最大値を登録して下さい。
		public uint range_max;
		
		/// <summary>
		/// Writing through these changes the row: max_cost += 5 on a row with cost_max 20 leaves
		/// cost_max at 25, and grade_type = 3 sets grade to 3.
		/// </summary>
		public ref byte grade_type { get { return ref grade; } }
		public ref uint max_cost { get { return ref cost_max; } }
		public ref uint max_hp { get { return ref hp_max; } }
		public ref uint max_value { get { return ref value_max; } }
		public ref uint max_range { get { return ref range_max; } }
		/// <summary>
		/// prefix_id is read-only and returns id unchanged.
		/// </summary>
		public uint prefix_id { get { return id; } }
		 public tbl_card_grade_max_value() {
		}
		public tbl_card_grade_max_value Clone() {
			return new tbl_card_grade_max_value() {
				 id = this.id,
				 grade = this.grade,
				 cost_max = this.cost_max,
				 hp_max = this.hp_max,
				 value_max = this.value_max,
				 range_max = this.range_max,
			};
		}
	}
}
