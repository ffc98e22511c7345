/*
 * Stores modified-table rows and a by-id lookup filled by AdjustKey; Table hands out a reference
 * to rows, and byKey matches rows only as of the last AdjustKey call.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_modified_table {
	    		public List<tbl_modified_table> rows = new List<tbl_modified_table>();
		public Dictionary<uint, tbl_modified_table> byKey = new Dictionary<uint, tbl_modified_table>();
		public ref List<tbl_modified_table> Table { get { return ref rows; } }
		public Loaded_modified_table() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_modified_table tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_modified_table

}
