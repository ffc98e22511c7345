using design;

/// <summary>
/// Class containing the design text information.
/// </summary>
public class DesignText : Singleton<DesignText>
{
    /// <summary>
    /// Gets the text of the specified index.
    /// </summary>
    /// <returns>The text.</returns>
    public string GetText(uint index)
    {
        // Returns null both when the dictionary is empty and when index is absent, so callers must
        // handle null.
        if (Singleton<DesignTable>.Instance.LoadedObjects.Tbl_Text.DicTable.Count == 0)
        {
            return null;
        }

        if (!Singleton<DesignTable>.Instance.LoadedObjects.Tbl_Text.DicTable.ContainsKey(index))
        {
            return null;
        }
        // The current language value is used as the position in the text array, so a language past
        // its last entry throws.
        return Singleton<DesignTable>.Instance.LoadedObjects.Tbl_Text.DicTable[index].text[(int)Option.Instance.m_currentLanguage];
    }

    /// <summary>
    /// Gets the text type.
    /// </summary>
    /// <returns>The text type.</returns>
    public string GetTextType(string index, sbyte value)
    {
        // This lookup has no ContainsKey check, so an unknown index is not turned into a null
        // result as it is in the other getters.
        System.Collections.Generic.List<tbl_text_type> type_list = Singleton<DesignTable>.Instance.LoadedObjects.Tbl_TextType.DicTable[index];
    	for (int i = 0; i < type_list.Count; i++)
    	{
    		// The first entry whose value_id equals value wins, and later duplicates are never
    		// reached.
    		if (type_list[i].value_id == value)
    		{
    			return type_list[i].text[(int)Option.Instance.m_currentLanguage];
    		}
    	}
    	// Returns an empty string, not null, when no entry matches.
    	return string.Empty;
    }

    /// <summary>
    /// Gets the sound text.
    /// </summary>
    /// <returns>The sound text.</returns>
    public string GetSoundText(uint index)
    {
        if (Singleton<DesignTable>.Instance.LoadedObjects.Tbl_Sound.DicTable.Count == 0)
        {
            return null;
        }

        if (!Singleton<DesignTable>.Instance.LoadedObjects.Tbl_Sound.DicTable.ContainsKey(index))
        {
            return null;
        }
        // This returns the file field rather than localized text, so it does not depend on the
        // current language.
        return Singleton<DesignTable>.Instance.LoadedObjects.Tbl_Sound.DicTable[index].file;
    }

    /// <summary>
    /// Gets the error title.
    /// </summary>
    /// <returns>The error title.</returns>
    public string GetErrorTitle(uint index)
    {
        // No separate empty check is needed here, because ContainsKey is false on an empty
        // dictionary and null is returned.
        if (Singleton<DesignTable>.Instance.LoadedObjects.Tbl_ErrorMessage.DicTable.ContainsKey(index))
        {
            return Singleton<DesignTable>.Instance.LoadedObjects.Tbl_ErrorMessage.DicTable[index].title[(int)Option.Instance.m_currentLanguage];
        }
        return null;
    }

    /// <summary>
    /// Gets the error message.
    /// </summary>
    /// <returns>The error message.</returns>
    /// <param name="index">Index.</param>
    public string GetErrorMessage(uint index)
    {
        // Uses the same lookup as GetErrorTitle but reads the message array, indexed by the
        // current language.
        if (Singleton<DesignTable>.Instance.LoadedObjects.Tbl_ErrorMessage.DicTable.ContainsKey(index))
        {
            return Singleton<DesignTable>.Instance.LoadedObjects.Tbl_ErrorMessage.DicTable[index].message[(int)Option.Instance.m_currentLanguage];
        }
        return null;
    }
}
