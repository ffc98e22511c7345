/*
 * Describes one card prefix, which is only an id and the text id of its name; Clone copies both
 * into a new object.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// カード接頭語テーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_card_prefix {
		// Kag!id!ID
		public uint id;
		// Kag!name!表示される名前は、Kag!textテーブルに登録されているデータを使用して下さい。
		public uint name;
		
		 public tbl_card_prefix() {
		}
		public tbl_card_prefix Clone() {
			return new tbl_card_prefix() {
				 id = this.id,
				 name = this.name,
			};
		}
	}
}
