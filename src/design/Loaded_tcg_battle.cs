/*
 * Stores TCG battle rows and a by-id lookup; AdjustKey has to run after rows are filled, because
 * byKey starts empty and does not follow later changes to rows.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_tcg_battle {
	    		public List<tbl_tcg_battle> rows = new List<tbl_tcg_battle>();
		public Dictionary<uint, tbl_tcg_battle> byKey = new Dictionary<uint, tbl_tcg_battle>();
		public ref List<tbl_tcg_battle> Table { get { return ref rows; } }
		public Loaded_tcg_battle() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_tcg_battle tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_tcg_battle

}
