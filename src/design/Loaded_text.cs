/*
 * Stores text rows and a by-id lookup that DicTable exposes; AdjustKey rebuilds it from rows on
 * each call, keeping the first row for any id that repeats.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_text {
	    		public List<tbl_text> rows = new List<tbl_text>();
		public Dictionary<uint, tbl_text> byKey = new Dictionary<uint, tbl_text>();
		public ref List<tbl_text> Table { get { return ref rows; } }
		public Dictionary<uint, tbl_text> DicTable { get { return byKey; } }
		public Loaded_text() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_text tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_text

}
