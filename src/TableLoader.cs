using System.Collections.Generic;

/// <summary>
/// Reads a shipped text table: tab-separated lines, the first one naming the columns. Cells are read
/// by column name and row, rows counting from 0 after the header.
/// </summary>
public class TableLoader : Singleton<TableLoader>
{
	private Dictionary<string, int> m_columns = new Dictionary<string, int>();
	private List<string[]> m_rows = new List<string[]>();

	public void LoadTable(byte[] bytes)
	{
		Clear();
		string text = new System.IO.StreamReader(new System.IO.MemoryStream(bytes), System.Text.Encoding.UTF8, true).ReadToEnd();
		string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
		string[] header = lines[0].Split('\t');
		for (int i = 0; i < header.Length; i++)
		{
			m_columns[header[i].Trim()] = i;
		}
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Length > 0)
			{
				m_rows.Add(lines[i].Split('\t'));
			}
		}
	}

	public int GetLength()
	{
		return m_rows.Count;
	}

	/// <summary>
	/// Null for a column the header doesn't name; an empty string for a cell past the row's end.
	/// </summary>
	public string GetString(string column, int row)
	{
		int index;
		if (!m_columns.TryGetValue(column, out index))
		{
			return null;
		}
		string[] cells = m_rows[row];
		return (index < cells.Length) ? cells[index] : string.Empty;
	}

	public void Clear()
	{
		m_columns.Clear();
		m_rows.Clear();
	}
}
