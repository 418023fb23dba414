/*
 * Window manager contract: Show takes an optional delay that defaults to 0, and windows can be
 * hidden by top, by instance, by type or through the parameterless Hide. GetTop, WindowsCount,
 * WindowsParent and the show and hide events expose the current state.
 */
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Windows
{
    public interface IWindowModel
    {
        void Init();

        Window GetTop();
        void Show(Window window, float delay = 0.0f);
        void HideTopWindow();
        void Hide(Window window);
        void Hide<T>() where T : Window;
        void Hide();

        int WindowsCount { get; }

        event UnityAction<Window> OnWindowShow;
        event UnityAction<Window> OnWindowHide;

        Transform WindowsParent { get; }
    }
}
