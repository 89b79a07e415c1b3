using System;
using System.ComponentModel.Composition.Hosting;

namespace talnenia.Infrastructure
{
    /// <summary>
    /// Navigation between the module's views. The host sets Container (the MEF exports, views by
    /// contract name) and ShowView (puts a view on screen; the flag tells a step back to a parent
    /// view).
    /// </summary>
    public static class AppContext
    {
        public static ExportProvider Container { get; set; }

        public static Action<object, bool> ShowView { get; set; }

        /// <summary>
        /// Told the name of each view shown with it; the host may set it.
        /// </summary>
        public static Action<string> NavigationCallback { get; set; }

        public static void DisplayView(string viewName, Action<string> navigationCallback = null, bool isBackNavigation = false)
        {
            object view = Container.GetExportedValue<object>(viewName);
            ShowView?.Invoke(view, isBackNavigation);
            navigationCallback?.Invoke(viewName);
        }
    }

    /// <summary>
    /// Payload of MenuSelectedEvent.
    /// </summary>
    public enum MenuButtonId
    {
        AntiMalware
    }

    /// <summary>
    /// Payload of AntiMalwareProSelectedEvent.
    /// </summary>
    public enum AntiMalwareViewButtonId
    {
        Back
    }
}
