/*
 * Holds rank-point rows and a by-id lookup that AdjustKey builds in rows order: ids 1, 2, 1 give
 * two keys, with key 1 holding the first row.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_grade_point {
	    		public List<tbl_grade_point> rows = new List<tbl_grade_point>();
		public Dictionary<uint, tbl_grade_point> byKey = new Dictionary<uint, tbl_grade_point>();
		public ref List<tbl_grade_point> Table { get { return ref rows; } }
		public Loaded_grade_point() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_grade_point tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_grade_point

}
