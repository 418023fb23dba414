namespace CalsaLio.Utils.PlayerPrefs
{
	/// <summary>
	/// Saved bool setting stored as an int; the default is returned whenever the key is absent.
	/// </summary>
	public class BoolPP : CustomPP<bool>
	{
		public BoolPP(string key, bool defaultValue = false) : base(key, defaultValue)
		{
		}

		protected override void SetValue(bool value) => HPlayerPrefs.SetBool(key, value);

		protected override bool GetValue() => HPlayerPrefs.GetBool(key, defaultValue);
	}
}
