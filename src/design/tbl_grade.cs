/*
 * Describes one rank: a byte id that Loaded_grade uses as its key, a display name, and a colour
 * stored as text in rgb.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// ランクテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_grade {
		// Kag!id!手動で連番で記入してください(倍率を乗算する値が小さい順で設定を行うこと)
		public byte id;
		// Kag!grade!表示して使用を行う名称を登録して下さい。
		public string grade;
		// Kag!rgb!見出しやタイトルの色を設定して下さい。
		public string rgb;
		
		 public tbl_grade() {
		}
		public tbl_grade Clone() {
			return new tbl_grade() {
				 id = this.id,
				 grade = this.grade,
				 rgb = this.rgb,
			};
		}
	}
}
