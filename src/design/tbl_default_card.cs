/*
 * Describes one card given to a new user, as a card id and a number of copies; Loaded_default_card
 * indexes these rows by card_id rather than id.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// 初期ユーザーの初期カードテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_default_card {
		// Kag!card_id![markup:title_card_id]カードのIDを登録して下さい。
		public uint card_id;
		// Kag!quantity![markup:title_card_quantity]カードの数量を登録して下さい。
		public uint quantity;
		
		public uint id;
		 public tbl_default_card() {
		}
		public tbl_default_card Clone() {
			return new tbl_default_card() {
				 card_id = this.card_id,
				 quantity = this.quantity,
			};
		}
	}
}
