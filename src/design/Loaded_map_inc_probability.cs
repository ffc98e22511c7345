/*
 * Keeps this table's rows and a by-id lookup that AdjustKey rebuilds from scratch on each call; an
 * empty rows list leaves byKey empty.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_map_inc_probability {
	    		public List<tbl_map_inc_probability> rows = new List<tbl_map_inc_probability>();
		public Dictionary<uint, tbl_map_inc_probability> byKey = new Dictionary<uint, tbl_map_inc_probability>();
		public Loaded_map_inc_probability() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_map_inc_probability tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_map_inc_probability

}
