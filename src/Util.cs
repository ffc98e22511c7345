using UnityEngine;

public static class Util
{
	public static void Assert(bool condition, string message)
	{
		if (!condition)
		{
			Debug.LogError(message);
		}
	}

	public static void Log(string message)
	{
		Debug.Log(message);
	}

	private static System.Random s_random = new System.Random();

	/// <summary>
	/// The one builder the screens share to put texts together; read as pStringBuilder, STRING_BUILDER
	/// and s_stringBuilder. Each user empties it first.
	/// </summary>
	public static System.Text.StringBuilder pStringBuilder = new System.Text.StringBuilder();

	public static System.Text.StringBuilder STRING_BUILDER { get { return pStringBuilder; } }

	public static System.Text.StringBuilder s_stringBuilder { get { return pStringBuilder; } }

	/// <summary>
	/// The first object named name under parent (parent itself not included), searched depth first,
	/// inactive objects included; null when there is none.
	/// </summary>
	public static GameObject FindChildObject(this GameObject parent, string name)
	{
		foreach (Transform child in parent.transform)
		{
			if (child.name == name)
			{
				return child.gameObject;
			}
			GameObject found = FindChildObject(child.gameObject, name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	public static void InitTransform(this Transform t)
	{
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
	}

	public static string StringFormat(string format, params object[] args)
	{
		return string.Format(format, args);
	}

	public static bool ByteToBool(byte value)
	{
		return value != 0;
	}

	public static void AddArray<T>(ref T[] array, T item)
	{
		System.Array.Resize(ref array, array.Length + 1);
		array[array.Length - 1] = item;
	}

	public static T ToEnum<T>(string value)
	{
		return (T)System.Enum.Parse(typeof(T), value);
	}

	/// <summary>
	/// A deep copy of a [Serializable] object, made by serializing it.
	/// </summary>
	public static T CopyData<T>(T source)
	{
		using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			formatter.Serialize(stream, source);
			stream.Position = 0;
			return (T)formatter.Deserialize(stream);
		}
	}

	/// <summary>
	/// A float from min (inclusive) to max (exclusive).
	/// </summary>
	public static float Rand(float min, float max)
	{
		return min + (float)s_random.NextDouble() * (max - min);
	}

	/// <summary>
	/// Picks count different entries of source[0..sourceSize) at random into result; returns how many
	/// it picked (at most sourceSize).
	/// </summary>
	public static int RandArrayInt(int[] result, int count, int[] source, int sourceSize)
	{
		int[] pool = new int[sourceSize];
		System.Array.Copy(source, pool, sourceSize);
		int picked = 0;
		for (; picked < count && picked < sourceSize; picked++)
		{
			int index = s_random.Next(picked, sourceSize);
			result[picked] = pool[index];
			pool[index] = pool[picked];
		}
		return picked;
	}

	/// <summary>
	/// An int from min to max (both inclusive) other than except.
	/// </summary>
	public static int RandExceptInt(int min, int max, int except)
	{
		return RandExceptIntArray(min, max, new int[] { except }, 1);
	}

	/// <summary>
	/// An int from min to max (both inclusive) that none of except[0..exceptCount) holds.
	/// </summary>
	public static int RandExceptIntArray(int min, int max, int[] except, int exceptCount)
	{
		System.Collections.Generic.List<int> values = new System.Collections.Generic.List<int>();
		for (int value = min; value <= max; value++)
		{
			if (System.Array.IndexOf(except, value, 0, exceptCount) < 0)
			{
				values.Add(value);
			}
		}
		return values[s_random.Next(values.Count)];
	}

	/// <summary>
	/// True with a chance of percent out of 100.
	/// </summary>
	public static bool IsProbability100(float percent)
	{
		return s_random.NextDouble() * 100.0 < percent;
	}

	/// <summary>
	/// True with a chance of probability out of 100,000,000.
	/// </summary>
	public static bool IsProbability100000000(uint probability)
	{
		return s_random.Next(100000000) < probability;
	}

	/// <summary>
	/// The next time, from now on, that falls on dayOfWeek at hour:minute:second.
	/// </summary>
	public static System.DateTime GetScheduleDate(System.DayOfWeek dayOfWeek, int hour, int minute, int second)
	{
		System.DateTime now = System.DateTime.Now;
		System.DateTime date = now.Date.AddDays(((int)dayOfWeek - (int)now.DayOfWeek + 7) % 7).Add(new System.TimeSpan(hour, minute, second));
		return (date <= now) ? date.AddDays(7) : date;
	}

	public static System.DateTime DateTimeParse(string value)
	{
		return System.DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The first directory of a path, e.g. "Art_TCG" for "Art_TCG/Card/DD_card_base_prefab"; empty
	/// when the path names no directory.
	/// </summary>
	public static string GetFirstDirectory(string path)
	{
		int index = path.IndexOfAny(new char[] { '/', '\\' });
		return (index < 0) ? string.Empty : path.Substring(0, index);
	}

	public static void ChangeLayersRecursively(Transform t, string layerName)
	{
		t.gameObject.layer = LayerMask.NameToLayer(layerName);
		foreach (Transform child in t)
		{
			ChangeLayersRecursively(child, layerName);
		}
	}

	/// <summary>
	/// Gives every material under obj (obj included) the shader named shaderName; obj may be null
	/// (DialogCharacter passes its character before one is shown).
	/// </summary>
	public static void ChangeShader(GameObject obj, string shaderName)
	{
		if (obj == null)
		{
			return;
		}
		Shader shader = Shader.Find(shaderName);
		foreach (Material material in GetMaterials(obj))
		{
			material.shader = shader;
		}
	}

	/// <summary>
	/// Gives every material under obj (obj included) the shader of its shader's name found anew, as
	/// objects loaded from a bundle need; obj may be null.
	/// </summary>
	public static void RefreshShader(GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		foreach (Material material in GetMaterials(obj))
		{
			Shader shader = Shader.Find(material.shader.name);
			if (shader != null)
			{
				material.shader = shader;
			}
		}
	}

	private static System.Collections.Generic.List<Material> GetMaterials(GameObject obj)
	{
		System.Collections.Generic.List<Material> materials = new System.Collections.Generic.List<Material>();
		if (obj.renderer != null)
		{
			foreach (Material material in obj.renderer.materials)
			{
				if (material != null)
				{
					materials.Add(material);
				}
			}
		}
		foreach (Transform child in obj.transform)
		{
			materials.AddRange(GetMaterials(child.gameObject));
		}
		return materials;
	}

	public static void LogWarning(object message)
	{
		Debug.LogWarning(message);
	}

	public static void LogError(object message)
	{
		Debug.LogError(message);
	}

	public static void LogPacket(string message)
	{
		Debug.Log(message);
	}

	/// <summary>
	/// Returns condition; logs message as an error when it is false.
	/// </summary>
	public static bool AssertIf(bool condition, string message)
	{
		if (condition == false)
		{
			Debug.LogError(message);
		}
		return condition;
	}

	/// <summary>
	/// True when a cheat tool runs on this machine: a process whose name holds one of CHEAT_PROCESS_NAMES.
	/// </summary>
	public static bool CheckCheatProcess()
	{
		foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
		{
			try
			{
				string name = process.ProcessName.ToLowerInvariant();
				foreach (string cheat in CHEAT_PROCESS_NAMES)
				{
					if (name.Contains(cheat))
					{
						return true;
					}
				}
			}
			catch (System.InvalidOperationException)
			{
				// The process ended while the list was read.
			}
		}
		return false;
	}

	private static readonly string[] CHEAT_PROCESS_NAMES = { "cheat", "gameguardian", "speedhack" };
}
