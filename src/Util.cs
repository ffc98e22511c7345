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
}
