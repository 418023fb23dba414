using System.Collections.Generic;
using CalsaLio.Windows.Factory;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Windows
{
	/// <summary>
	/// Stack of open windows, the newest on top. Windows come from the WindowFactory and are
	/// placed under its object.
	/// </summary>
	[UsedImplicitly]
	public class WindowModel : IWindowModel
	{
		[Inject] private WindowFactory windowFactory;

		private readonly List<Window> windows = new List<Window>();

		public event UnityAction<Window> OnWindowShow;
		public event UnityAction<Window> OnWindowHide;

		public Transform WindowsParent { get; private set; }

		/// <summary>
		/// Counts the windows in the stack, the one on top included.
		/// </summary>
		public int WindowsCount
		{
			get
			{
				RemoveDestroyed();
				return windows.Count;
			}
		}

		/// <summary>
		/// Starts with an empty stack; windows go under the factory's object, or at the scene root
		/// when the scene has no factory.
		/// </summary>
		public void Init()
		{
			windows.Clear();
			WindowsParent = windowFactory != null ? windowFactory.transform : null;
		}

		public Window GetTop()
		{
			RemoveDestroyed();
			return windows.Count > 0 ? windows[windows.Count - 1] : null;
		}

		/// <summary>
		/// Puts the window on top and shows it after delay seconds. OnWindowShow is raised at once,
		/// with the window already counted, before the window starts showing. A window already in
		/// the stack or already hiding is left as it is.
		/// </summary>
		public void Show(Window window, float delay = 0.0f)
		{
			if (window == null || window.IsHiding || windows.Contains(window))
				return;

			windows.Add(window);
			window.OnFadeClick += Hide;
			OnWindowShow?.Invoke(window);
			window.ShowWindow(delay);
		}

		public void HideTopWindow()
		{
			Hide(GetTop());
		}

		/// <summary>
		/// Takes the window out of the stack and hides it; it is destroyed when its hide animations
		/// end. OnWindowHide is raised at once, with the window no longer counted, before the window
		/// starts hiding, for windows that were in the stack. A window that was created but never shown is hidden all the same.
		/// </summary>
		public void Hide(Window window)
		{
			if (window == null)
				return;

			bool wasInStack = windows.Remove(window);
			if (window.IsHiding)
				return;

			window.OnFadeClick -= Hide;
			if (wasInStack)
				OnWindowHide?.Invoke(window);

			window.HideWindow();
		}

		/// <summary>
		/// Hides every window of type T in the stack, the top one first.
		/// </summary>
		public void Hide<T>() where T : Window
		{
			RemoveDestroyed();
			List<Window> stack = new List<Window>(windows);
			for (int i = stack.Count - 1; i >= 0; i--)
			{
				if (stack[i] is T)
					Hide(stack[i]);
			}
		}

		/// <summary>
		/// Hides every window in the stack, the top one first.
		/// </summary>
		public void Hide()
		{
			Window top;
			while ((top = GetTop()) != null)
			{
				Hide(top);
			}
		}

		/// <summary>
		/// Windows destroyed without the model, e.g. with their scene, leave the stack silently.
		/// </summary>
		private void RemoveDestroyed()
		{
			windows.RemoveAll(window => window == null);
		}
	}
}
