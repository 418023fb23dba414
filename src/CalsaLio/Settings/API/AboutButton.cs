/*
 * Button type bound to AboutButtonMediator, which opens the about window.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Settings.API
{
    public class AboutButton : HButton
    {
    }
}
