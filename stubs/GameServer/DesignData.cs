// The game server stand-in: the design tables, one JSON file a table in Data/ (a list of rows with the fields of design.tbl_X).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using design;

namespace StandInServer
{
	public class DesignData
	{
		private readonly string m_dir;
		private readonly Dictionary<string, object> m_tables = new Dictionary<string, object>();

		public DesignData(string dir)
		{
			m_dir = dir;
		}

		public string Dir { get { return m_dir; } }

		/// <summary>The rows of Data/name.json as the given list type (List&lt;design.tbl_X&gt;).</summary>
		public object Rows(string name, Type listType)
		{
			object rows;
			if (!m_tables.TryGetValue(name, out rows))
			{
				rows = Newtonsoft.Json.JsonConvert.DeserializeObject(File.ReadAllText(Path.Combine(m_dir, name + ".json")), listType);
				m_tables[name] = rows;
			}
			return rows;
		}

		public List<T> Rows<T>()
		{
			return (List<T>)Rows(typeof(T).Name, typeof(List<T>));
		}

		public int Common(Common.ECommonValue id)
		{
			tbl_common_value row = Rows<tbl_common_value>().FirstOrDefault(r => r.id == (uint)id);
			return row == null ? 0 : row.value;
		}

		public tbl_card Card(uint id)
		{
			return Rows<tbl_card>().FirstOrDefault(r => r.id == id);
		}

		public tbl_stage Stage(uint id)
		{
			return Rows<tbl_stage>().FirstOrDefault(r => r.id == id);
		}
	}
}
