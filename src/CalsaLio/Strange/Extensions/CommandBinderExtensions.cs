/*
 * TryBind returns the existing binding for T and creates one only when none exists, so repeated
 * calls extend a single binding.
 */
using strange.extensions.command.api;

namespace CalsaLio.Strange.Extensions
{
	public static class CommandBinderExtensions
	{
		public static ICommandBinding TryBind<T>(this ICommandBinder commandBinder)
		{
			return commandBinder.GetBinding<T>() ?? commandBinder.Bind<T>();
		}
	}
}
