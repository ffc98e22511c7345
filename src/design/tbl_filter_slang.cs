/*
 * Describes one slang-filter entry as an id and a string. text is a ref alias for cancelled_text,
 * so reading or assigning text works directly on that field.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// 不正フィルター(隠語)テーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_filter_slang {
		// Kag!id!ID
		public uint id;
		// Kag!cancelled_text![markup:change_asterisk]
		public string cancelled_text;
		
		public ref string text { get { return ref cancelled_text; } }
		 public tbl_filter_slang() {
		}
		public tbl_filter_slang Clone() {
			return new tbl_filter_slang() {
				 id = this.id,
				 cancelled_text = this.cancelled_text,
			};
		}
	}
}
