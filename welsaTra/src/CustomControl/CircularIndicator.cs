/*
 * Two WPF elements for the dashboard, both built in code rather than from markup.
 * CircularIndicator draws a green ring centred in its layout box and keeps a one-second opacity
 * storyboard in its own resources, which callers look up by key and begin.
 * TrackingAttemptNotification builds a bordered balloon body with the attempt count, the message
 * and three buttons. Callers assign its two Action properties; each button runs its action and
 * then closes the balloon of the taskbar icon that hosts the control.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace welsaTra.CustomControl
{
    /// <summary>
    /// The privacy-score ring; its storyboard "privacy_score_increase" fades it in.
    /// </summary>
    public class CircularIndicator : FrameworkElement
    {
        public CircularIndicator()
        {
            // Width and Height are local values, so markup or callers may replace them; OnRender
            // works only from ActualWidth and ActualHeight.
            Width = Height = 120;
            var fadeIn = new DoubleAnimation(0, 1, TimeSpan.FromSeconds(1));
            // Only the target property is set, so the element the storyboard is begun on supplies
            // the target whose Opacity runs from 0 to 1.
            Storyboard.SetTargetProperty(fadeIn, new PropertyPath(OpacityProperty));
            var storyboard = new Storyboard();
            storyboard.Children.Add(fadeIn);
            Resources.Add("privacy_score_increase", storyboard);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The radius is half the shorter side less 6, which keeps the 10-wide pen (5 on each
            // side of the path) inside the box: at 120 by 120 the ring is drawn at radius 54, with
            // its outer edge at 59. Before layout, or at a shorter side of 12 or less, the radius
            // is not positive and nothing is drawn.
            double radius = Math.Min(ActualWidth, ActualHeight) / 2 - 6;
            if (radius > 0)
                drawingContext.DrawEllipse(null, new Pen(Brushes.SeaGreen, 10), new Point(ActualWidth / 2, ActualHeight / 2), radius, radius);
        }
    }

    /// <summary>
    /// The balloon announcing new tracking attempts, with shortcuts to the settings and the
    /// tracking report.
    /// </summary>
    public class TrackingAttemptNotification : System.Windows.Controls.UserControl
    {
        public Action OpenSettingView { get; set; }

        public Action OpenReportsTrackingHistory { get; set; }

        public TrackingAttemptNotification(int trackingCount, string message)
        {
            var body = new System.Windows.Controls.StackPanel { Margin = new Thickness(12), Background = Brushes.White };
            // The count goes in front of the message with one space between them, e.g. 12 and
            // "attempts found" show "12 attempts found".
            body.Children.Add(new System.Windows.Controls.TextBlock { Text = trackingCount + " " + message, TextWrapping = TextWrapping.Wrap, MaxWidth = 300 });
            var buttons = new System.Windows.Controls.StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal, Margin = new Thickness(0, 8, 0, 0) };
            // The lambdas read the properties when clicked, so actions assigned after construction
            // are the ones that run; an unassigned one is skipped by ?.Invoke.
            buttons.Children.Add(Button("View", () => OpenReportsTrackingHistory?.Invoke()));
            buttons.Children.Add(Button("Settings", () => OpenSettingView?.Invoke()));
            // Close does nothing itself; the balloon is closed by the click handler that Button
            // attaches.
            buttons.Children.Add(Button("Close", () => { }));
            body.Children.Add(buttons);
            Content = new System.Windows.Controls.Border { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Child = body };
        }

        private System.Windows.Controls.Button Button(string text, Action action)
        {
            var button = new System.Windows.Controls.Button { Content = text, Padding = new Thickness(8, 2, 8, 2), Margin = new Thickness(0, 0, 4, 0) };
            button.Click += (s, e) =>
            {
                action();
                // This runs after the action; when the control is not inside a taskbar icon,
                // GetParentTaskbarIcon yields null and nothing is closed.
                Hardcodet.Wpf.TaskbarNotification.TaskbarIcon.GetParentTaskbarIcon(this)?.CloseBalloon();
            };
            return button;
        }
    }
}
