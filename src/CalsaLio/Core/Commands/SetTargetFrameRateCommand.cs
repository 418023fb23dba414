/*
 * Asks Unity to render at 60 frames per second through Application.targetFrameRate.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Core.Commands
{
    public class SetTargetFrameRateCommand : HCommand
    {
        public override void Execute()
        {
            Application.targetFrameRate = 60;
        }
    }
}
