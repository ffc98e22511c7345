/*
 * Stores ranking-reward rows and a by-id lookup; AdjustKey clears byKey first, so calling it twice
 * gives the same result instead of a duplicate-key error from Add.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_ranking_reward {
	    		public List<tbl_ranking_reward> rows = new List<tbl_ranking_reward>();
		public Dictionary<uint, tbl_ranking_reward> byKey = new Dictionary<uint, tbl_ranking_reward>();
		public ref List<tbl_ranking_reward> Table { get { return ref rows; } }
		public Loaded_ranking_reward() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_ranking_reward tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_ranking_reward

}
