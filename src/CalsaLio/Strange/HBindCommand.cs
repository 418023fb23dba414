/*
 * Base class for binding commands; it gives subclasses an injected mediation binder.
 */
using strange.extensions.mediation.api;

namespace CalsaLio.Strange
{
	public class HBindCommand : HCommand
	{
		[Inject] protected IMediationBinder mediationBinder;
	}
}
