/*
 * Editor helpers for visibility config: list or add missing element types, and count or remove
 * duplicates.
 */
using System.Collections.Generic;

namespace CalsaLio.GameplayUI.Config
{
    public interface IGameplayUIVisibilityConfigEditor
    {
        List<GameplayUIElementType> GetMissingItems();
        void AddMissingItems();
        void RemoveDuplicates();
        int DuplicatesCount();
    }
}
