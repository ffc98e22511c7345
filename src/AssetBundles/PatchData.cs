/*
 * Describes one patchable bundle by version, path and size, and memoizes the objects loaded from
 * its AssetBundle per path until UnLoad clears them.
 */
using UnityEngine;
using System.Collections.Generic;
using design;

namespace AssetBundles
{
	public class PatchData
	{
		public int version;
		public string path = string.Empty;
		public int size;
		public bool cache = true;
		public AssetBundle asset;
			
		private Dictionary<string, Object> cachedAssets = new Dictionary<string, Object>();
		
		//리소스 파일을 cachedAssets에 저장
		public Object Load(string path, string ext)
		{
			// The cache is keyed by path alone, so a later call with a different ext returns the
			// first object. A null result is cached too.
			if (cachedAssets.ContainsKey(path))
				return cachedAssets[path];

			Object res = null;
			if (string.Compare(ext, ".prefab", System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				//프리팹은 반드시 타입을 지정해줘야 함!
				res = asset.Load(path, typeof(GameObject));
				cachedAssets.Add(path, res);
				if (res != null)
				{
					Util.Log(asset + " : " + path);
				}
				return res;
			}
			else if (string.Compare(ext, ".txt", System.StringComparison.OrdinalIgnoreCase) == 0)
			{
				res = asset.Load(path, typeof(TextAsset));
				cachedAssets.Add(path, res);
				return res;
			}

			res = asset.Load(path, typeof(Object));
			cachedAssets.Add(path, res);
			return res;			
		}

		public void UnLoad()
		{
			cachedAssets.Clear();
			// Passing true also unloads objects already loaded from the bundle, so objects that
			// Load handed out no longer hold their assets.
			asset.Unload(true);
		}
	}
}
