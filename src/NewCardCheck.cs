/*
 * Keeps a set of card ids as string keys in a dictionary and persists it as JSON in a local file
 * named by key. Load must run before IsNewCard, Add or Remove, because m_data is null until Load
 * either reads the file or creates an empty set.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

public class NewCardCheck : Singleton<NewCardCheck>
{
    string key = "NewCardCheck";

    public class Data
    {
        public Dictionary<string, string> 		m_dicCard = new Dictionary<string, string>();
    }

    public Data m_data
    {
        get;
        set;
    }

    public bool IsNewCard(uint cardId)
    {
        string key = cardId.ToString();
        // Presence of the key alone marks the card; the stored value is just the same id string.
        return m_data.m_dicCard.ContainsKey(key);
    }

    public void Add(uint cardId)
    {
        string key = cardId.ToString();

        // Adding an id that is already present is ignored. Add and Remove change only memory, so
        // Save must follow for the change to persist.
        if (!m_data.m_dicCard.ContainsKey(key))
        {
            m_data.m_dicCard.Add(key, key);
        }
    }

    public void Remove(uint cardId)
    {
        string key = cardId.ToString();

        if (m_data.m_dicCard.ContainsKey(key))
        {
            m_data.m_dicCard.Remove(key);
        }
    }

    public void Load()
    {
        string text = UtilFile.ReadStringFromFile (key, string.Empty, false);
        
        // With no saved text, an empty set is created and written at once, so the file exists
        // after the first Load.
        if (string.IsNullOrEmpty(text))
        {
            Init();
            Save();
        }
        else
        {
            m_data = JsonReader.Deserialize<Data> (text);
        }
    }

    public void Save()
    {
        string text = JsonWriter.Serialize ((object)m_data);
        UtilFile.WriteStringToFile (key, text, false);
    }

    void Init()
    {
        m_data = new Data();
    }
}
