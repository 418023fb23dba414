/*
 * Quits the application on click; Unity ignores Application.Quit inside the editor.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Quit
{
    public class CloseApplicationButtonMediator : HButtonMediator<CloseApplicationButton>
    {
        protected override void OnClick()
        {
            Application.Quit();
        }
    }
}
