/*
 * Settings option row that adds a button component of type T at runtime and sets its label; each
 * Init call adds another component.
 */
using CalsaLio.Strange;
using TMPro;
using UnityEngine;

namespace CalsaLio.Settings.Implementation
{
    public class ButtonOption : SettingOptionBase
    {
        [SerializeField]
        private TMP_Text text;

        public void Init<T>(string label) where T : HButton
        {
            gameObject.AddComponent<T>();
            text.text = label;
        }
    }
}
