// Stand-in for UnityEngine's Application (the engine is not rebuilt): an Android device whose paths and language come from ENGINE_* variables.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		// Stand-in API: set by Quit, read by the host to end its loop.
		public static bool quitRequested;

		public static void Quit()
		{
			quitRequested = true;
		}

		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static string identifier => "com.DefaultCompany.Game";

		public static bool isPlaying => true;

		public static int targetFrameRate { get; set; } = -1;

		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

		public static SystemLanguage systemLanguage => Enum.TryParse(Environment.GetEnvironmentVariable("ENGINE_LANGUAGE"), true, out SystemLanguage l) ? l : SystemLanguage.English;

		public static string streamingAssetsPath => Environment.GetEnvironmentVariable("ENGINE_STREAMING_ASSETS") ?? Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

		public static string persistentDataPath => Directory.CreateDirectory(Environment.GetEnvironmentVariable("ENGINE_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "engine-" + Environment.UserName)).FullName;

		public static string temporaryCachePath => Directory.CreateDirectory(Path.Combine(persistentDataPath, "Cache")).FullName;
	}
}
