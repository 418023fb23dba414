/*
 * Creates the shared Firebase app from the FirebaseConfig asset held by the config service.
 */
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Firebase
{
	public class CreateFirebaseAppCommand : HCommand
	{
		[Inject]
		private IConfigService config;

		public override void Execute()
		{
			HFirebaseApp.Create(config.GetConfig<FirebaseConfig>());
		}
	}
}
