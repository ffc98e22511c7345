/*
 * Indexes main-card deck rows by map_id rather than id; when several rows share a map_id, byKey
 * reaches only the first of them in rows, while rows itself keeps them all.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_map_card_deck_by_main {
	    		public List<tbl_map_card_deck_by_main> rows = new List<tbl_map_card_deck_by_main>();
		public Dictionary<uint, tbl_map_card_deck_by_main> byKey = new Dictionary<uint, tbl_map_card_deck_by_main>();
		public Loaded_map_card_deck_by_main() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_map_card_deck_by_main tmp = rows[i];
				if(!byKey.ContainsKey(tmp.map_id)) {
					byKey.Add(tmp.map_id, tmp);
				}
			}
		}
	} // tbl_map_card_deck_by_main

}
