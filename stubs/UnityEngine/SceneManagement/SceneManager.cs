// Stands in for the Unity engine: scenes are not written, so loading one prints and keeps its name.
namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static string loadedScene { get; private set; }

		public static void LoadScene(string sceneName) {
			loadedScene = sceneName;
			System.Console.WriteLine("Loading scene " + sceneName);
		}
	}
}
