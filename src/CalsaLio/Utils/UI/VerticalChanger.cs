/*
 * Abstract strange View for components that apply a vertical change and can revert all of them
 * with Undo.
 */
using strange.extensions.mediation.impl;

namespace CalsaLio.Utils.UI {
	public abstract class VerticalChanger : View {
		public abstract void Change(float amount);
		public abstract void Undo();
	}
}
