// The game server stand-in: its data, one JSON file a table in Data/ (a list of rows with the public fields of design.tbl_X; shop: Common.ShopInfo; tbl_notice: game.tbl_notice).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
				Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings { ContractResolver = new FieldsOnly() };
				rows = Newtonsoft.Json.JsonConvert.DeserializeObject(File.ReadAllText(Path.Combine(m_dir, name + ".json")), listType, settings);
				m_tables[name] = rows;
			}
			return rows;
		}

		public List<T> Rows<T>(string name = null)
		{
			return (List<T>)Rows(name ?? typeof(T).Name, typeof(List<T>));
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

	/// <summary>Rows are read by their public fields only (the records' alias properties return by reference).</summary>
	public class FieldsOnly : Newtonsoft.Json.Serialization.DefaultContractResolver
	{
		protected override List<MemberInfo> GetSerializableMembers(Type type)
		{
			return type.GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>().ToList();
		}
	}
}
