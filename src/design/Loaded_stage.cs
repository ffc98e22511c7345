/*
 * Holds stage rows with byKey by id and byGroup listing each group_id's rows in rows order, both
 * rebuilt by AdjustKey. The properties are aliases: List and stage_list return rows, Dict and
 * Stages return byKey, and GroupDict and map_list return byGroup.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_stage {
	    public List<tbl_stage> rows = new List<tbl_stage>();
		public Dictionary<uint, tbl_stage> byKey = new Dictionary<uint, tbl_stage>();
		public Dictionary<uint, List<tbl_stage>> byGroup = new Dictionary<uint, List<tbl_stage>>();
		public ref List<tbl_stage> Table { get { return ref rows; } }
		public List<tbl_stage> List { get { return rows; } }
		public Dictionary<uint, List<tbl_stage>> GroupDict { get { return byGroup; } }
		public Dictionary<uint, tbl_stage> Dict { get { return byKey; } }
		public Dictionary<uint, List<tbl_stage>> map_list { get { return byGroup; } }
		public List<tbl_stage> stage_list { get { return rows; } }
		public Dictionary<uint, tbl_stage> Stages { get { return byKey; } }
		public Loaded_stage() {
		}
		public void AdjustKey() {
			byKey.Clear();
			byGroup.Clear();
			
			for(int i = 0; i < rows.Count; i++) {
				tbl_stage tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
				List<tbl_stage> tmpList;
				// Group lists are not sorted; stages with ids 12 then 11 in group 1 give
				// byGroup[1] = [12, 11].
				if(byGroup.TryGetValue(tmp.group_id, out tmpList)) {
					tmpList.Add(tmp);
				}
				else {
					tmpList = new List<tbl_stage>();
					tmpList.Add(tmp);
					byGroup.Add(tmp.group_id, tmpList);
				}
			}
		}
	} // tbl_stage

}
