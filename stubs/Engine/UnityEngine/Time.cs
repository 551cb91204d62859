// Stand-in for UnityEngine's Time (the engine is not rebuilt): frame time advanced by Engine.Tick; realtimeSinceStartup is the real clock.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		internal static readonly Stopwatch clock = Stopwatch.StartNew();

		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
		public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
	}
}
