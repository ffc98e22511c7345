/*
 * Keeps starting-card rows and a lookup built by AdjustKey that is keyed on card_id, not id; if
 * two rows name card 3, byKey[3] holds the first and the second stays only in rows.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_default_card {
	    		public List<tbl_default_card> rows = new List<tbl_default_card>();
		public Dictionary<uint, tbl_default_card> byKey = new Dictionary<uint, tbl_default_card>();
		public Loaded_default_card() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_default_card tmp = rows[i];
				if(!byKey.ContainsKey(tmp.card_id)) {
					byKey.Add(tmp.card_id, tmp);
				}
			}
		}
	} // tbl_default_card

}
