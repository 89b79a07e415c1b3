/*
 * A WPF user control that a tray icon shows as a custom balloon, presenting a message taken from
 * an IPMModel: a title, a paragraph, call-to-action text and an optional close button. The
 * constructor copies the model's fields into bindable properties and makes the control its own
 * DataContext, so the XAML bindings read these properties. While loaded, the control keeps a
 * static flag on TaskbarIcon set, pins bottom-positioned balloons to the bottom of the work area,
 * hides windows owned by the main window and collapses the dashboard's overlay. The call-to-action
 * button reads its action from the static model and closes the hosting popup, and may first open a
 * browser page or select a tab in the main window and bring that window forward.
 */
using Hardcodet.Wpf.TaskbarNotification;
using talnenia.SDK.Helper;
using welsaTra.ModelHelper;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace welsaTra.CustomControl
{
    /// <summary>
    /// Interaction logic for IpmNotification.xaml
    /// </summary>
    public partial class IpmNotification : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate into a local so the null check and the call see the same value even
        /// if a handler is removed between them.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        TalneniaHelper talneniaHelper = new TalneniaHelper();
        /// <summary>
        /// Defaults to BottomRight until the constructor replaces it; only the two bottom positions
        /// cause the balloon to be repositioned.
        /// </summary>
        BalloonPosition Position = BalloonPosition.BottomRight;

        private string titleStr;
        public string TitleStr
        {
            get { return titleStr; }
            set
            {
                titleStr = value;
                OnPropertyChanged("TitleStr");
            }
        }

        private string paragraphStr;
        public string ParagraphStr
        {
            get { return paragraphStr; }
            set
            {
                paragraphStr = value;
                OnPropertyChanged("ParagraphStr");
            }
        }

        private string ctaText;
        public string CtaText
        {
            get { return ctaText; }
            set
            {
                ctaText = value;
                OnPropertyChanged("CtaText");
            }
        }

        private bool closeVisible = false;
        public bool CloseVisible
        {
            get { return closeVisible; }
            set
            {
                closeVisible = value;
                OnPropertyChanged("CloseVisible");
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance: each new notification overwrites it, and the
        /// call-to-action handler of any live instance then acts on the latest model.
        /// </summary>
        public static IPMModel IPMModel;

        TalneniaDashboard Dashboard;
        public IpmNotification(IPMModel ipmModel, TalneniaDashboard dashboard, BalloonPosition position)
        {
            try
            {
                Dashboard = dashboard;
                Position = position;
                // The properties are filled and the DataContext is set before InitializeComponent,
                // so bindings resolve to the model's values as soon as the elements are created.
                // If ipmModel is null, reading Title throws, the exception is logged and
                // InitializeComponent is never reached.
                this.DataContext = this;
                IPMModel = ipmModel;
                TitleStr = ipmModel.Title;
                ParagraphStr = ipmModel.Paragraph;
                CtaText = ipmModel.CTAText;
                CloseVisible = ipmModel.CloseVisible;

                InitializeComponent();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IpmNotification");
            }
        }

        /// <summary>
        /// Finds the TaskbarIcon that hosts this control and asks it to close the balloon.
        /// </summary>
        private void btnCloseApp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var taskbarIcon = TaskbarIcon.GetParentTaskbarIcon(this);
                taskbarIcon.CloseBalloon();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IpmNotification => btnCloseApp_Click");

                // The retry uses a null-conditional call, so a control with no parent icon does
                // not throw a second time from inside the catch.
                var taskbarIcon = TaskbarIcon.GetParentTaskbarIcon(this);
                taskbarIcon?.CloseBalloon();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Set before the other steps so the flag is already true even if positioning or
                // hiding windows throws; UserControl_Unloaded clears it.
                TaskbarIcon.IsIPMOpen = true;

                var taskbarIcon = TaskbarIcon.GetParentTaskbarIcon(this);
                if (taskbarIcon != null)
                {
                    // Puts the balloon's bottom edge one pixel above the bottom of the work area.
                    // Example: with a work-area bottom at Y 1040 and a balloon height of 200, the
                    // offset is 1040 - 201 = 839.
                    if (Position == BalloonPosition.BottomRight || Position == BalloonPosition.BottomLeft)
                        taskbarIcon.CustomBalloon.VerticalOffset = (SystemParameters.WorkArea.BottomRight.Y - (taskbarIcon.CustomBalloon.ActualHeight + 1));
                }

                if (Application.Current.MainWindow != null)
                {
                    // Each window owned by the main window is cast to Window and hidden, not
                    // closed.
                    foreach (var item in Application.Current.MainWindow.OwnedWindows)
                        ((Window)item).Hide();
                }

                // The overlay is the dashboard's element, not a resource.
                if ((Application.Current.MainWindow as TalneniaDashboard)?.popupOverlayHelper != null)
                    ((TalneniaDashboard)Application.Current.MainWindow).popupOverlayHelper.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IpmNotification => UserControl_Loaded");
            }
        }

        /// <summary>
        /// Repeats the Loaded offset calculation, because ActualHeight changes whenever the content
        /// resizes; without this the offset would stay based on the old height and the balloon
        /// would sit too high or run past the work area.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                var taskbarIcon = TaskbarIcon.GetParentTaskbarIcon(this);

                if (taskbarIcon != null)
                {
                    if (Position == BalloonPosition.BottomRight || Position == BalloonPosition.BottomLeft)
                        taskbarIcon.CustomBalloon.VerticalOffset = (SystemParameters.WorkArea.BottomRight.Y - (taskbarIcon.CustomBalloon.ActualHeight + 1));
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IpmNotification => UserControl_SizeChanged");
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears the flag that UserControl_Loaded set.
                TaskbarIcon.IsIPMOpen = false;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IpmNotification => UserControl_Unloaded");
            }
        }

        private void btnCta_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The action is lower-cased and trimmed, so " SelfClose " matches "selfclose". An
                // empty action or an unrecognised one does nothing and leaves the balloon open.
                if (!string.IsNullOrWhiteSpace(IPMModel?.CTAAction))
                {
                    switch (IPMModel.CTAAction.ToLower().Trim())
                    {
                        case "selfclose":
                            SelfClose();
                            break;
                        case "openlinkinbrowser":
                            // Opens a page through the dashboard's controller, using the product
                            // and page IDs from Constants. A null Dashboard throws here; the
                            // exception is logged and the balloon stays open.
                            Dashboard.ABControllerInstance.OpenBrowser(Constants.ActiveBridge.ProductID, Constants.ActiveBridge.PageID_UnlockFullVersion);
                            SelfClose();
                            break;
                        case "destination":
                            // The popup is closed only after navigation, so any exception from
                            // ExecuteDestinationAction that escapes its own handler would skip
                            // SelfClose; ExecuteDestinationAction catches its own exceptions, so
                            // SelfClose still runs.
                            ExecuteDestinationAction(IPMModel.CTAParam);
                            SelfClose();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IpmNotification => btnCta_Click");
            }
        }

        private void SelfClose()
        {
            try
            {
                // A parent that is not a Popup throws InvalidCastException, which is logged; a
                // null parent is skipped. Setting IsOpen to false hides the balloon.
                var popup = (Popup)this.Parent;
                if (popup != null)
                {
                    var child = popup.Child;
                    popup.IsOpen = false;
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IpmNotification => SelfClose");
            }
        }

        private void ExecuteDestinationAction(string param)
        {
            try
            {
                // An empty or whitespace parameter changes nothing and does not show the main
                // window, although the caller still closes the popup.
                if (!string.IsNullOrWhiteSpace(param))
                {
                    // Lower-cased but, unlike the action, not trimmed, so a parameter with
                    // surrounding spaces matches no case and falls to the dashboard tab. Each
                    // lookup runs FindName on the main window and selects the result only if it is
                    // a TabItem.
                    switch (param.ToLower())
                    {
                        case "browsers":
                            if (Application.Current.MainWindow.FindName("tabItmBrowsers") is TabItem)
                                (Application.Current.MainWindow.FindName("tabItmBrowsers") as TabItem).IsSelected = true;
                            break;
                        case "mytracks":
                            if (Application.Current.MainWindow.FindName("tabItmCookieRemoval") is TabItem)
                                (Application.Current.MainWindow.FindName("tabItmCookieRemoval") as TabItem).IsSelected = true;
                            break;
                        case "reports":
                            if (Application.Current.MainWindow.FindName("tabItmReport") is TabItem)
                                (Application.Current.MainWindow.FindName("tabItmReport") as TabItem).IsSelected = true;
                            break;
                        case "reportstrackingactivity":
                            // For report sub-pages the outer report tab is selected first and the
                            // inner tab second, so the inner tab's parent is already the active
                            // tab when the inner one is chosen.
                            if (Application.Current.MainWindow.FindName("tabItmReport") is TabItem)
                                (Application.Current.MainWindow.FindName("tabItmReport") as TabItem).IsSelected = true;
                            if (Application.Current.MainWindow.FindName("tabReportsTrackingActivity") is TabItem)
                                (Application.Current.MainWindow.FindName("tabReportsTrackingActivity") as TabItem).IsSelected = true;
                            break;
                        case "reportsfingerprintchanges":
                            if (Application.Current.MainWindow.FindName("tabItmReport") is TabItem)
                                (Application.Current.MainWindow.FindName("tabItmReport") as TabItem).IsSelected = true;
                            if (Application.Current.MainWindow.FindName("tabReportsFingerprintChanges") is TabItem)
                                (Application.Current.MainWindow.FindName("tabReportsFingerprintChanges") as TabItem).IsSelected = true;
                            break;
                        case "reportsprivacyscore":
                            if (Application.Current.MainWindow.FindName("tabItmReport") is TabItem)
                                (Application.Current.MainWindow.FindName("tabItmReport") as TabItem).IsSelected = true;
                            if (Application.Current.MainWindow.FindName("tabReportPrivacyScore") is TabItem)
                                (Application.Current.MainWindow.FindName("tabReportPrivacyScore") as TabItem).IsSelected = true;
                            break;
                        case "privatesearch":
                            if (Application.Current.MainWindow.FindName("tabItmPrivateSearch") is TabItem)
                                (Application.Current.MainWindow.FindName("tabItmPrivateSearch") as TabItem).IsSelected = true;
                            break;
                        case "encryptedbrowsing":
                            if (Application.Current.MainWindow.FindName("tabItmEncryptedBrowsing") is TabItem)
                                (Application.Current.MainWindow.FindName("tabItmEncryptedBrowsing") as TabItem).IsSelected = true;
                            break;
                        default:
                            if (Application.Current.MainWindow.FindName("tabItmDashboard") is TabItem)
                                (Application.Current.MainWindow.FindName("tabItmDashboard") as TabItem).IsSelected = true;
                            break;
                    }

                    // Shows the window if hidden and restores it if minimized or maximized before
                    // activating it, so the selected tab is on screen.
                    if (!Application.Current.MainWindow.IsVisible)
                        Application.Current.MainWindow.Show();

                    if (Application.Current.MainWindow.WindowState != WindowState.Normal)
                        Application.Current.MainWindow.WindowState = WindowState.Normal;

                    Application.Current.MainWindow.Activate();
                    // Setting Topmost on and then off moves the window to the front of the z-order
                    // once, then lets other windows cover it again as usual.
                    Application.Current.MainWindow.Topmost = true;  // important
                    Application.Current.MainWindow.Topmost = false; // important
                    Application.Current.MainWindow.Focus();         // important
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IpmNotification => ExecuteDestinationAction");
            }

        }
    }
}
