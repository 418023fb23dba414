/*
 * View for window sounds; TargetWindow returns the sibling Window component, looked up on first
 * access and then cached.
 */
using CalsaLio.Audio.API;
using CalsaLio.Windows;

using strange.extensions.mediation.impl;

using UnityEngine;

namespace CalsaLio.Windows.Audio {
	[RequireComponent(typeof(Window))]
	public class WindowSound : View {
		private Window window;

		public Window TargetWindow => window != null ? window : window = GetComponent<Window>();
	}
}
