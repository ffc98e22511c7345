// Stand-in for the Unity engine: Resources. A TextAsset comes from the files in the "Resources" folder beside the
// program (tried as named and with .txt/.bytes/.csv/.json/.xml); an asset that isn't shipped (prefabs, textures, fonts)
// is a blank placeholder named after its path (a GameObject template, unless another type is asked for).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] extensions = { "", ".txt", ".bytes", ".csv", ".json", ".xml" };
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static string folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + systemTypeInstance.FullName;
			if (loaded.TryGetValue(key, out Object o) && o) return o;
			if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset))
				foreach (string ext in extensions)
				{
					string file = Path.Combine(folder, path + ext);
					if (File.Exists(file)) return loaded[key] = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(path) };
				}
			return loaded[key] = Placeholder(path, systemTypeInstance);
		}

		internal static Object Placeholder(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object) || type == typeof(GameObject)) return new GameObject(name, false);
			if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type)) return null;
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_done = true }; }
	}

	public class TextAsset : Object
	{
		readonly byte[] m_bytes;

		public TextAsset() : this(new byte[0]) { }
		internal TextAsset(byte[] bytes) { m_bytes = bytes; }

		public byte[] bytes { get { return m_bytes; } }
		public string text { get { return WWW.Decode(m_bytes); } }
		public override string ToString() { return text; }
	}
}
