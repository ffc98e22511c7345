/*
 * Stores slang-filter rows with a by-id lookup rebuilt by AdjustKey. Table returns a reference to
 * the rows field itself, so assigning a new list through Table changes the list AdjustKey reads.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_filter_slang {
	    		public List<tbl_filter_slang> rows = new List<tbl_filter_slang>();
		public Dictionary<uint, tbl_filter_slang> byKey = new Dictionary<uint, tbl_filter_slang>();
		public ref List<tbl_filter_slang> Table { get { return ref rows; } }
		public Loaded_filter_slang() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_filter_slang tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_filter_slang

}
