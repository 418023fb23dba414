/*
 * Persists serializable objects as JSON in player prefs under a key built from the type name; a
 * missing key yields a new default instance.
 */
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Save
{
    [UsedImplicitly]
    public class CustomSaveModel : ICustomSaveModel
    {
        private const string PATH_PATTERN = "CalsaLio.CustomSave.{0}";

        public T GetCustom<T>() where T : new()
        {
            string savePath = GetSavePath<T>();
            if (HPlayerPrefs.HasKey(savePath))
            {
                string json = HPlayerPrefs.GetString(savePath, string.Empty);
                return JsonUtility.FromJson<T>(json);
            }

            // The new() constraint exists for this fallback, which is used when nothing has been
            // saved for T.
            return new T();
        }

        public void SetCustom<T>(T obj)
        {
            string json = JsonUtility.ToJson(obj);
            string path = GetSavePath<T>();
            HPlayerPrefs.SetString(path, json);
        }

        /// <summary>
        /// Only the short type Name is used, so types with the same Name in different namespaces
        /// share one key.
        /// </summary>
        private string GetSavePath<T>()
        {
            return string.Format(PATH_PATTERN, typeof(T).Name);
        }
    }
}
