/*
 * Unloads the splash scene if it is loaded, then starts loading the gameplay UI scene additively,
 * without waiting on either operation.
 */
using CalsaLio.Strange;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
    public class LoadGameplayUICommand : HCommand
    {
        public override void Execute()
        {
            if (SceneManager.GetSceneByName(SceneName.SPLASH).isLoaded)
            {
                SceneManager.UnloadSceneAsync(SceneName.SPLASH);
            }
            SceneManager.LoadSceneAsync(SceneName.GAMEPLAY_UI, LoadSceneMode.Additive);
        }
    }
}
