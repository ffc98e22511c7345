/*
 * Keeps the shared patch settings and progress in static fields. It turns the server's version
 * listing into PatchData entries and starts the download coroutine that DOWNLOAD_METHOD selects on
 * a caller's MonoBehaviour.
 */
using design;
using UnityEngine;

namespace AssetBundles
{
	public class Data
	{
		public const string ZIP_EXTENTION = ".zip";

		public static WWW www = null;
		/// <summary>
		/// Any value other than Cache_CompressedBundle takes the file-cache download path in
		/// DownloadPatch.
		/// </summary>
		public static DownloadType DOWNLOAD_METHOD = DownloadType.Local_RawZipBundle;

		/// <summary>
		/// DownloadingBar.Update reads this every frame as its sprite fill amount.
		/// </summary>
		public static float progress = 0f;

		public static Object Load(string path)
		{
			return PrefabPlay.Load(path);
		}


		/// <summary>
		/// Split html data, return patch target list
		/// </summary>
		public static PatchData[] ReadVersion(string html)
		{
			PatchData[] assets = new PatchData[0];
			string[] lines = html.Split(new string[] { "\n", "\r\n", "\r" }, System.StringSplitOptions.RemoveEmptyEntries);

			foreach (string line in lines)
			{
				// Each line must be version||path||size. For example, 3||ui.unity3d||2048 gives
				// version 3, path ui.unity3d and size 2048. A line with any other field count is
				// skipped.
				string[] data = line.Split(new string[] { "||" }, System.StringSplitOptions.None);
				if (data.Length == 3)
				{
					PatchData newAsset = new PatchData();
					// The TryParse result is ignored, so a non-numeric version or size becomes 0.
					int.TryParse(data[0], out newAsset.version);
					newAsset.path = data[1];
					int.TryParse(data[2], out newAsset.size);
					Util.AddArray(ref assets, newAsset);
				}
			}

			return assets;
		}

		public static void DownloadPatch(MonoBehaviour mono)
		{
			if (DOWNLOAD_METHOD == DownloadType.Cache_CompressedBundle)
			{
				mono.StartCoroutine(PrefabPlay.DownloadPatch(mono.gameObject));
			}
			else
			{
				mono.StartCoroutine(PrefabPlay.DownloadPatchFileCache(mono.gameObject));
			}
		}
	}
}
