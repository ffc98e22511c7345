/*
 * Describes one error message: an id, an error code string, and lists of title and message
 * strings. Clone gives the copy new title and message lists, so adding a line to one object's list
 * leaves the other's list unchanged.
 */
using System.Collections.Generic;

namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// エラーメッセージテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_error_message {
		// Kag!id!ID
		public uint id;
		// Kag!code!エラーコードを記述して下さい(e順でソートを行います)。
		public string code;
		// Kag!title!title_help
		public List<string> title = new List<string>();
		// Kag!message!message_help
		public List<string> message = new List<string>();
		
		 public tbl_error_message() {
		}
		public tbl_error_message Clone() {
			return new tbl_error_message() {
				 id = this.id,
				 code = this.code,
				 title = new List<string>(this.title),
				 message = new List<string>(this.message),
			};
		}
	}
}
