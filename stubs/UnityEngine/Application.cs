// Stand-in for the Unity engine: Application. Data folders come from ENGINE_DATA_PATH (default: "EngineData" beside the
// program): persistentDataPath is its "persistent" folder, dataPath its "data" folder. The platform is Android and the
// system language comes from ENGINE_LANGUAGE (a SystemLanguage name) or the culture of the process.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static readonly List<string> levels = new List<string>();

		static string Folder(string sub)
		{
			string root = Environment.GetEnvironmentVariable("ENGINE_DATA_PATH");
			if (string.IsNullOrEmpty(root)) root = Path.Combine(AppContext.BaseDirectory, "EngineData");
			string path = Path.Combine(root, sub);
			Directory.CreateDirectory(path);
			return path.Replace('\\', '/');
		}

		public static string persistentDataPath { get { return Folder("persistent"); } }
		public static string dataPath { get { return Folder("data"); } }
		public static string temporaryCachePath { get { return Folder("cache"); } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("ENGINE_LANGUAGE");
				if (!string.IsNullOrEmpty(env) && Enum.TryParse(env, true, out SystemLanguage l)) return l;
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "ko": return SystemLanguage.Korean;
					case "ja": return SystemLanguage.Japanese;
					case "zh": return SystemLanguage.Chinese;
					case "de": return SystemLanguage.German;
					case "fr": return SystemLanguage.French;
					case "es": return SystemLanguage.Spanish;
					case "it": return SystemLanguage.Italian;
					case "ru": return SystemLanguage.Russian;
					case "pt": return SystemLanguage.Portuguese;
					case "en": return SystemLanguage.English;
					// Any other culture gives Unknown here, though Unity's enum names many more
					// languages.
					default: return SystemLanguage.Unknown;
				}
			}
		}

		public static string loadedLevelName { get; private set; } = "";
		/// <summary>
		/// Index in the order levels were first loaded, or -1 before any; Unity gives the scene's
		/// index in the build settings.
		/// </summary>
		public static int loadedLevel { get { return levels.IndexOf(loadedLevelName); } }
		public static bool isLoadingLevel { get; internal set; }

		internal static void SetLoadedLevel(string name)
		{
			if (name.Length > 0 && !levels.Contains(name)) levels.Add(name);
			loadedLevelName = name;
		}

		public static void LoadLevel(string name) { EngineLoop.LoadLevel(name, false); }
		public static AsyncOperation LoadLevelAsync(string name) { return EngineLoop.LoadLevel(name, true); }

		/// <summary>
		/// Only writes the URL to the log; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		public static void Quit()
		{
			if (EngineLoop.Quitting) return;
			EngineLoop.Quitting = true;
			foreach (MonoBehaviour b in EngineLoop.behaviours.ToArray())
				if (!b.destroyed && b.go != null && b.go.running) EngineLoop.Call(b, "OnApplicationQuit");
		}
	}

	public enum RuntimePlatform
	{
		IPhonePlayer = 8, Android = 11
	}


	public enum SystemLanguage
	{
		Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown
	}
}
