/*
 * Holds text-type rows, a by-id lookup and lists grouped by a string group_id, all rebuilt by
 * AdjustKey; DicTable returns the grouped lists rather than byKey.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_text_type {
	    public List<tbl_text_type> rows = new List<tbl_text_type>();
		public Dictionary<uint, tbl_text_type> byKey = new Dictionary<uint, tbl_text_type>();
		public Dictionary<string, List<tbl_text_type>> byGroup = new Dictionary<string, List<tbl_text_type>>();
		public ref List<tbl_text_type> Table { get { return ref rows; } }
		public Dictionary<string, List<tbl_text_type>> DicTable { get { return byGroup; } }
		public Loaded_text_type() {
		}
		public void AdjustKey() {
			byKey.Clear();
			byGroup.Clear();
			
			for(int i = 0; i < rows.Count; i++) {
				tbl_text_type tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
				List<tbl_text_type> tmpList;
				// Dictionary does not accept a null key, so every row needs a group_id. Lists keep
				// rows order: types a then b in group "x" give byGroup["x"] = [a, b].
				if(byGroup.TryGetValue(tmp.group_id, out tmpList)) {
					tmpList.Add(tmp);
				}
				else {
					tmpList = new List<tbl_text_type>();
					tmpList.Add(tmp);
					byGroup.Add(tmp.group_id, tmpList);
				}
			}
		}
	} // tbl_text_type

}
