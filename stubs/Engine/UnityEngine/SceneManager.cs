// Stand-in for UnityEngine.SceneManagement's SceneManager (the engine is not rebuilt): the load takes effect at the next Engine.Tick.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
	}
}
