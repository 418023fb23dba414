/*
 * Config asset listing visibility data for each gameplay UI element type, with editor helpers that
 * keep the list complete and free of duplicates. A new asset gets one entry per enum value except
 * Empty. OnValidate reports duplicates as an error and missing types as a warning, and the editor
 * interface can append missing entries or drop duplicates. Runtime lookups go through
 * GetElementVisibilityByType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Utils.Attributes;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    [CreateAssetMenu(menuName = "CalsaLio/UI/GameplayUIVisibilityConfig", fileName = "GameplayUIVisibilityConfig.asset")]
    public class GameplayUIVisibilityConfig : AbstractConfig, IGameplayUIVisibilityConfigEditor
    {
        [ArrayElementTitle("type")]
        [SerializeField] private List<GameplayUIElementVisibilityData> visibilityDataList = CreateForEachType();

        private void OnValidate()
        {
            // The editor methods are explicit interface implementations, so they are reached only
            // through a cast to the interface.
            var duplicatesCount = ((IGameplayUIVisibilityConfigEditor) this).DuplicatesCount();
            if (duplicatesCount > 0)
            {
                Debug.LogErrorFormat(this, "[GameplayUIVisibilityConfig] {0} duplicated elements in list",
                    duplicatesCount);
            }

            var missingItems = ((IGameplayUIVisibilityConfigEditor) this).GetMissingItems();
            if (missingItems.Any())
            {
                var missedItemsString = string.Join(", ",
                    missingItems.Select(x => x.ToString()).ToArray());
                Debug.LogWarningFormat(this, "[GameplayUIVisibilityConfig] Missing elements: {0}", missedItemsString);
            }
        }

        /// <summary>
        /// Returns the first entry for the type, or the default value when the list has none.
        /// </summary>
        public GameplayUIElementVisibilityData GetElementVisibilityByType(GameplayUIElementType type)
        {
            return visibilityDataList.FirstOrDefault(x => x.Type == type);
        }
        
        private static List<GameplayUIElementVisibilityData> CreateForEachType()
        {
            var result = new List<GameplayUIElementVisibilityData>();
            // Enum.GetValues lists values sorted by numeric value, which sets the order of the
            // default list.
            var values = (GameplayUIElementType[])Enum.GetValues(typeof(GameplayUIElementType));
            foreach (var item in values)
            {
                //Empty type is used as default value and should be ignored
                if (item != GameplayUIElementType.Empty)
                {
                    result.Add(new GameplayUIElementVisibilityData(item));
                }
            }
            return result;
        }

        List<GameplayUIElementType> IGameplayUIVisibilityConfigEditor.GetMissingItems()
        {
            // Except works as a set difference, so each missing type appears once; with types A,
            // B, C and list entries A, A, C, it returns just B.
            var values = Enum.GetValues(typeof(GameplayUIElementType)).Cast<GameplayUIElementType>().ToList();
            values.Remove(GameplayUIElementType.Empty);
            var enumeratedItems = visibilityDataList.Select(x => x.Type);
            return values.Except(enumeratedItems).ToList();
        }

        void IGameplayUIVisibilityConfigEditor.AddMissingItems()
        {
            foreach (var missingType in ((IGameplayUIVisibilityConfigEditor) this).GetMissingItems())
            {
                visibilityDataList.Add(new GameplayUIElementVisibilityData(missingType));
            }
        }

        void IGameplayUIVisibilityConfigEditor.RemoveDuplicates()
        {
            // GroupBy keeps groups in order of each type's first appearance, so the first entry of
            // every type survives in its original relative order, and the field is replaced by a
            // new list.
            visibilityDataList = visibilityDataList.GroupBy(x => x.Type)
                .Select(c => c.FirstOrDefault()).ToList();
        }

        int IGameplayUIVisibilityConfigEditor.DuplicatesCount()
        {
            // Counts types that occur more than once, not surplus entries: A, A, A, B gives 1.
            return visibilityDataList.GroupBy(x => x.Type)
                .Count(c => c.Count() > 1);
        }
    }

    [Serializable]
    public class VisibilityData
    {
        [SerializeField] private bool isVisibleStartScreen;
        [SerializeField] private bool isVisibleGameplay;
        [SerializeField] private bool isVisibleDuringPause;
        [SerializeField] private bool isVisibleContinueScreen;
        [SerializeField] private bool isVisibleResult;
        [SerializeField] private bool isVisibleLevelResult;

        public bool IsVisibleStartScreen => isVisibleStartScreen;
        public bool IsVisibleGameplay => isVisibleGameplay;
        public bool IsVisibleDuringPause => isVisibleDuringPause;
        public bool IsVisibleContinueScreen => isVisibleContinueScreen;
        public bool IsVisibleResult => isVisibleResult;
        public bool IsVisibleLevelResult => isVisibleLevelResult;
    }
}
