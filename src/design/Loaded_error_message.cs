/*
 * Stores error-message rows and a by-id lookup that AdjustKey rebuilds and DicTable exposes;
 * DicTable stays empty until AdjustKey runs, and a repeated id keeps the first row seen.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_error_message {
	    		public List<tbl_error_message> rows = new List<tbl_error_message>();
		public Dictionary<uint, tbl_error_message> byKey = new Dictionary<uint, tbl_error_message>();
		public ref List<tbl_error_message> Table { get { return ref rows; } }
		public Dictionary<uint, tbl_error_message> DicTable { get { return byKey; } }
		public Loaded_error_message() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_error_message tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_error_message

}
