// Stand-in for the Unity engine: PlayerPrefs, kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, string> strings = new Dictionary<string, string>();
			public Dictionary<string, int> ints = new Dictionary<string, int>();
		}

		static Store store;
		static string storePath;

		static Store Data
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (store == null || path != storePath)
				{
					storePath = path;
					store = File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) ?? new Store() : new Store();
				}
				return store;
			}
		}

		public static void Save() { File.WriteAllText(storePath ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonConvert.SerializeObject(Data)); }

		static void Remove(Store s, string key) { s.strings.Remove(key); s.ints.Remove(key); }

		/// <summary>
		/// Every setter and DeleteKey writes the whole JSON file at once, while Unity keeps changes
		/// in memory until Save is called or the application quits normally.
		/// </summary>
		public static void SetString(string key, string value) { Store s = Data; Remove(s, key); s.strings[key] = value; Save(); }
		public static void SetInt(string key, int value) { Store s = Data; Remove(s, key); s.ints[key] = value; Save(); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static bool HasKey(string key) { Store s = Data; return s.strings.ContainsKey(key) || s.ints.ContainsKey(key); }
		public static void DeleteKey(string key) { Remove(Data, key); Save(); }
	}
}
