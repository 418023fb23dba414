/*
 * Scene helpers that check whether a scene with a given name is loaded, and that load the next
 * scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Utils {
	public static class SceneUtils {
		/// <summary>
		/// Only the name is compared, so any loaded scene with that name counts as a match.
		/// </summary>
		public static bool IsSceneLoaded(string sceneName) {
			for (var i = 0; i < SceneManager.sceneCount; i++) {
				if (SceneManager.GetSceneAt(i).name == sceneName) {
					return true;
				}
			}

			return false;
		}

		public static void LoadNextScene() {
			Scene currentlyActiveScene = SceneManager.GetActiveScene();
			// Clamping keeps the index on the last build scene, so on the last scene this reloads
			// it; e.g. index 4 of 5 scenes stays 4.
			int targetSceneIndex = Mathf.Clamp(currentlyActiveScene.buildIndex + 1, 0, SceneManager.sceneCountInBuildSettings - 1);
			if (targetSceneIndex >= SceneManager.sceneCountInBuildSettings) {
				targetSceneIndex = SceneManager.sceneCountInBuildSettings;
			}
			SceneManager.LoadScene(targetSceneIndex);
		}
	}
}
