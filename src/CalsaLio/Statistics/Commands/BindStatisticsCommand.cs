/*
 * Registers the five statistics models as singletons marked cross-context, so every context that
 * injects one of these interfaces shares one instance of its model.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
	public class BindStatisticsCommand : HBindCommand
	{
		public override void Execute()
		{
			injectionBinder.Bind<ILifetimeStatistics>().To<LifetimeStatisticsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IEconomyStatistics>().To<EconomyStatisticsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<ISessionStatistics>().To<SessionPropertiesModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IGameplayStatistics>().To<GameplayStatisticsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<ITimeSpentStatistics>().To<TimeSpentStatisticsModel>().ToSingleton().CrossContext();
		}
	}
}
