/*
 * Loads the service text table into a dictionary keyed by Text_id and keeps only the current
 * language's column. The column name is "Text_" plus the lower-cased eLANGUAGE name, e.g. KR reads
 * Text_kr, so a language change takes effect only after Load runs again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class TableServiceText : Singleton<TableServiceText>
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

        TextAsset textData = Resources.Load("Data_Common/Service_text") as TextAsset;

        // Clearing first lets a reload after a language change replace every row.
        Unload();

        tableEx.LoadTable(textData.bytes);

        for (int i=0; i< tableEx.GetLength(); i++)
        {
            Data addData = new Data();

            addData.Text_id = tableEx.GetString("Text_id",i);
            addData.Text = tableEx.GetString("Text_" + Singleton<Option>.instance.m_currentLanguage.ToString().ToLower(), i);

            // Rows whose id is empty or reads NULL in any letter case are skipped; a duplicate id
            // makes Dictionary.Add throw.
            if (!string.IsNullOrEmpty(addData.Text_id) && !addData.Text_id.ToUpper().Equals("NULL"))
            {
                m_dicData.Add(addData.Text_id, addData);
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
        public string Text_id;
        public string Text;
    }

}
