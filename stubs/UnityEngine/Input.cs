// Stand-in for the Unity engine: Input. No device is attached: nothing is touched or pressed except a key that
// the caller of EngineLoop presses for one frame (EngineLoop.PressKey).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly Touch[] noTouches = new Touch[0];

		internal static void BeginFrame(HashSet<KeyCode> pressed) { up.Clear(); down.UnionWith(pressed); }
		internal static void EndFrame() { up.Clear(); up.UnionWith(down); down.Clear(); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKeyDown(string name) { return System.Enum.TryParse(name, true, out KeyCode k) && GetKeyDown(k); }
		public static bool GetKey(string name) { return System.Enum.TryParse(name, true, out KeyCode k) && GetKey(k); }
		public static bool GetKeyUp(string name) { return System.Enum.TryParse(name, true, out KeyCode k) && GetKeyUp(k); }
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static bool GetButtonUp(string buttonName) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return noTouches; } }
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
