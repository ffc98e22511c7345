/*
 * Each time the object is enabled, loads the prefab named by downloadUIName from Art_DownloadUI.
 * It then applies that prefab's UIAtlas and m_spriteName to this object's UISprite, and is skipped
 * if either the sprite or the prefab is absent.
 */
using UnityEngine;

public class DownloadUI : MonoBehaviour
{
	public string m_spriteName;

	public string downloadUIName = "DownloadUIAtlas";

	void OnEnable()
	{
		SetSkin();
	}

    void SetSkin()
    {
        UISprite uiSprite = gameObject.GetComponent<UISprite>();
        if (uiSprite != null)
        {
            string full_path = 
			"Art_DownloadUI/"+downloadUIName;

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
