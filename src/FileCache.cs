/*
 * Loads an AssetBundle inside a coroutine and reports the outcome through done, progress,
 * assetBundle and error, which callers poll after starting a load. Both coroutines reset that
 * state first. They then key a local cache on the URL's file name: a .version text file under the
 * documents cache folder records which version is stored beside the .asset file. The WWW path
 * downloads and saves the bytes when the stored version differs, and otherwise reads the saved
 * copy through a file URL. The raw zip path decompresses into the cache, then opens the bundle
 * from disk. Start creates the cache folder that both paths write into.
 */
using UnityEngine;
using System.IO;
using System.Collections;

public class FileCache : MonoBehaviour
{
	private const string STR_CACHE_FOLDER = "cache/";

	private bool m_done = false;
	private float m_progress = 0;
	private AssetBundle m_assetBundle = null;
	private string m_error = null;

	public bool done
	{
		get { return m_done; }
		set { m_done = value; }
	}


	public float progress
	{
		get { return m_progress; }
		set { m_progress = value; }
	}

	public AssetBundle assetBundle
	{
		get { return m_assetBundle; }
		set { m_assetBundle = value; }
	}


	public string error
	{
		get { return m_error; }
		set { m_error = value; }
	}	

	void Start () 
	{
		var folder = UtilFile.PathForDocumentsFile(STR_CACHE_FOLDER);
		if(Directory.Exists(folder) == false)
		{
			System.IO.Directory.CreateDirectory(folder);
		}	
	}

	//다운로드 또는 해당파일 캐싱된 경우만 번들 로드
	public void LoadFromFileCacheOrDownload(string url, int version)
	{
		StartCoroutine(Coroutine_WWWLoadFromFileCacheOrDownload(url, version));
	}

	//리소스 폴더 raw zip번들 로드
	//raw zip번들 예 : assets/bin/data/charactors/movies.unity3d.zip
	public void LoadFromRawZipBundle(string url, int version)
	{
		StartCoroutine(Coroutine_FileLoadFromRawZipBundle(url, version));
	}

	/// <summary>
	/// 패치후 다운로드(캐싱한)한 번들 로드
	/// 웹서버에 번들 업로드하는 경우에도 이 방법을 권장
	/// </summary>
	IEnumerator Coroutine_WWWLoadFromFileCacheOrDownload(string url, int version)
	{
		done = false;
		progress = 0;
		assetBundle = null;
		error = null;
		yield return null;

		string name = Path.GetFileNameWithoutExtension(url);

		// For a url ending in movies.unity3d.zip, the name is movies.unity3d, giving
		// cache/movies.unity3d.version and cache/movies.unity3d.asset.
		string versionName = Util.StringFormat("{0}{1}.version", STR_CACHE_FOLDER, name);
		name = Util.StringFormat("{0}{1}.asset", STR_CACHE_FOLDER, name);

		string curVersion = UtilFile.ReadStringFromFile(versionName);

		bool fromFile = false;
		// Both the stored version text and the cached file must be present and match. Otherwise
		// the bundle is fetched from the original url and then written over the cache.
		if (curVersion.Equals(version.ToString()) && UtilFile.Exists(name))
		{
			// 이미 다운로드 받은 파일이 있고, 수파트 버전이 같으면 파일 캐시에서 로드합니다. 
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				url = string.Format("file:///{0}", UtilFile.PathForDocumentsFile(name));
			}
			else
			{
				url = string.Format("file://{0}", UtilFile.PathForDocumentsFile(name));
			}
			fromFile = true;
		}

		WWW www = new WWW(url);
		while (!www.isDone)
		{
			progress = www.progress;
			yield return null;
		}
		progress = www.progress;
		error = www.error;
		// On error, done stays false and assetBundle stays null, so callers have to test error
		// rather than wait for done.
		if (!string.IsNullOrEmpty(www.error))
		{
			done = false;
		}
		else
		{
			assetBundle = www.assetBundle;

			// 파일 캐싱
			if (fromFile == false)
			{
				// The bytes are written before the version text, so the version only names a
				// cached file that has already been written.
				UtilFile.WriteByteArrayToFile(name, www.bytes);
				UtilFile.WriteStringToFile(versionName, version.ToString());
			}
			done = true;
		}
		if (www != null)
		{
			www.Dispose();
			www = null;
		}
	}

	IEnumerator Coroutine_FileLoadFromRawZipBundle(string url, int version)
	{
		done = false;
		progress = 0;
		assetBundle = null;
		error = null;
		yield return null;
		
		string name = Path.GetFileNameWithoutExtension(url);
		
		string versionName = Util.StringFormat("{0}{1}.version", STR_CACHE_FOLDER, name);
		name = Util.StringFormat("{0}{1}.asset", STR_CACHE_FOLDER, name);
		
		string curVersion = UtilFile.ReadStringFromFile(versionName);
		// With a matching version, the earlier extracted file is opened directly and nothing is
		// fetched.
		if (!curVersion.Equals(version.ToString()))
		{
			//압축 파일이 일치하지 않으면 리소스에서 임시폴더에 압축풀기
			WWW www = new WWW(url);
			while (!www.isDone)
			{
				progress = www.progress;
				yield return null;
			}
			
			progress = www.progress;
			error = www.error;
			if(!string.IsNullOrEmpty(www.error))
			{
				done = false;
			}
			else
			{
				// 파일 압축해제
				string filePath = UtilFile.PathForDocumentsFile(name);
				UtilFile.Decompress(filePath, www.bytes);
				UtilFile.WriteStringToFile(versionName, version.ToString());
			}
			
			if (www != null)
			{
				www.Dispose();
				www = null;
			}
		}
		
		//해당 번들 풀기
		string path2 = UtilFile.PathForDocumentsFile(name);
		// This is reached after both branches, including a download error, so done ends true here
		// whatever error holds.
		assetBundle = AssetBundle.CreateFromFile(path2);
		done = true;
	}
}
