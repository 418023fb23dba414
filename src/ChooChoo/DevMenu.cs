/*
 * Holds two serializable developer flags for inspector editing.
 */
namespace ChooChoo {
    using System;

    [Serializable]
    public class DevMenu {
        public bool AlwaysPlayTutorial;
        public bool GhostMode;
    }
}
