/*
 * Holds reward-pack rows plus two indexes rebuilt by AdjustKey: byKey maps each id to its first
 * row, and byGroup gathers every row of a group_id in rows order.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_reward_pack {
	    public List<tbl_reward_pack> rows = new List<tbl_reward_pack>();
		public Dictionary<uint, tbl_reward_pack> byKey = new Dictionary<uint, tbl_reward_pack>();
		public Dictionary<uint, List<tbl_reward_pack>> byGroup = new Dictionary<uint, List<tbl_reward_pack>>();
		public ref List<tbl_reward_pack> Table { get { return ref rows; } }
		public Loaded_reward_pack() {
		}
		public void AdjustKey() {
			byKey.Clear();
			byGroup.Clear();
			
			for(int i = 0; i < rows.Count; i++) {
				tbl_reward_pack tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
				List<tbl_reward_pack> tmpList;
				// The first row of a group creates its list and later rows append to it, so rows a
				// then b of group 4 give byGroup[4] = [a, b].
				if(byGroup.TryGetValue(tmp.group_id, out tmpList)) {
					tmpList.Add(tmp);
				}
				else {
					tmpList = new List<tbl_reward_pack>();
					tmpList.Add(tmp);
					byGroup.Add(tmp.group_id, tmpList);
				}
			}
		}
	} // tbl_reward_pack

}
