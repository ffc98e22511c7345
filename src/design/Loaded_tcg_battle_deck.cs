/*
 * Stores TCG battle deck rows, keyed by id once AdjustKey runs. Table returns a reference to rows,
 * so code can replace the whole list, and AdjustKey then has to be called again.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_tcg_battle_deck {
	    		public List<tbl_tcg_battle_deck> rows = new List<tbl_tcg_battle_deck>();
		public Dictionary<uint, tbl_tcg_battle_deck> byKey = new Dictionary<uint, tbl_tcg_battle_deck>();
		public ref List<tbl_tcg_battle_deck> Table { get { return ref rows; } }
		public Loaded_tcg_battle_deck() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_tcg_battle_deck tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_tcg_battle_deck

}
