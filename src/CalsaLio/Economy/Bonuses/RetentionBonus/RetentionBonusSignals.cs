using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
	/// <summary>
	/// Seconds left until the retention bonus can be collected, sent once a second.
	/// </summary>
	public class RetentionBonusTimerUpdateSignal : HSignal<int>
	{
	}

	/// <summary>
	/// The bonus now on offer, or null when there is none.
	/// </summary>
	public class RetentionBonusChangedSignal : HSignal<IBonusData>
	{
	}

	/// <summary>
	/// The bonus that was just paid out.
	/// </summary>
	public class RetentionBonusCollectedSignal : HSignal<IBonusData>
	{
	}
}
