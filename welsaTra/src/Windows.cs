/*
 * Builds small WPF dialogs entirely in code, with no XAML. The abstract base sets up a fixed-size
 * window whose content is one vertical panel, starting with a bold caption. Derived dialogs then
 * append wrapped text, check boxes or a combo box, and finish with a right-aligned button row.
 * Each button either sets DialogResult, which ends a ShowDialog call with that value, or simply
 * closes the window. The settings dialog binds its controls to the dashboard through DataContext,
 * so edits reach the dashboard without a separate save step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using welsaTra.Models;

namespace welsaTra
{
    /// <summary>
    /// The dialogs' shared frame: owned by the dashboard, centred on it. With collapseOverlay
    /// set, closing collapses the dashboard's dimming overlay; otherwise the caller does.
    /// </summary>
    public abstract class TalneniaDialog : Window
    {
        /// <summary>
        /// Every dialog's controls are stacked here in the order they are added, so the caption
        /// added by the constructor always comes first.
        /// </summary>
        protected readonly StackPanel Body = new StackPanel { Margin = new Thickness(20) };

        protected TalneniaDialog(TalneniaDashboard owner, string caption, bool collapseOverlay)
        {
            Title = caption;
            // The window grows to fit its children but stops at MaxWidth 520, where wrapped text
            // breaks onto new lines instead of widening the window.
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            MaxWidth = 520;
            Content = Body;
            Body.Children.Add(new TextBlock { Text = caption, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 10) });
            // The handler runs however the window closes: from a button, by setting DialogResult,
            // or from the title bar. A null owner or a missing overlay is skipped.
            if (collapseOverlay)
                Closed += (s, e) => { if (owner?.popupOverlayHelper != null) owner.popupOverlayHelper.Visibility = Visibility.Collapsed; };
        }

        protected void AddText(string text)
        {
            // Wrapping lets long messages stay within the 520 maximum width.
            Body.Children.Add(new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 10) });
        }

        /// <summary>
        /// Each pair is a label and a result. A true or false result is meant for dialogs shown
        /// with ShowDialog, and a null result just closes the window.
        /// </summary>
        protected void AddButtons(params Tuple<string, bool?>[] buttons)
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            foreach (var definition in buttons)
            {
                var button = new Button { Content = definition.Item1, Padding = new Thickness(12, 2, 12, 2), Margin = new Thickness(4, 0, 0, 0) };
                bool? result = definition.Item2;
                // Setting DialogResult closes the window, and ShowDialog then returns that value.
                // For example, "No" in the yes/no dialog makes ShowDialog return false. Close with
                // a null result leaves DialogResult unset, so ShowDialog returns false.
                button.Click += (s, e) => { if (result.HasValue) DialogResult = result; else Close(); };
                panel.Children.Add(button);
            }
            Body.Children.Add(panel);
        }
    }

    /// <summary>
    /// A message box: information, a warning or an error.
    /// </summary>
    public class Talnenia_Notifications : TalneniaDialog
    {
        public Talnenia_Notifications(TalneniaDashboard owner, string caption, string message, NotificationsType type, bool collapseOverlay)
            : base(owner, caption, collapseOverlay)
        {
            AddText(message);
            // OK carries no result, so ShowDialog returns false even after acknowledgement.
            AddButtons(Tuple.Create("OK", (bool?)null));
        }
    }

    /// <summary>
    /// A yes/no question; ShowDialog is true when the user agrees.
    /// </summary>
    public class Talnenia_AlertPopup : TalneniaDialog
    {
        public Talnenia_AlertPopup(TalneniaDashboard owner, string caption, string message, bool collapseOverlay)
            : base(owner, caption, collapseOverlay)
        {
            AddText(message);
            // Yes returns true and No returns false. Closing from the title bar also returns
            // false.
            AddButtons(Tuple.Create("Yes", (bool?)true), Tuple.Create("No", (bool?)false));
        }
    }

    /// <summary>
    /// How to enable the PG extension in the browsers flagged in the status.
    /// </summary>
    public class Talnenia_BrowserExtension : TalneniaDialog
    {
        public Talnenia_BrowserExtension(BrowserStatus status, TalneniaDashboard owner)
            : base(owner, "Enable the PG extension", true)
        {
            // Each flagged browser adds its own instruction line. With no browser flagged, only
            // the caption and OK appear.
            if (status.Chrome) AddText("Google Chrome: open chrome://extensions and turn the PG extension on.");
            if (status.Firefox) AddText("Mozilla Firefox: open about:addons and enable the PG add-on.");
            if (status.Opera) AddText("Opera: open opera://extensions and enable the PG extension.");
            AddButtons(Tuple.Create("OK", (bool?)true));
        }
    }

    /// <summary>
    /// PG's settings, bound to the dashboard's: tracking detection and its balloons, fingerprint
    /// balloons, minimized start and start with Windows.
    /// </summary>
    public class Talnenia_PrivacyPatrolSettings : TalneniaDialog
    {
        public Talnenia_PrivacyPatrolSettings(TalneniaDashboard owner, ResourceDictionary languageDictionary)
            : base(owner, "PG settings", true)
        {
            // Bindings below give only a path, so they resolve against dashboard properties. Both
            // IsChecked and SelectedItem bind two-way by default, so every change writes straight
            // back.
            DataContext = owner;
            foreach (var setting in new[]
            {
                Tuple.Create("Detect tracking attempts", nameof(TalneniaDashboard.IsTrackingDetectionEnabled)),
                Tuple.Create("Notify me of tracking attempts", nameof(TalneniaDashboard.IsTrackingNotify)),
                Tuple.Create("Notify me of fingerprint changes", nameof(TalneniaDashboard.IsFingerprintNotify)),
                Tuple.Create("Start minimized", nameof(TalneniaDashboard.IsMinimizedAtStart)),
                Tuple.Create("Start with Windows", nameof(TalneniaDashboard.IsStartAppAtSystemBoot))
            })
            {
                var box = new CheckBox { Content = setting.Item1, Margin = new Thickness(0, 0, 0, 6) };
                box.SetBinding(CheckBox.IsCheckedProperty, new Binding(setting.Item2));
                Body.Children.Add(box);
            }
            // The items are the enum's values. The selection shows only when the bound property
            // holds one of those values.
            var frequency = new ComboBox { ItemsSource = Enum.GetValues(typeof(TrackingAttemptFrequency)), Margin = new Thickness(0, 0, 0, 10) };
            frequency.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(TalneniaDashboard.TrackingAttemptInterval)));
            Body.Children.Add(frequency);
            AddButtons(Tuple.Create("Close", (bool?)null));
        }
    }
}

namespace talnenia
{
    /// <summary>
    /// How to finish installing the PG add-on in the Firefox window PG opened; true when the user
    /// has done it.
    /// </summary>
    public class firefoxExtInstall2 : welsaTra.TalneniaDialog
    {
        /// <summary>
        /// There is no dashboard owner and no overlay handling, so the caller must hide any overlay
        /// itself.
        /// </summary>
        public firefoxExtInstall2()
            : base(null, "PG for Firefox", false)
        {
            AddText("In Firefox, choose Add to allow the PG add-on, then choose Done here.");
            AddButtons(Tuple.Create("Done", (bool?)true), Tuple.Create("Cancel", (bool?)false));
        }
    }
}
