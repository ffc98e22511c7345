// Stand-in for the Unity engine: Input. No device is attached: nothing is touched or pressed except a key that
// the caller of EngineLoop presses for one frame (EngineLoop.PressKey) and the pointer it holds at a screen point,
// pressed or released (EngineLoop.Pointer): the button "Fire1", mousePosition and one touch follow it frame by frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static Vector3 pointerAt, lastPosition;
		static bool pointerPressed, held, wasHeld;

		internal static void Pointer(Vector3 screenPoint, bool pressed) { pointerAt = screenPoint; pointerPressed = pressed; }
		internal static void BeginFrame(HashSet<KeyCode> pressed)
		{
			down.UnionWith(pressed);
			wasHeld = held; held = pointerPressed;
			lastPosition = mousePosition; mousePosition = pointerAt;
		}
		internal static void EndFrame() { down.Clear(); }
		internal static void Reset() { EndFrame(); Pointer(Vector3.zero, false); held = wasHeld = false; mousePosition = lastPosition = Vector3.zero; }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetButton(string buttonName) { return buttonName == "Fire1" && held; }
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && held && !wasHeld; }
		public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && !held && wasHeld; }
		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return held || wasHeld ? 1 : 0; } }
		public static Touch[] touches
		{
			get
			{
				if (touchCount == 0) return new Touch[0];
				TouchPhase phase = !wasHeld ? TouchPhase.Began : !held ? TouchPhase.Ended : mousePosition != lastPosition ? TouchPhase.Moved : TouchPhase.Stationary;
				return new[] { new Touch { position = new Vector2(mousePosition.x, mousePosition.y), phase = phase } };
			}
		}
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }
}
