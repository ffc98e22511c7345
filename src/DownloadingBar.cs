using UnityEngine;

/// <summary>
/// 다운로딩 프로그레스 바
/// </summary>
public class DownloadingBar : MonoBehaviour
{
	UISprite thisSp;

	public DownloadingBar()
	{

	}
	
	// Use this for initialization
	void Start ()
	{
		thisSp = GetComponent<UISprite>();
		thisSp.fillAmount = 0.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (thisSp != null)
		{
			// Mirrors the shared static progress every frame, so the bar shows whichever download
			// last set it.
			thisSp.fillAmount = AssetBundles.Data.progress;
		}
	}	
}
