/*
 * Keeps each loaded design table as a list plus a lookup built from it. Datas is filled or
 * replaced first, through the field or the ref Table alias, and AdjustKey must then be called to
 * rebuild ids, and for cards group_ids, from the list. Lookups see nothing new until it runs. Each
 * extra getter, such as Dict, Buffs or dic, returns the same dictionary or list object, not a
 * copy.
 */
using System;
using System.Collections.Generic;
using Api;
using Common;

#pragma warning disable 162


namespace design
{
	public class Loaded_attendance
	{
		/// <summary>
		/// Datas is the source; ids is derived from it and matches it only after AdjustKey.
		/// </summary>
		public List<tbl_attendance> Datas = new List<tbl_attendance>();
		public Dictionary<UInt32, tbl_attendance> ids = new Dictionary<UInt32, tbl_attendance>();
		public ref List<tbl_attendance> Table { get { return ref Datas; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			// Clearing instead of replacing keeps dictionary references already handed out valid,
			// and entries from an earlier call are dropped first, so rows removed from Datas
			// disappear. If Datas has been set to null, ids is emptied and then Datas.Count
			// throws.
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_attendance data = Datas[i];
				// On a duplicate id the first row in list order wins and later ones are skipped,
				// so no exception is thrown. For ids 3, 3, 4 the lookup holds the first 3 and the
				// 4.
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}
			}
		}
	}

	public class Loaded_card
	{
		public List<tbl_card> Datas = new List<tbl_card>();
		public Dictionary<UInt32, tbl_card> ids = new Dictionary<UInt32, tbl_card>();
		public Dictionary<byte, List<tbl_card>> group_ids = new Dictionary<byte, List<tbl_card>>();
		public ref List<tbl_card> Table { get { return ref Datas; } }
		/// <summary>
		/// Dict, baseValue and idList return the same ids dictionary and Datas list objects, so a
		/// change made through any of them shows in all.
		/// </summary>
		public Dictionary<UInt32, tbl_card> Dict { get { return ids; } }
		public List<tbl_card> idList { get { return Datas; } }
		public Dictionary<UInt32, tbl_card> baseValue { get { return ids; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			// group_ids is rebuilt alongside ids. Its lists are new on each run, so a group list
			// taken before the call keeps its old contents.
			group_ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_card data = Datas[i];
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}

				// Grouping does not skip duplicate ids. For A (id 5, group 1), B (id 5, group 2)
				// and C (id 7, group 1), ids holds A and C, while group_ids maps 1 to [A, C] and 2
				// to [B].
				List<tbl_card> group_ids_card;
				if (group_ids.TryGetValue(data.group_id, out group_ids_card))
				{
					group_ids_card.Add(data);
				}
				else
				{
					group_ids_card = new List<tbl_card>();
					group_ids_card.Add(data);
					group_ids.Add(data.group_id, group_ids_card);
				}
			}
		}
	}

	public class Loaded_card_buff
	{
		public List<tbl_card_buff> Datas = new List<tbl_card_buff>();
		public Dictionary<UInt32, tbl_card_buff> ids = new Dictionary<UInt32, tbl_card_buff>();
		public ref List<tbl_card_buff> Table { get { return ref Datas; } }
		/// <summary>
		/// Buffs and table are both the ids dictionary; lowercase table differs from Table, which
		/// is the Datas list.
		/// </summary>
		public Dictionary<UInt32, tbl_card_buff> Buffs { get { return ids; } }
		public Dictionary<UInt32, tbl_card_buff> table { get { return ids; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_card_buff data = Datas[i];
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}
			}
		}
	}

	public class Loaded_card_deck_buff
	{
		public List<tbl_card_deck_buff> Datas = new List<tbl_card_deck_buff>();
		public Dictionary<UInt32, tbl_card_deck_buff> ids = new Dictionary<UInt32, tbl_card_deck_buff>();
		public ref List<tbl_card_deck_buff> Table { get { return ref Datas; } }
		/// <summary>
		/// buffs and dic return ids, and list returns Datas.
		/// </summary>
		public Dictionary<UInt32, tbl_card_deck_buff> buffs { get { return ids; } }
		public List<tbl_card_deck_buff> list { get { return Datas; } }
		public Dictionary<UInt32, tbl_card_deck_buff> dic { get { return ids; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_card_deck_buff data = Datas[i];
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}
			}
		}
	}

	public class Loaded_card_deck_buff_by_condition
	{
		public List<tbl_card_deck_buff_by_condition> Datas = new List<tbl_card_deck_buff_by_condition>();
		public Dictionary<UInt32, tbl_card_deck_buff_by_condition> ids = new Dictionary<UInt32, tbl_card_deck_buff_by_condition>();
		public ref List<tbl_card_deck_buff_by_condition> Table { get { return ref Datas; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_card_deck_buff_by_condition data = Datas[i];
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}
			}
		}
	}

	public class Loaded_card_grade_max_value
	{
		/// <summary>
		/// This table has no Table alias, and its lookup is keyed by prefix_id rather than id.
		/// </summary>
		public List<tbl_card_grade_max_value> Datas = new List<tbl_card_grade_max_value>();
		public Dictionary<UInt32, tbl_card_grade_max_value> ids = new Dictionary<UInt32, tbl_card_grade_max_value>();

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_card_grade_max_value data = Datas[i];
				// Rows sharing a prefix_id keep only the first in list order.
				if (!ids.ContainsKey(data.prefix_id))
				{
					ids.Add(data.prefix_id, data);
				}
			}
		}
	}

	public class Loaded_card_level
	{
		public List<tbl_card_level> Datas = new List<tbl_card_level>();
		public Dictionary<UInt32, tbl_card_level> ids = new Dictionary<UInt32, tbl_card_level>();
		public ref List<tbl_card_level> Table { get { return ref Datas; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_card_level data = Datas[i];
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}
			}
		}
	}

	public class Loaded_card_prefix
	{
		public List<tbl_card_prefix> Datas = new List<tbl_card_prefix>();
		public Dictionary<UInt32, tbl_card_prefix> ids = new Dictionary<UInt32, tbl_card_prefix>();
		public ref List<tbl_card_prefix> Table { get { return ref Datas; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_card_prefix data = Datas[i];
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}
			}
		}
	}

	public class Loaded_card_skill
	{
		public List<tbl_card_skill> Datas = new List<tbl_card_skill>();
		public Dictionary<UInt32, tbl_card_skill> ids = new Dictionary<UInt32, tbl_card_skill>();
		public ref List<tbl_card_skill> Table { get { return ref Datas; } }
		/// <summary>
		/// table and dataArray both return the ids dictionary.
		/// </summary>
		public Dictionary<UInt32, tbl_card_skill> table { get { return ids; } }
		public Dictionary<UInt32, tbl_card_skill> dataArray { get { return ids; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_card_skill data = Datas[i];
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}
			}
		}
	}

	public class Loaded_card_skill_area
	{
		public List<tbl_card_skill_area> Datas = new List<tbl_card_skill_area>();
		public Dictionary<UInt32, tbl_card_skill_area> ids = new Dictionary<UInt32, tbl_card_skill_area>();
		public ref List<tbl_card_skill_area> Table { get { return ref Datas; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_card_skill_area data = Datas[i];
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}
			}
		}
	}

	public class Loaded_card_type
	{
		public List<tbl_card_type> Datas = new List<tbl_card_type>();
		public Dictionary<UInt32, tbl_card_type> ids = new Dictionary<UInt32, tbl_card_type>();
		public ref List<tbl_card_type> Table { get { return ref Datas; } }
		/// <summary>
		/// card_types is the ids dictionary under another name.
		/// </summary>
		public Dictionary<UInt32, tbl_card_type> card_types { get { return ids; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_card_type data = Datas[i];
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}
			}
		}
	}

	public class Loaded_character
	{
		public List<tbl_character> Datas = new List<tbl_character>();
		public Dictionary<UInt32, tbl_character> ids = new Dictionary<UInt32, tbl_character>();
		public ref List<tbl_character> Table { get { return ref Datas; } }
		/// <summary>
		/// character_list is the ids dictionary under another name.
		/// </summary>
		public Dictionary<UInt32, tbl_character> character_list { get { return ids; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_character data = Datas[i];
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}
			}
		}
	}

	public class Loaded_common_value
	{
		public List<tbl_common_value> Datas = new List<tbl_common_value>();
		public Dictionary<UInt32, tbl_common_value> ids = new Dictionary<UInt32, tbl_common_value>();
		public ref List<tbl_common_value> Table { get { return ref Datas; } }

		// key를 보정한다.
		public void AdjustKey()
		{
			ids.Clear();
			for (int i = 0; i < Datas.Count; ++i)
			{
				tbl_common_value data = Datas[i];
				if (!ids.ContainsKey(data.id))
				{
					ids.Add(data.id, data);
				}
			}
		}
	}
}
