/*
 * Reloads the gameplay scene behind the loading overlay. The command is retained while a coroutine
 * unloads any loaded gameplay scene and loads it again additively. The coroutine then makes it the
 * active scene, hides the overlay, releases the command and dispatches the scene-loaded signal.
 */
using System.Collections;
using CalsaLio.AsyncLoader;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
    public class LoadGameplayCommand : HCommand
    {
        [Inject] private IAsyncLoaderModel asyncLoader { get; set; }
        [Inject] private GameSceneLoadedSignal gameSceneLoaded { get; set; }
        
        public override void Execute()
        {
            // Retain keeps the command alive across the coroutine's frames until Release runs at
            // its end.
            Retain();
            CoroutineManager.StartCoroutine(ReloadGameplay());
        }
        
        private IEnumerator ReloadGameplay()
        {
            asyncLoader.TryShow(true);
            
            if (SceneUtils.IsSceneLoaded(SceneName.GAMEPLAY))
            {
                // Unloading is awaited first, so two gameplay scenes never exist together.
                yield return SceneManager.UnloadSceneAsync(SceneName.GAMEPLAY);
            }
            
            yield return SceneManager.LoadSceneAsync(SceneName.GAMEPLAY, LoadSceneMode.Additive);
            // As the active scene, it receives newly instantiated objects and supplies the
            // lighting settings.
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(SceneName.GAMEPLAY));
            asyncLoader.TryHide();
            Release();
            gameSceneLoaded.Dispatch();
        }
    }
}
