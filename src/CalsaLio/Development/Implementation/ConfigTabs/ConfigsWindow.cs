/*
 * Window that lists configs as JSON. PopulateConfigs first returns all pooled buttons and texts.
 * For each config it then takes a button, splits the config's pretty-printed JSON into text chunks
 * and hands them to that button to show or hide. SetLastFetch only updates a label.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.ConfigTabs
{
    public class ConfigsWindow : MonoBehaviour
    {
        /// <summary>
        /// Size in characters at which the JSON is split into another Text element.
        /// </summary>
        private const int MAX_TEXT_LENGHT = 10000;

        [SerializeField] private Text lastFetchText;
        [SerializeField] private ConfigButtonsPool buttonsPool;
        [SerializeField] private UITextsPool textsPool;

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void PopulateConfigs(IEnumerable<AbstractConfig> configs)
        {
            // Returning every instance first keeps repeated calls from piling up rows from earlier
            // data.
            RemoveOldData();

            foreach (var config in configs)
            {
                var button = buttonsPool.GetInstance();
                var texts = CreateTexts(config);
                button.Init(config.ConfigID, texts);
            }
        }

        public void SetLastFetch(string time)
        {
            lastFetchText.text = $"Last fetch: {time}";
        }

        private List<Text> CreateTexts(AbstractConfig config)
        {
            List<Text> texts = new List<Text>();

            var text = JsonUtility.ToJson(config, true);

            while (text.Length > 0)
            {
                string textToAdd;
                // A chunk is cut at the first newline at or after index 10000 so lines stay whole,
                // or at exactly 10000 if no newline follows. For example, 25000 characters with a
                // newline at 10040 give a first chunk of 10040 characters, and the rest loops
                // again.
                if (text.Length >= MAX_TEXT_LENGHT)
                {
                    var indexToSeparate = text.IndexOf('\n', MAX_TEXT_LENGHT);
                    if (indexToSeparate == -1)
                    {
                        indexToSeparate = MAX_TEXT_LENGHT;
                    }
                    textToAdd = text.Substring(0, indexToSeparate);
                }
                else
                {
                    textToAdd = text;
                }

                // Every chunk is non-empty, so each pass shortens the text and the loop ends;
                // empty JSON yields no texts.
                text = text.Remove(0, textToAdd.Length);

                var instance = textsPool.GetInstance();
                instance.text = textToAdd;
                texts.Add(instance);
            }
            
            return texts;
        }

        private void RemoveOldData()
        {
            buttonsPool.ReturnAllInstances();
            textsPool.ReturnAllInstances();
        }
    }
}
