/*
 * On click, hides the nearest Window on this object or a parent through the window model, and logs
 * a warning when there is none.
 */
using CalsaLio.Strange;

using UnityEngine;

namespace CalsaLio.Windows {
	public class CloseWindowButtonMediator : HButtonMediator<HButton> {
		[Inject] private IWindowModel windowModel;

		protected override void OnClick() {
			Window parentWindow = GetParentWindow();
			if (parentWindow != null) {
				windowModel.Hide(parentWindow);
			}
			else {
				Debug.LogWarningFormat(this, "Cant find parent window");
			}
		}

		private Window GetParentWindow() => GetComponentInParent<Window>();
	}
}
