/*
 * Describes one rank-point step as an id and its point_max value; Clone copies both into a new
 * object.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// ランクPテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_grade_point {
		// Kag!id!1～9(9がは|LIMIT)
		public uint id;
		// Kag!point_max!設定した値がポイントMAXとなった場合、表示・画像上は9(LIMIT)となる値を登録して下さい。
		public uint point_max;
		
		 public tbl_grade_point() {
		}
		public tbl_grade_point Clone() {
			return new tbl_grade_point() {
				 id = this.id,
				 point_max = this.point_max,
			};
		}
	}
}
