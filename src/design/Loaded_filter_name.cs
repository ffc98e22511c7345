/*
 * Stores name-filter rows and a by-id lookup; AdjustKey clears byKey and refills it from rows, so
 * rows added later are not found by id until AdjustKey runs again.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_filter_name {
	    		public List<tbl_filter_name> rows = new List<tbl_filter_name>();
		public Dictionary<uint, tbl_filter_name> byKey = new Dictionary<uint, tbl_filter_name>();
		public ref List<tbl_filter_name> Table { get { return ref rows; } }
		public Loaded_filter_name() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_filter_name tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_filter_name

}
