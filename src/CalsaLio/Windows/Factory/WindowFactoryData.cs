namespace CalsaLio.Windows.Factory
{
	/// <summary>
	/// A window the factory created, not yet shown; Show puts it on the window model's stack.
	/// </summary>
	public class WindowFactoryData<T> where T : Window
	{
		private readonly IWindowModel windowModel;

		public WindowFactoryData(T instance, IWindowModel windowModel)
		{
			Instance = instance;
			this.windowModel = windowModel;
		}

		/// <summary>
		/// Null when the factory had no prefab of type T.
		/// </summary>
		public T Instance { get; }

		public void Show()
		{
			Show(0f);
		}

		/// <summary>
		/// delay is in seconds.
		/// </summary>
		public void Show(float delay)
		{
			if (Instance != null)
				windowModel.Show(Instance, delay);
		}
	}
}
