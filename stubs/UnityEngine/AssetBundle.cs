// Stand-in for the Unity engine: AssetBundle (its art is not here: Load gives a blank placeholder named after the asset)
// and Caching (downloads kept under Application.temporaryCachePath/Bundles).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		public Object mainAsset { get { return Load(name); } }

		public static AssetBundle CreateFromFile(string path)
		{
			return File.Exists(path) ? new AssetBundle { name = Path.GetFileNameWithoutExtension(path) } : null;
		}
		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			return new AssetBundleCreateRequest { assetBundle = binary == null ? null : new AssetBundle(), m_done = true };
		}

		public bool Contains(string name) { return true; }
		public Object Load(string name) { return Load(name, typeof(Object)); }
		public Object Load(string name, Type type) { return Resources.Placeholder(name, type); }
		public AssetBundleRequest LoadAsync(string name, Type type) { return new AssetBundleRequest { asset = Load(name, type), m_done = true }; }
		public Object[] LoadAll() { return new Object[0]; }
		public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle { get; internal set; }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static bool enabled { get; set; } = true;
		public static long maximumAvailableDiskSpace { get; set; } = 4L * 1024 * 1024 * 1024;
		public static int expirationDelay { get; set; } = 150 * 24 * 3600;
		static string folder { get { return Path.Combine(Application.temporaryCachePath, "Bundles"); } }

		public static long spaceOccupied
		{
			get
			{
				long n = 0;
				if (Directory.Exists(folder)) foreach (string f in Directory.GetFiles(folder)) n += new FileInfo(f).Length;
				return n;
			}
		}
		public static long spaceFree { get { return maximumAvailableDiskSpace - spaceOccupied; } }

		internal static string FileFor(string url, int version)
		{
			byte[] h = SHA1.HashData(Encoding.UTF8.GetBytes(url + "#" + version));
			return Path.Combine(folder, Convert.ToHexString(h));
		}
		public static bool IsVersionCached(string url, int version) { return File.Exists(FileFor(url, version)); }
		public static bool CleanCache()
		{
			if (Directory.Exists(folder)) Directory.Delete(folder, true);
			return true;
		}
	}
}
