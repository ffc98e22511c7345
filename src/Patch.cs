/*
 * Runs the startup patch. Start fetches version.html from the per-platform patch URL and compares
 * it with the listing saved after the last successful patch to total the bytes to fetch. It then
 * hands off to AssetBundles.Data.DownloadPatch. The On handlers set step and maxStep, which
 * DownloadingCount displays. OnPatchComplete with an empty state saves the new listing and loads
 * the menu scene. Any other state opens a popup offering quit or retry, and retry reruns the whole
 * version check.
 */
using System.Collections;
using design;
using UnityEngine;

public class Patch : SingletonMonoBehaviour<Patch>
{
	public static string buildTarget = "Android";
	
	private int m_step = 1;
	private int m_maxStep = 0;
	
	public static string patchURL
	{
		get
		{
			return DontDestroy<SendPacket>.instance.patchUrl + "/" + buildTarget + "/";
		}
	}

	public int maxStep
	{
		get
		{
			return m_maxStep;
		}
	}

	public int step
	{
		get
		{
			return m_step;
		}
	}

	private string m_patchTarget;
	private string m_cachingVersion;
	private int m_patchTotalSize;

	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// 2147483648 bytes is 2 GB. The L suffix is required because the value exceeds int range
		// by one.
		Caching.maximumAvailableDiskSpace = 2147483648L;//2GB
		StartCoroutine(PatchVersionCheck());
	}

	IEnumerator PatchVersionCheck()
	{
		//version.html 파일 받기
		WWW www = new WWW(patchURL + "version.html");
		yield return www;
		if(!string.IsNullOrEmpty(www.error))
		{
			OnPatchComplete(www.error);
			yield break;
		}
		m_patchTarget = www.text;

		// The saved listing is written only by SaveCachingVersionData on a successful patch, so it
		// reflects the last completed patch.
		LoadCachingVersionData();

		// 패치 타겟 목록만들기
		AssetBundles.PatchData[] patchClients = AssetBundles.Data.ReadVersion(m_patchTarget);
		// 현재의 버전 정보
		AssetBundles.PatchData[] cachingClients = AssetBundles.Data.ReadVersion(m_cachingVersion);

		// 전체 패치 사이즈 계산
		m_patchTotalSize = 0;
		for(int i = 0; i < patchClients.Length; ++i)
		{
			bool findClient = false;
			for(int j = 0; j < cachingClients.Length; ++j)
			{
				// 클라이언트 목록에서 찾았다.
				if(patchClients[i].path.Equals(cachingClients[j].path))
				{
					// A path found in both listings counts only when versions differ. For example,
					// old 2 against new 3 with size 500 adds 500, and equal versions add nothing.
					if(patchClients[i].version != cachingClients[j].version)
						m_patchTotalSize += patchClients[i].size;

					findClient = true;

					break;
				}
			}

			// 클라이언트 목록에서 못찾았다, 새로 추가된 파일
			if(!findClient)
				m_patchTotalSize += patchClients[i].size;
		}

		Util.Log("m_patchTotalSize:" + m_patchTotalSize);

		StartDownloadPatch();
	}

	void LoadCachingVersionData()
	{
		m_cachingVersion = UtilFile.ReadStringFromFile("CachingVersion");
	}

	void SaveCachingVersionData()
	{
		UtilFile.WriteStringToFile("CachingVersion", m_patchTarget);
	}

	void StartDownloadPatch()
	{
		AssetBundles.Data.DownloadPatch(this);
	}

	void Update()
	{
		if(AssetBundles.Data.www == null)
			return;
	}

	void OnPatchStart(int count)
	{
		m_maxStep = count;
	}
	
	void OnDownStart(string path)
	{
	}
	
	void OnDownComplete(int index)
	{
		// index is zero-based. The step is clamped so the display never exceeds maxStep.
		m_step = index + 1;
		if(m_step > m_maxStep)
			m_step = m_maxStep;
	}
	
	void OnPatchComplete(string state)
	{
		if(state == string.Empty)
		{
			Util.Log("Success OnPatchComplete");
			SaveCachingVersionData();
			Application.LoadLevel("AdventureMenu");
		}
		else
		{
			Util.LogWarning("Error OnPatchComplete:" + state);
			DontDestroy<PopupManager>.instance.OpenPopupDefault("Popup_00007", "Popup_00008", () => { Application.Quit(); }, 
				() => 
				{
					DontDestroy<PopupManager>.instance.ClosePopup(); 
					StartCoroutine(PatchVersionCheck()); 
				}, "Popup_00009", "Popup_00010");
		}
	}
}
