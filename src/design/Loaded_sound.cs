/*
 * Stores sound rows and a by-id lookup; DicTable and dic both return that same byKey dictionary,
 * so both are empty until AdjustKey runs and both change together.
 */
using System.Collections.Generic;
using design;

namespace design
{
    public class Loaded_sound {
	    		public List<tbl_sound> rows = new List<tbl_sound>();
		public Dictionary<uint, tbl_sound> byKey = new Dictionary<uint, tbl_sound>();
		public ref List<tbl_sound> Table { get { return ref rows; } }
		public Dictionary<uint, tbl_sound> DicTable { get { return byKey; } }
		public Dictionary<uint, tbl_sound> dic { get { return byKey; } }
		public Loaded_sound() {
		}
		public void AdjustKey() {
			byKey.Clear();
			for(int i = 0; i < rows.Count; i++) {
				tbl_sound tmp = rows[i];
				if(!byKey.ContainsKey(tmp.id)) {
					byKey.Add(tmp.id, tmp);
				}
			}
		}
	} // tbl_sound

}
