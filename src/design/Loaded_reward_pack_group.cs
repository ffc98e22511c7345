/*
 * Stores reward-pack-group rows and a by-id lookup built by AdjustKey, which skips any row whose
 * id is already present, so an id that appears twice resolves to its earlier row.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_reward_pack_group {
	    		public List<tbl_reward_pack_group> rows = new List<tbl_reward_pack_group>();
		public Dictionary<uint, tbl_reward_pack_group> byKey = new Dictionary<uint, tbl_reward_pack_group>();
		public ref List<tbl_reward_pack_group> Table { get { return ref rows; } }
		public Loaded_reward_pack_group() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_reward_pack_group tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_reward_pack_group

}
