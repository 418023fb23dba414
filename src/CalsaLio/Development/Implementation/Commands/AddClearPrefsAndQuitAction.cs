/*
 * Adds a developer action that wipes all PlayerPrefs and then quits the application.
 */
using UnityEngine;

namespace CalsaLio.Development.Implementation.Commands
{
    public class AddClearPrefsAndQuitAction : DevActionCommand
    {
        #region Methods

        protected override void AddCommand()
        {
            AddCustomAction("Clear player prefs and quit", ClearPrefsAndQuit);
        }

        private void ClearPrefsAndQuit()
        {
            PlayerPrefs.DeleteAll();
            // Application.Quit is ignored in the Unity Editor, so running there only clears the
            // prefs.
            Application.Quit();
        }

        #endregion
    }
}
