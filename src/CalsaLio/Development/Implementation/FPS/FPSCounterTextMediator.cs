/*
 * Mediator that copies the injected model's FPS into the view every frame, skipping frames while
 * the model is null.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Development.Implementation.FPS
{
    public class FPSCounterTextMediator : HMediator<FPSCounterText>
    {
        [Inject] private IFPSCounterModel fps;

        private void Update()
        {
            if (fps == null) return;

            View.UpdateFPSText(fps.FPS);
        }
    }
}
