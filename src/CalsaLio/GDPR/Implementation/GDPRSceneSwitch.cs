/*
 * Unloads the GDPR scene and starts loading the core scene, both asynchronously.
 */
using UnityEngine.SceneManagement;

namespace CalsaLio.GDPR.Implementation
{
	public static class GDPRSceneSwitch
	{
		public static void LoadCoreScene()
		{
			SceneManager.UnloadSceneAsync("GDPRScene");
			SceneManager.LoadSceneAsync("Core");
		}
	}
}
