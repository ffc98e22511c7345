/*
 * Loads the font table from Resources/Data_Common/Font_Data through the shared TableLoader into a
 * dictionary keyed by Font_id. Each row gives one font name per language column, and MultiFont
 * uses this table to choose a label's font.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TableFontData : Singleton<TableFontData>
{
    private Dictionary<string, Data> m_dicData = new Dictionary<string, Data>();

    public int Count()
    {
        return m_dicData.Count;
    }

    public Data GetData(string Id)
    {
        Data data;

        if (m_dicData.TryGetValue(Id, out data) == true)
        {
            return data;
        }

        return null;
    }

    public void Load()
    {
        TableLoader tableEx = Singleton<TableLoader>.instance;

        TextAsset textData = Resources.Load("Data_Common/Font_Data") as TextAsset;

        // Clearing first makes a repeated Load replace the old rows instead of throwing on keys
        // left from the earlier load.
        Unload();

        tableEx.LoadTable(textData.bytes);

        for (int i=0; i< tableEx.GetLength(); i++)
        {
            Data addData = new Data();

            addData.Font_id = tableEx.GetString("Font_id",i);
            addData.Font_en = tableEx.GetString("Font_en",i);
            addData.Font_kr = tableEx.GetString("Font_kr",i);
            addData.Font_ge = tableEx.GetString("Font_ge",i);

            // Rows whose id is empty or reads NULL in any letter case are skipped; two rows with
            // the same id make Dictionary.Add throw.
            if (!string.IsNullOrEmpty(addData.Font_id) && !addData.Font_id.ToUpper().Equals("NULL"))
            {
                m_dicData.Add(addData.Font_id, addData);
			}
        }

        tableEx.Clear();
    }

    public void Unload()
    {
        m_dicData.Clear();
    }

    public class Data
    {
		public string Font_id;
		public string Font_en;
		public string Font_kr;
		public string Font_ge;
	}
}
