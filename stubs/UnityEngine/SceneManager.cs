// Stands in for the Unity engine's scene loading, which can't run here: the host loads the scene
// asked for at the end of the current step.
namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The scenes in build order, which the host sets, and the one asked for in this step.
		internal static string[] build;
		internal static string requested;

		public static void LoadScene (string sceneName) {
			requested = sceneName;
		}

		public static void LoadScene (int sceneBuildIndex) {
			requested = build[sceneBuildIndex];
		}
	}
}
