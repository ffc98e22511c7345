/*
 * Indexes rank rows by their byte id, so keys run from 0 to 255; AdjustKey walks rows in order and
 * keeps the first row for each id.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_grade {
	    		public List<tbl_grade> rows = new List<tbl_grade>();
		public Dictionary<byte, tbl_grade> byKey = new Dictionary<byte, tbl_grade>();
		public ref List<tbl_grade> Table { get { return ref rows; } }
		public Loaded_grade() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_grade tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_grade

}
