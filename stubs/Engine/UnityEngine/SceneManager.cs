// Stand-in for UnityEngine.SceneManagement's SceneManager (the engine is not rebuilt): the load takes effect at the next Engine.Tick.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public enum LoadSceneMode
	{
		Single,
	}

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

		internal static void Loaded(int index) => sceneLoaded?.Invoke(new Scene { buildIndex = index }, LoadSceneMode.Single);
	}
}
