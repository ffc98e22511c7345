/*
 * Describes one card-level row: for each of cost, hp, value and range it stores a minimum, a
 * maximum and an amount added on each level-up. cost_min and cost_max are int and can go below
 * zero, while every other field, cost_level_up included, is uint.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// カードレベルテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_card_level {
		// Kag!id!ID
		public uint id;
		// Kag!cost_min!カードの提供可能なコストの値を登録して下さい。
		public int cost_min;
		// Kag!cost_max!カードの最大値にコストの値を登録して下さい(レベルLIMITの値を参照してカードレベルが1の時に使用を行います)。
		public int cost_max;
		// Kag!cost_level_up!レベルアップした際のレアカードに加算するコストの値を登録して下さい(次のレベルになる時にレアカードに加算されるポイントの値です)。
		public uint cost_level_up;
		// Kag!hp_min!カードの提供可能な体力の値を登録して下さい。
		public uint hp_min;
		// Kag!hp_max!カードの最大値に体力の値を登録して下さい(レベルLIMITの値を参照してカードレベルが1の時に使用を行います)。
		public uint hp_max;
		// Kag!hp_level_up!レベルアップした際のレアカードに加算する体力の値を登録して下さい(次のレベルになる時にレアカードに加算されるポイントの値です)。
		public uint hp_level_up;
		// Kag!value_min!カードの提供可能なパワーの値を登録して下さい。
		public uint value_min;
		// Kag!value_max!カードの最大値にパワーの値を登録して下さい(レベルLIMITの値を参照してカードレベルが1の時に使用を行います)。
		public uint value_max;
		// Kag!value_level_up!レベルアップした際のレアカードに加算するパワーの値を登録して下さい(次のレベルになる時にレアカードに加算されるポイントの値です)。
		public uint value_level_up;
		// Kag!range_min!カードの提供可能な攻撃範囲の値を登録して下さい。
		public uint range_min;
		// Kag!range_max!カードの最大値に攻撃範囲の値を登録して下さい(レベルLIMITの値を参照してカードレベルが1の時に使用を行います)。
		public uint range_max;
		// Kag!range_level_up!レベルアップした際のレアカードに加算する攻撃範囲の値を登録して下さい(次のレベルになる時にレアカードに加算されるポイントの値です)。
		public uint range_level_up;
		
		 public tbl_card_level() {
		}
		/// <summary>
		/// Copies all thirteen value fields into a new object; there are no lists or other shared
		/// objects, so the clone and the source can be changed independently.
		/// </summary>
		public tbl_card_level Clone() {
			return new tbl_card_level() {
				 id = this.id,
				 cost_min = this.cost_min,
				 cost_max = this.cost_max,
				 cost_level_up = this.cost_level_up,
				 hp_min = this.hp_min,
				 hp_max = this.hp_max,
				 hp_level_up = this.hp_level_up,
				 value_min = this.value_min,
				 value_max = this.value_max,
				 value_level_up = this.value_level_up,
				 range_min = this.range_min,
				 range_max = this.range_max,
				 range_level_up = this.range_level_up,
			};
		}
	}
}
