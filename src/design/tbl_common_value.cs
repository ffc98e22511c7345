/*
 * Describes one shared setting as an id, a signed int value and a free-text description; Clone
 * copies all three into a new object.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// 共通値テーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_common_value {
		// Kag!id!ID
		public uint id;
		// Kag!value![markup:null_value]デフォルトで纏めた値を設定してある値を登録して下さい。
		public int value;
		// Kag!description![markup:textarea]見本のデータなので、削除してから説明文を入力して下さい。
		public string description;
		
		 public tbl_common_value() {
		}
		public tbl_common_value Clone() {
			return new tbl_common_value() {
				 id = this.id,
				 value = this.value,
				 description = this.description,
			};
		}
	}
}
