/*
 * Describes one banned-name entry as an id and its text. text returns a reference to filter_text,
 * so assigning through text replaces filter_text on this row.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// 不正フィルター(名前)テーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_filter_name {
		// Kag!id!ID
		public uint id;
		// Kag!filter_text!フィルター対象のテキストを登録して下さい。
		public string filter_text;
		
		public ref string text { get { return ref filter_text; } }
		 public tbl_filter_name() {
		}
		public tbl_filter_name Clone() {
			return new tbl_filter_name() {
				 id = this.id,
				 filter_text = this.filter_text,
			};
		}
	}
}
