/*
 * Shows a small popup for a trial product that is in its trial state: either an expiry notice or a
 * list of recent tool activity read from the user history database. In every other case the
 * process exits without showing anything. The constructor makes the window its own DataContext,
 * applies the theme, then calls RenderContent. RenderContent picks a panel by setting two bool
 * properties, which notify bindings through INotifyPropertyChanged. History rows are mapped
 * through a tool-ID-to-template table, sorted newest first, and bound to an items control, and the
 * window then places itself at the bottom-right of the work area.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using talnenia.Controller;
using talnenia.Common;
using talnenia.Controller.SQLite;
using Strings = talnenia.Resources.Resources.Resources;

namespace MELBETIX.ActiveBridge
{

    public partial class AReporterMainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// One displayed history row, where TimeTicks is the numeric sort key parsed from the raw
        /// timestamp. CompareTo compares ticks when given another HistoryItem and otherwise defers
        /// to long's own CompareTo(object).
        /// </summary>
        public class HistoryItem : IComparable
        {
            public string DisplayName { get; set; }
            public string TimeStamp { get; set; }
            public long TimeTicks { get; set; }
            public int CompareTo(object obj)
            {
                var other = obj as HistoryItem;
                if (other != null)
                    return this.TimeTicks.CompareTo(other.TimeTicks);
                return this.TimeTicks.CompareTo(obj);
            }
        }
        public ObservableCollection<HistoryItem> ReportedItems { get; set; }
        /// <summary>
        /// Maps each known tool ID to a format template, which is filled with a row's item count as
        /// its only argument.
        /// </summary>
        Dictionary<string, string> HistoryDescriptionList = new Dictionary<string, string>();
        public AReporterMainWindow()
        {
            // Set before InitializeComponent so the XAML bindings resolve against this window's
            // own properties.
            this.DataContext = this;
            InitializeComponent();
            ThemeUtils.SetWindowTheme(Resources);
            
            // May end the process before the window is ever shown.
            RenderContent();
        }
        void PrepareHistoryDescriptionList()
        {
            // Rebuilt on each call. Dictionary.Add throws on a duplicate key, and because this
            // runs inside PopulateHistoryItems' try, such a throw would end the process.
            HistoryDescriptionList = new Dictionary<string, string>();

            HistoryDescriptionList.Add(ControllerConstants.InternetCleanerToolID, Strings.History_Template_Internet_Removed);
            HistoryDescriptionList.Add(ControllerConstants.WindowsCleanerToolID, Strings.History_Template_Windows_Removed);
            HistoryDescriptionList.Add(ControllerConstants.RegCleanerToolID, Strings.History_Template_Registry_repair);
            HistoryDescriptionList.Add(ControllerConstants.MemoryMechanicToolID, Strings.History_Template_Memory_Mechanic);
            HistoryDescriptionList.Add(ControllerConstants.DiskDefragToolID, Strings.History_Template_Disk_Defragmentor);
            HistoryDescriptionList.Add(ControllerConstants.SecurityOptimizerToolID, Strings.History_Template_Security_Opt_repair);
            HistoryDescriptionList.Add(ControllerConstants.RepairConnectionToolID, Strings.History_Template_Broken_Internet_Connection);
            HistoryDescriptionList.Add(ControllerConstants.NetBoosterToolID, Strings.History_Template_NetBooster_optimized);
            HistoryDescriptionList.Add(ControllerConstants.StartupOptimizerToolID, Strings.History_Template_Startup_Opt_Unnecessary_off);
            HistoryDescriptionList.Add(ControllerConstants.EntitlementToolId, Strings.History_Template_Entitlement_Updated);
            HistoryDescriptionList.Add(ControllerConstants.AppUpdateToolId, Strings.History_Template_App_updated);
            HistoryDescriptionList.Add(ControllerConstants.AVDefsToolId, Strings.History_Template_AVDefs_updated);
            HistoryDescriptionList.Add(ControllerConstants.TUDsDefsToolId, Strings.History_Template_TUDs_updated);
        }
        void PopulateHistoryItems()
        {
            try
            {
                UserDBController.Instance.PrepareHistory();
                HistoryColumns[] results = UserDBController.Instance.HistoryTable.Data;
                // With no history rows there is nothing to report, so the process exits instead of
                // showing an empty window.
                if (results == null || results.Length == 0)
                    Environment.Exit(0);

                PrepareHistoryDescriptionList();

                this.ReportedItems = new ObservableCollection<HistoryItem>();
                // The source is bound before it is filled, so later Adds and swaps reach the view
                // through ObservableCollection change notifications.
                icReportedItems.ItemsSource = ReportedItems;
                foreach (var result in results)
                {
                    // Rows with an empty or unrecognised ToolID are skipped without any message.
                    if (!string.IsNullOrEmpty(result.ToolID) && HistoryDescriptionList.ContainsKey(result.ToolID))
                    {
                        var strDescription = string.Format(HistoryDescriptionList[result.ToolID], result.ItemsCount);

                        // The same TimeStamp string feeds both the display text and the sort key.
                        // long.Parse throws on a non-numeric value, which the catch below turns
                        // into a process exit.
                        ReportedItems.Add(new HistoryItem
                        {
                            DisplayName = strDescription,
                            TimeStamp = Utils.GetDateAndTimeString(result.TimeStamp),
                            TimeTicks = long.Parse(result.TimeStamp)
                        });
                    }
                }
                // Reached when every row was skipped for an unknown tool ID.
                if (ReportedItems.Count <= 0)
                    Environment.Exit(0);

                SortNewestFirst();
            }
            catch (Exception ex)
            {
                UpdaterUtil.Log(ex.ToString());
                // A history that cannot be read or sorted leaves nothing to report either.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Bubble sort done in place, descending by TimeTicks. Each pass sinks the smallest
        /// remaining item to index i. For example, ticks [5, 9, 7] first become [9, 5, 7], then [9,
        /// 7, 5] when i=2, and no swap is needed when i=1. Equal ticks are never swapped, so rows
        /// with the same timestamp keep their database order.
        /// </summary>
        void SortNewestFirst()
        {
            for (int i = ReportedItems.Count - 1; i >= 0; i--)
                for (int j = 1; j <= i; j++)
                    if (ReportedItems[j - 1].TimeTicks < ReportedItems[j].TimeTicks)
                    {
                        HistoryItem o = ReportedItems[j - 1];
                        ReportedItems[j - 1] = ReportedItems[j];
                        ReportedItems[j] = o;
                    }
        }

        private void RenderContent()
        {
            // Only a trial product in its trial state gets a window. Anything else exits at once.
            if (EntitlementController.IsTrialProductType && EntitlementController.IsTrialState)
            {       
                switch (EntitlementController.TrialReminder)
            {
                // Neither reminder state loads history; both show only the expiry panel.
                case TrialReminderState.DaysLeft:
                    ExpiryNotificationReportVisible = true;
                    ActiveCareReportVisible = false;
                    break;
                case TrialReminderState.ExpirationCloseToDay:
                    ExpiryNotificationReportVisible = true;
                    ActiveCareReportVisible = false;
                    break;
                // Any other reminder state shows the activity report, and PopulateHistoryItems may
                // exit the process first.
                default:
                    PopulateHistoryItems();
                    ExpiryNotificationReportVisible = false;
                    ActiveCareReportVisible = true;
                    break;
            }
            
            }
            else
            {
                Environment.Exit(0);
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user drag the window by pressing the left mouse button on it.
            DragMove();
        }
       
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Positioning happens after rendering so Width and Height are final. The bottom-right
        /// corner is aligned with the work area, which excludes the taskbar. For example, a right
        /// edge of 1920 and a width of 400 give Left = 1520.
        /// </summary>
        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            var workingArea = SystemParameters.WorkArea;
            this.Left = workingArea.Right - this.Width;
            this.Top = workingArea.Bottom - this.Height;
        }

        /// <summary>
        /// Picks a message from TrialDaysLeft. Above 1 uses the formatted count (3 gives the n-days
        /// text with 3). Exactly 1 and exactly 0 each have their own fixed string, and any negative
        /// value reports the trial as expired.
        /// </summary>
        public string TrialWillExpireText
        {
            get
            {
                if (EntitlementController.TrialDaysLeft > 1)
                {
                    return string.Format(Strings.trial_will_expire_in_n_days, EntitlementController.TrialDaysLeft);
                }
                else if (EntitlementController.TrialDaysLeft == 1)
                {
                    return Strings.trial_will_expire_in_one_day;
                }
                else if (EntitlementController.TrialDaysLeft == 0)
                {
                    return Strings.trial_will_expire_tommorow;
                }
                else
                {
                    return Strings.trial_period_expired;
                }
            }
        }

        /// <summary>
        /// Backing field for ExpiryNotificationReportVisible. The setter raises a change only when
        /// the value actually differs.
        /// </summary>
        private bool expiryNotificationReportVisible;

        public bool ExpiryNotificationReportVisible
        {
            get
            {
                return expiryNotificationReportVisible;
            }
            set
            {
                if (expiryNotificationReportVisible != value)
                {
                    expiryNotificationReportVisible = value;
                    NotifyPropertyChanged("ExpiryNotificationReportVisible");
                }
            }
        }

        /// <summary>
        /// Backing field for ActiveCareReportVisible, with the same change-only notification.
        /// </summary>
        private bool activeCareReportVisible;
        public bool ActiveCareReportVisible
        {
            get
            {
                return activeCareReportVisible;
            }
            set
            {
                if (activeCareReportVisible != value)
                {
                    activeCareReportVisible = value;
                    NotifyPropertyChanged("ActiveCareReportVisible");
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given property name so that bound XAML elements re-read
        /// the value. The name must match the property exactly.
        /// </summary>
        void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void UpgradeNowButton_Click(object sender, RoutedEventArgs e)
        {

            // Opens the add-time link, built with an empty argument, in the browser.
            CommonUtil.StartBrowserProcess(EntitlementController.GetAddTimeLink(string.Empty));
        }
    }
}
