using System.Collections.Generic;
using strange.extensions.injector.api;
using UnityEngine;

namespace CalsaLio.Windows.Factory
{
	/// <summary>
	/// Scene object holding one prefab per window type. Every call creates a new window under the
	/// window model's parent (this object); the window model destroys it when it is hidden.
	/// Contexts bind it ToValue, so it is injected the first time it is handed out.
	/// </summary>
	public class WindowFactory : MonoBehaviour
	{
		[SerializeField] private List<Window> windowPrefabs = new List<Window>();

		[Inject] private IWindowModel windowModel;
		[Inject] private IInjectionBinder injectionBinder;

		/// <summary>
		/// Creates the window without showing it. Without a prefab of type T the error is logged and
		/// the returned data holds no instance.
		/// </summary>
		public WindowFactoryData<T> CreateWindow<T>() where T : Window
		{
			T prefab = FindPrefab<T>();
			if (prefab == null)
			{
				Debug.LogErrorFormat(this, "[WindowFactory] No window prefab of type {0}", typeof(T).Name);
				return new WindowFactoryData<T>(null, windowModel);
			}

			T window = Instantiate(prefab, windowModel.WindowsParent);
			return new WindowFactoryData<T>(window, windowModel);
		}

		/// <summary>
		/// Creates the window and sets it up with a new C.
		/// </summary>
		public WindowFactoryData<T> CreateWindow<T, C>() where T : Window where C : IWindowConstructor<T>, new()
		{
			return CreateWindow<T, C>(new C());
		}

		/// <summary>
		/// Creates the window, injects the constructor's [Inject] members and lets it set the window
		/// up before anyone shows it.
		/// </summary>
		public WindowFactoryData<T> CreateWindow<T, C>(C constructor) where T : Window where C : IWindowConstructor<T>
		{
			WindowFactoryData<T> data = CreateWindow<T>();
			if (data.Instance != null && constructor != null)
			{
				injectionBinder.injector.Inject(constructor);
				constructor.Construct(data.Instance);
			}

			return data;
		}

		/// <summary>
		/// The prefab of exactly type T, else the first one deriving from it.
		/// </summary>
		private T FindPrefab<T>() where T : Window
		{
			T derived = null;
			foreach (Window prefab in windowPrefabs)
			{
				if (prefab == null)
					continue;

				if (prefab.GetType() == typeof(T))
					return (T)prefab;

				if (derived == null && prefab is T)
					derived = (T)prefab;
			}

			return derived;
		}
	}
}
