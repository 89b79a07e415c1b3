// Stand-in for the tray-icon API the PG app calls (an in-house Hardcodet.Wpf.TaskbarNotification),
// handing on to H.NotifyIcon.Wpf: the extra members of that API over H.NotifyIcon's TaskbarIcon.
using System.Windows;
using System.Windows.Controls.Primitives;
using H.NotifyIcon.Core;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public enum BalloonIcon
    {
        None,
        Info,
        Warning,
        Error
    }

    public enum BalloonPosition
    {
        BottomRight,
        BottomLeft,
        TopRight,
        TopLeft
    }

    public class TaskbarIcon : H.NotifyIcon.TaskbarIcon
    {
        /// <summary>
        /// Whether an in-product message balloon is open.
        /// </summary>
        public static bool IsIPMOpen { get; set; }

        public static new TaskbarIcon GetParentTaskbarIcon(DependencyObject element)
        {
            return H.NotifyIcon.TaskbarIcon.GetParentTaskbarIcon(element) as TaskbarIcon;
        }

        /// <summary>
        /// A balloon tip; type is the kind of message (a caption for logs), not shown.
        /// </summary>
        public void ShowBalloonTip(string title, string message, string type, BalloonIcon icon)
        {
            ShowNotification(title, message, (NotificationIcon)icon);
        }

        public void HideBalloonTip()
        {
            ClearNotifications();
        }

        /// <summary>
        /// Shows the balloon at a corner of the work area. A timeout of -1 (or any below the
        /// 500 ms the base accepts) keeps it open until it is closed.
        /// </summary>
        public void ShowCustomBalloon(UIElement balloon, PopupAnimation animation, int? timeout, BalloonPosition position)
        {
            ShowCustomBalloon(balloon, animation, timeout.HasValue && timeout.Value >= 500 ? timeout : null);
            Popup popup = CustomBalloon;
            if (popup == null)
                return;
            Rect area = SystemParameters.WorkArea;
            var element = balloon as FrameworkElement;
            element?.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            double width = element?.DesiredSize.Width ?? 0;
            double height = element?.DesiredSize.Height ?? 0;
            popup.Placement = PlacementMode.AbsolutePoint;
            popup.HorizontalOffset = position == BalloonPosition.BottomLeft || position == BalloonPosition.TopLeft ? area.Left : area.Right - width;
            popup.VerticalOffset = position == BalloonPosition.TopLeft || position == BalloonPosition.TopRight ? area.Top : area.Bottom - height;
        }
    }
}
