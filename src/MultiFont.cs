/*
 * On each enable, swaps an NGUI label's bitmap font for the one listed for the current language.
 * Awake records the label's starting font name as the lookup key into TableFontData, and ApplyFont
 * loads that table the first time it is found empty. The chosen font is loaded from Resources when
 * it matches the starting name, and from AssetBundles.Data otherwise.
 */
using UnityEngine;
using System;

public class MultiFont : MonoBehaviour
{
    private UILabel _uiLabel;
    private string _fontName;

    void Awake()
    {
        _uiLabel = GetComponent<UILabel>();
        // Captured only once, so later ApplyFont calls still look up the row for the original font
        // even after bitmapFont has changed.
        _fontName = _uiLabel.bitmapFont.name;
    }

    string GetSelectFontName()
    {
        TableFontData.Data data = Singleton<TableFontData>.instance.GetData(_fontName);
        
        if(data == null)
        {
            return null;
        }
        switch(Singleton<Option>.instance.m_currentLanguage)
        {
            case Client.Enum.eLANGUAGE.EN:return data.Font_en;
            case Client.Enum.eLANGUAGE.KR: return data.Font_kr;
            case Client.Enum.eLANGUAGE.GE: return data.Font_ge;
            // Any language other than the three listed falls back to the Korean column.
            default: return data.Font_kr;
        }
    }

    public void ApplyFont()
    {
        if (Singleton<TableFontData>.instance.Count() == 0)
        {
            Singleton<TableFontData>.instance.Load();
        }

        string selectFontName = GetSelectFontName();

        // A missing table row or an empty column leaves the current font untouched.
        if (string.IsNullOrEmpty(selectFontName))
        {
            return;
        }

        if (selectFontName.Equals(_fontName))
        {
            GameObject font = Resources.Load("Fonts/" + selectFontName) as GameObject;

            _uiLabel.bitmapFont = font.GetComponent<UIFont>();
        }
        else
        {
            GameObject font = AssetBundles.Data.Load("Fonts/" + selectFontName) as GameObject;

            _uiLabel.bitmapFont = font.GetComponent<UIFont>();
        }


        
    }

    void OnEnable()
    {
        ApplyFont();
    }
}
