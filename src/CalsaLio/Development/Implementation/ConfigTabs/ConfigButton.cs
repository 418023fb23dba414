/*
 * Collapsible header button for one config. Init sets its label, binds clicks to a toggle and
 * starts collapsed. Each toggle shows or hides the given text rows, swaps the marker after the
 * name and rebuilds the parent layout.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.ConfigTabs
{
    [RequireComponent(typeof(Button))]
    public class ConfigButton : MonoBehaviour
    {
        private bool visible;
        private string configName;
        private List<Text> texts = new List<Text>();

        public void Init(string name, List<Text> texts)
        {
            this.texts = texts;
            configName = name;
            var button = GetComponent<Button>();
            // Clearing listeners first stops a reused button that is initialised again from
            // toggling several times per click.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(ToggleTexts);
            SetTextEnabled(false);
        }

        private void ToggleTexts()
        {
            SetTextEnabled(!visible);
        }

        private void SetTextEnabled(bool value)
        {
            visible = value;
            GetComponentInChildren<Text>().text = configName + (visible ? " ■" : " ▼");
            foreach (var text in texts)
            {
                text.gameObject.SetActive(visible);
            }
            // Resizes the parent layout at once, so rows that appear or vanish do not overlap or
            // leave gaps.
            LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform) transform.parent);
        }
    }
}
