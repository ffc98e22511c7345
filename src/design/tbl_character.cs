/*
 * Describes one character: text ids for its short name, full name and description, plus the names
 * of its card and character prefabs. Clone copies all six fields into a new object and shares the
 * two prefab strings, which cannot be changed in place.
 */
namespace design
{
    /// <summary>
    /// テーブルデータのクラスです。
    /// キャラクターテーブルのデータを生成して管理して下さい。
    /// </summary>
    [System.Serializable]
    public class tbl_character {
		// Kag!id!ID
		public uint id;
		// Kag!short_name!短縮名は、Kag!textテーブルに登録されているデータを使用して下さい。
		public uint short_name;
		// Kag!full_name!正式名称は、Kag!textテーブルに登録されているデータを使用して下さい。
		public uint full_name;
		// Kag!description![markup:textarea]説明文は、Kag!textテーブルに登録されているデータを使用して下さい。
		public uint description;
		// Kag!card_prefab![enable_view:false]カードのプレハブを設定して下さい。
		public string card_prefab;
		// Kag!character_prefab![enable_view:false]キャラクターのプレハブを設定して下さい。
		public string character_prefab;
		
		 public tbl_character() {
		}
		public tbl_character Clone() {
			return new tbl_character() {
				 id = this.id,
				 short_name = this.short_name,
				 full_name = this.full_name,
				 description = this.description,
				 card_prefab = this.card_prefab,
				 character_prefab = this.character_prefab,
			};
		}
	}
}
