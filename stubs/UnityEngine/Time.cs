// Stand-in for the Unity engine: Time, advanced by EngineLoop each frame.
namespace UnityEngine
{
	public static class Time
	{
		static float m_timeScale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static int frameCount { get; internal set; }
		public static float timeScale { get { return m_timeScale; } set { m_timeScale = value < 0f ? 0f : value; } }
		internal static float levelStart;

		internal static void Advance(float seconds)
		{
			unscaledDeltaTime = seconds;
			unscaledTime += seconds;
			deltaTime = System.Math.Min(seconds, maximumDeltaTime) * m_timeScale;
			time += deltaTime;
		}

		internal static void Restart()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = levelStart = 0f;
			frameCount = 0;
			m_timeScale = 1f;
		}
	}
}
