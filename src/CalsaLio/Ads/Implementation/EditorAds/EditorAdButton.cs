/*
 * Result button of the editor ad overlay; it carries the placement being shown and the result it
 * will report, and shows that result in its label.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Ads.Implementation.EditorAds
{
    public class EditorAdButton : HButton
    {
        public AdPlacement Placement { get; set; }
        [SerializeField] private Text resultName;
        private AdResult result;

        public AdResult Result
        {
            get => result;
            set
            {
                // Setting the result also refreshes the label, so assign through the property and
                // not the field.
                result = value;
                resultName.text = result.ToString();
            }
        }
    }
}
