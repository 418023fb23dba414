public class TunnelChecker
{
	int tunnelInterval;
	int presetsCount;

	public TunnelChecker() : this(0)
	{
	}

	public TunnelChecker(int tunnelInterval)
	{
		SetTunnelInterval(tunnelInterval);
		presetsCount = 0;
	}

	public void SetTunnelInterval(int interval)
	{
		tunnelInterval = interval;
	}

	public void IncrementPresetCount()
	{
		presetsCount++;
	}

	/// <summary>
	/// Each call counts one more preset; with interval 3 the counter goes 1, 2, 3 and the third
	/// call returns true and resets to 0. Zero or less never yields a tunnel.
	/// </summary>
	public bool IsTunnelTime()
	{
		presetsCount++;

		bool result = tunnelInterval > 0 && presetsCount >= tunnelInterval;
		if (result)
			presetsCount = 0;

		return result;
	}
}
