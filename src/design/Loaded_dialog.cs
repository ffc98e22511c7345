/*
 * Holds dialog rows and, once AdjustKey runs, a lookup by id and per-group lists; dialog_list and
 * Dialogs both return byGroup. AdjustKey clears both dictionaries and rebuilds them from rows on
 * each call.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_dialog {
	    public List<tbl_dialog> rows = new List<tbl_dialog>();
		public Dictionary<uint, tbl_dialog> byKey = new Dictionary<uint, tbl_dialog>();
		public Dictionary<uint, List<tbl_dialog>> byGroup = new Dictionary<uint, List<tbl_dialog>>();
		public ref List<tbl_dialog> Table { get { return ref rows; } }
		public Dictionary<uint, List<tbl_dialog>> dialog_list { get { return byGroup; } }
		public Dictionary<uint, List<tbl_dialog>> Dialogs { get { return byGroup; } }
		public Loaded_dialog() {
		}
		public void AdjustKey() {
			byKey.Clear();
			byGroup.Clear();
			
			for(int i = 0; i < rows.Count; i++) {
				tbl_dialog tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
				List<tbl_dialog> tmpList;
				// Group lists keep the order of rows and are not sorted: ids 9 then 4 in group 2
				// give byGroup[2] = [9, 4]. A duplicate id skipped by byKey still joins its group.
				if(byGroup.TryGetValue(tmp.group_id, out tmpList)) {
					tmpList.Add(tmp);
				}
				else {
					tmpList = new List<tbl_dialog>();
					tmpList.Add(tmp);
					byGroup.Add(tmp.group_id, tmpList);
				}
			}
		}
	} // tbl_dialog

}
