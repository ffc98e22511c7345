/*
 * Holds map rows with two indexes built by AdjustKey: byKey by id, and byGroup listing each
 * group_id's rows in rows order. List and list return the rows list itself and dic returns byKey,
 * so they show AdjustKey's results directly.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_map {
	    		public List<tbl_map> rows = new List<tbl_map>();
		public Dictionary<uint, tbl_map> byKey = new Dictionary<uint, tbl_map>();
		public Dictionary<uint, List<tbl_map>> byGroup = new Dictionary<uint, List<tbl_map>>();
		public ref List<tbl_map> Table { get { return ref rows; } }
		public List<tbl_map> List { get { return rows; } }
		public List<tbl_map> list { get { return rows; } }
		public Dictionary<uint, tbl_map> dic { get { return byKey; } }
		public Loaded_map() {
		}
		public void AdjustKey() {
			byKey.Clear();
			byGroup.Clear();
			
			for(int i = 0; i < rows.Count; i++) {
				tbl_map tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
				List<tbl_map> tmpList;
				if(byGroup.TryGetValue(tmp.group_id, out tmpList)) {
					tmpList.Add(tmp);
				}
				else {
					tmpList = new List<tbl_map>();
					tmpList.Add(tmp);
					byGroup.Add(tmp.group_id, tmpList);
				}
			}
		}
	} // tbl_map

}
