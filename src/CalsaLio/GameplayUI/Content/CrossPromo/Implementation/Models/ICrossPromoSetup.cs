/*
 * Accepts a CrossPromoConfig and uses it to set up a cross-promo model.
 */
using CalsaLio.GameplayUI.Content.CrossPromo.API;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Models
{
    public interface ICrossPromoSetup
    {
        void Setup(CrossPromoConfig config);
    }
}
