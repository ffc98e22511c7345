// The game server stand-in: the design requests (version list, table rows) answered from Data/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Api;
using design;

namespace StandInServer
{
	/// <summary>
	/// The version list names every data file that has a reply RMI (Design_Res.Sender.ResDesign_tbl_X), with
	/// its position as id, version 1 and the file's time, kept in ServerState.DesignVersions; ReqGetDesignTable(id) sends that table's rows.
	/// </summary>
	public class DesignService : Design_Req.RmiInterface
	{
		private readonly ServerHost m_host;
		private readonly DesignData m_design;
		private readonly List<tbl_modified_table> m_versions;

		public DesignService(ServerHost host, DesignData design, ServerState state)
		{
			m_versions = state.DesignVersions;
			m_host = host;
			m_design = design;
			foreach (MethodInfo method in typeof(Design_Res.Sender).GetMethods())
			{
				string name = method.Name.StartsWith("ResDesign_") ? method.Name.Substring("ResDesign_".Length) : null;
				string file = name == null ? null : Path.Combine(design.Dir, name + ".json");
				if (file != null && File.Exists(file))
				{
					tbl_modified_table row = new tbl_modified_table();
					row.id = (uint)(m_versions.Count + 1);
					row.version = 1;
					row.table_name = name;
					row.update_time = File.GetLastWriteTimeUtc(file);
					m_versions.Add(row);
				}
			}
		}

		public bool ReqDesignVersion(IRmiContext context)
		{
			return m_host.Design.ResDesignVersion(context, m_versions);
		}

		public bool ReqGetDesignTable(IRmiContext context, int id)
		{
			if (id < 1 || id > m_versions.Count)
			{
				return m_host.Design.ResError(context, Common.EErrorCode.Invalid_Design_Data);
			}
			MethodInfo send = typeof(Design_Res.Sender).GetMethod("ResDesign_" + m_versions[id - 1].table_name);
			Type listType = send.GetParameters()[1].ParameterType;
			return (bool)send.Invoke(m_host.Design, new object[] { context, m_design.Rows(m_versions[id - 1].table_name, listType) });
		}
	}
}
