using CalsaLio.Strange;

namespace CalsaLio.Windows.Context
{
	/// <summary>
	/// Scene component that creates the WindowContext; its autoStartContext is off in the Core
	/// scene, where the core context starts it.
	/// </summary>
	public class WindowContextView : HContextView<WindowContext>
	{
	}
}
