/*
 * Each time the object is enabled, loads an atlas prefab from Art_DownloadUI through the asset
 * bundle data. It assigns that atlas and m_spriteName to this object's UISprite. Nothing changes
 * when the UISprite or the prefab is missing.
 */
using UnityEngine;

public class DownloadTextUI : MonoBehaviour
{
	public string m_spriteName;

	void OnEnable()
	{
		SetSkin();
	}

    void SetSkin()
    {
        string downloadUIName = "DownloadTextUIAtlas_EN";
		// Each listed language, and any other, resolves to DownloadTextUIAtlas_EN, so the loaded
		// atlas name is the same whatever the language.
		switch (Singleton<Option>.Instance.m_currentLanguage) 
		{
		case Client.Enum.eLANGUAGE.EN:	downloadUIName = "DownloadTextUIAtlas_EN";	break;
		case Client.Enum.eLANGUAGE.KR:	downloadUIName = "DownloadTextUIAtlas_EN";	break;
		case Client.Enum.eLANGUAGE.GE:	downloadUIName = "DownloadTextUIAtlas_EN";	break;
		}



        UISprite uiSprite = gameObject.GetComponent<UISprite>();
        if (uiSprite != null)
        {
            string full_path = "Art_DownloadUI/" + downloadUIName;

            GameObject downloadUI = AssetBundles.Data.Load(full_path) as GameObject;
            if (downloadUI != null)
            {
                UIAtlas downloadUIAtlas = downloadUI.GetComponent<UIAtlas>();
                uiSprite.atlas = downloadUIAtlas;
                uiSprite.spriteName = m_spriteName;
            }
        }
    }
}
