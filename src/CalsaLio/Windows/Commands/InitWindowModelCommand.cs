/*
 * Command that initialises the injected window model by calling Init.
 */
using CalsaLio.Strange;

namespace CalsaLio.Windows.Commands {
	public class InitWindowModelCommand : HCommand {
		[Inject]
		private IWindowModel windowModel;
		
		public override void Execute() {
			windowModel.Init();
		}
	}
}
