/*
 * Adds a developer action that grants soft currency through HApi.Economy.
 */
using CalsaLio.API;
using CalsaLio.Development.API;
using UnityEngine;

namespace CalsaLio.Development.Implementation.Commands
{
    public class AddIncreseSoftCurrencyDevAction : DevActionCommand
    {
        /// <summary>
        /// DevelopmentContext binds this by name from DevelopmentContextView, 1000 by default; each
        /// tap adds this amount.
        /// </summary>
        [Inject(DevKeys.SoftCurrencyValue)] private int softCurrencyValue;

        #region Methods

        protected override void AddCommand()
        {
            AddCustomAction("Add soft currency", AddSoftCurrency);
        }

        private void AddSoftCurrency()
        {
            HApi.Economy.AddSoftCurrency(softCurrencyValue);
        }

        #endregion
    }
}
