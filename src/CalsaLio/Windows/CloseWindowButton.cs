/*
 * Empty HButton subtype that adds no members, giving a separate type to bind.
 */
using CalsaLio.Strange;

namespace CalsaLio.Windows {
	public class CloseWindowButton : HButton {
	}
}
