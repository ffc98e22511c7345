/*
 * Stores story rows and a by-id lookup that AdjustKey rebuilds, keeping the first row for each id
 * and ignoring later rows that repeat it.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_story {
	    		public List<tbl_story> rows = new List<tbl_story>();
		public Dictionary<uint, tbl_story> byKey = new Dictionary<uint, tbl_story>();
		public ref List<tbl_story> Table { get { return ref rows; } }
		public Loaded_story() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_story tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_story

}
