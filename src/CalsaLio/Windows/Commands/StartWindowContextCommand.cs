/*
 * Command that starts the WindowContext obtained through HContext.GetContext.
 */
using CalsaLio.Strange;
using CalsaLio.Windows.Context;

namespace CalsaLio.Windows.Commands {
	public class StartWindowContextCommand : HCommand {
		public override void Execute() {
			HContext.GetContext<WindowContext>().Start();
		}
	}
}
