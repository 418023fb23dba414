/*
 * Shows the restore button only on an iPhone player with the Purchases feature on, and hides it
 * everywhere else. A click asks the purchases model to restore only while some restorable product
 * has not yet been saved as applied.
 */
using CalsaLio.Features;
using CalsaLio.Purchases.API;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.RestorePurchases
{
    public class RestorePurchasesButtonMediator : HButtonMediator<RestorePurchasesButton>
    {
        [Inject] private IPurchasesModel purchasesModel;
        [Inject] private IRestorablePurchasesStateModel restorablePurchasesStateModel;

        public override void OnRegister()
        {
            base.OnRegister();
            // Visibility is decided once, at registration, and is not re-evaluated later.
            TryShow();
        }

        protected override void OnClick()
        {
            if (!restorablePurchasesStateModel.AreAllRestorablesApplied())
            {
                purchasesModel.RestorePurchases();
            }
        }

        private void TryShow()
        {
            if (HFeatures.Purchases)
            {
                if (Utils.ApplicationUtil.Platform == UnityEngine.RuntimePlatform.IPhonePlayer)
                {
                    View.Show(0f, true);
                }
                else
                {
                    View.Hide(false);
                }
            }
            else
            {
                View.Hide(false);
            }
        }


    }
}
