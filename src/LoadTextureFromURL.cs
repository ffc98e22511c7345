using System.Collections;
using UnityEngine;

/// <summary>
/// Downloads a picture and shows it on the UITexture of the same object. A failed download
/// leaves the texture as it was.
/// </summary>
public class LoadTextureFromURL : MonoBehaviour
{
	public void LoadTexture(string url)
	{
		if (string.IsNullOrEmpty(url))
		{
			return;
		}
		StartCoroutine(Download(url));
	}

	private IEnumerator Download(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			UITexture target = GetComponent<UITexture>();
			if (target != null)
			{
				target.mainTexture = www.texture;
			}
		}
		www.Dispose();
	}
}
