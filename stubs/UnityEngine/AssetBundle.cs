// Stand-in for the Unity engine: AssetBundle (its art is not here: Load gives one blank placeholder per bundle, asset
// name and type, kept as Resources keeps its placeholders, so a host or test fills it once) and Caching (downloads
// kept under Application.temporaryCachePath/Bundles).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static AssetBundle CreateFromFile(string path)
		{
			return File.Exists(path) ? new AssetBundle { name = Path.GetFileNameWithoutExtension(path) } : null;
		}
		public Object Load(string name, Type type)
		{
			string key = this.name + "/" + name + "|" + type.FullName;
			if (loaded.TryGetValue(key, out Object o) && o) return o;
			return loaded[key] = Resources.Placeholder(name, type);
		}
		public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static bool enabled { get; set; } = true;
		public static long maximumAvailableDiskSpace { get; set; } = 4L * 1024 * 1024 * 1024;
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

		internal static string FileFor(string url, int version)
		{
			byte[] h = SHA1.HashData(Encoding.UTF8.GetBytes(url + "#" + version));
			return Path.Combine(folder, Convert.ToHexString(h));
		}
	}
}
