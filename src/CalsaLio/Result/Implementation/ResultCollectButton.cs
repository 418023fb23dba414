/*
 * Result window button whose label SetupDisabledCurrency switches to OK.
 */
using CalsaLio.Strange;
using TMPro;
using UnityEngine;

namespace CalsaLio.Result.Implementation
{
    public class ResultCollectButton : HButton
    {
        [SerializeField]
        private TMP_Text text;

        public void SetupDisabledCurrency()
        {
            text.text = "OK";
        }
    }
}
