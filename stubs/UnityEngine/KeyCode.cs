// Stand-in for the Unity engine: KeyCode, the engine's key numbers.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27, A = 97, Q = 113, S = 115
	}
}
