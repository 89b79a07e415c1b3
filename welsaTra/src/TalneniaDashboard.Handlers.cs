/*
 * Runs the dashboard window's event handlers and its background upkeep: licence and trial checks,
 * an hourly scheduled cookie clearing, exit at session end, and the handlers for the header,
 * dashboard, browser, cookie-removal, VPN and search controls. JoinLayout gives the code-built
 * controls their localized texts and binds them by property name, so its name tables and the
 * window's properties must match exactly. Handlers read and write settings through configKeyHelper
 * and act on browsers through bfp and talneniaHelper. Slow work runs on background tasks, and
 * anything that touches controls from there goes back through Dispatcher.Invoke or a UI-context
 * continuation. IsFreeEdition reads the trial flags that CheckLicenseStateForTrial sets, so its
 * answer reflects that check's last run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using Hardcodet.Wpf.TaskbarNotification;
using Microsoft.Win32;
using talnenia.SDK.Helper;
using talnenia.SDK.Model;
using welsaTra.ModelHelper;
using welsaTra.Models;
using static welsaTra.ModelHelper.Constants;
using static welsaTra.ModelHelper.EnumHelper;

namespace welsaTra
{
    public partial class TalneniaDashboard
    {
        #region Licence, timers and session

        /// <summary>
        /// Neither a paid edition (Elite, Basic) nor an active, unexpired trial.
        /// </summary>
        private bool IsFreeEdition
        {
            get
            {
                // A paid edition is never free, and a trial counts as free only when it is
                // inactive or expired. For a Trial that is active and not expired, !(true) ||
                // false gives false, so it is not free. The same trial once expired gives true.
                // Unlicensed matches none of the three names, so it also gives true.
                return TalneniaVersion != EnumHelper.TalneniaVersion.Elite.ToString() &&
                    TalneniaVersion != EnumHelper.TalneniaVersion.Basic.ToString() &&
                    (!(TalneniaVersion == EnumHelper.TalneniaVersion.Trial.ToString() && IsTrialActived) || IsTrialExpired);
            }
        }

        /// <summary>
        /// Reads the trial state from the activation controller into the trial flags. An expired
        /// trial counts as Free; any other state is kept.
        /// </summary>
        private EnumHelper.TalneniaVersion CheckLicenseStateForTrial(EnumHelper.TalneniaVersion state)
        {
            try
            {
                // A null controller counts as no trial, and the version passed in comes back
                // unchanged.
                IsTrialActived = ABControllerInstance != null && ABControllerInstance.IsTrialState();
                if (!IsTrialActived)
                    return state;
                // The controller's count of the days left: an expiry date that can't be read counts
                // as expired.
                TrialDaysLeft = talnenia.Controller.EntitlementController.TrialDaysLeft;
                // Zero days left is still a live trial; only a negative count such as -1 marks it
                // expired.
                IsTrialExpired = TrialDaysLeft < 0;
                // The expired balloon is started on the UI thread, and only when its timer is not
                // already enabled, so repeated checks don't start it twice.
                if (IsTrialExpired)
                    Dispatcher.Invoke(() => { if (!dTExpiredBalloonPop.IsEnabled) StartExpiredBalloon(); });
                return IsTrialExpired ? EnumHelper.TalneniaVersion.Free : EnumHelper.TalneniaVersion.Trial;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => CheckLicenseStateForTrial");
                // IsTrialActived may already have been updated when the failure comes after it, so
                // the flags and the returned state can disagree.
                return state;
            }
        }

        /// <summary>
        /// When the last activation failed, the alert shows its error code (to copy) and where to
        /// buy a new key.
        /// </summary>
        private void ShowActivationError()
        {
            // A missing controller gives 0, the same as no failure, so nothing is shown.
            int errorCode = ABControllerInstance?.GetActivationErrorCode() ?? 0;
            if (errorCode == 0)
                return;
            // Invoke lets this run from a background thread, and ShowDialog blocks that thread
            // until the alert closes. PurchaseURL carries the name of a registry value, not an
            // address.
            Dispatcher.Invoke(() => new Talnenia_NewAlertDialog(this, this, new AlertDialogRequest
            {
                Title = Convert.ToString(languageDictionary["Alert"]),
                Description = Convert.ToString(languageDictionary["ActivationFailed"]),
                PurchaseURL = "PurchaseURL3",
                CloseVisible = true,
                PrimaryBtnContent = Convert.ToString(languageDictionary["CopyErrorCode"]),
                PrimaryBtnVisible = true,
                ErrorCode = errorCode.ToString(),
                Operation = AlertDialogOperationType.CopyErrorCode
            }) { Owner = this }.ShowDialog());
        }

        /// <summary>
        /// An update is ready to install: PG is no longer up to date, and says so.
        /// </summary>
        private void PG_OnUpdateRaised()
        {
            // IsUptoDate stays false from here; this method never sets it back.
            IsUptoDate = false;
            TalneniaNotifyMe(Convert.ToString(languageDictionary["UpdateReadyToInstall"]), "UpdateReadyToInstall", BalloonIcon.Info);
        }

        /// <summary>
        /// Clears the cookies of the browsers scheduled for it once the interval has passed since
        /// the last clearing, and checks again every hour.
        /// </summary>
        private void ClearCookiesScheduled()
        {
            try
            {
                CookieClearScheduler schedule = talneniaHelper.GetCookieClearSchedulerParam();
                DateTime last;
                int hours;
                // The clearing is due when the last-cleared value can't be parsed, or when the
                // interval has run out. For example, a last clearing at 08:00 with SchedulerString
                // "6" is due from 14:00 on. A SchedulerString that isn't a whole number leaves a
                // readable date never due.
                bool due = !DateTime.TryParse(configKeyHelper.GetAppValue(ConfigKey.CookiesLastCleared), CultureInfo.InvariantCulture, DateTimeStyles.None, out last)
                           || (int.TryParse(schedule.SchedulerString, out hours) && last.AddHours(hours) <= DateTime.Now);
                if (schedule.IsSchedulerOn && due)
                {
                    // Both the master switch and the due test must hold; each browser's own flag
                    // then decides whether its cookies go. The single-item list limits each
                    // Clear…StoredData call to HTTP cookies.
                    var cookies = new List<BrowserAttribute> { BrowserAttribute.HTTPCookies };
                    if (schedule.IsChromeSchedulerEnabled) bfp.ClearChromeHistoryAndStoredData(cookies);
                    if (schedule.IsFirefoxSchedulerEnabled) bfp.ClearFirefoxHistoryAndStoredData(cookies);
                    if (schedule.IsOperaSchedulerEnabled) bfp.ClearOperaHistoryAndStoredData(cookies);
                    if (schedule.IsIESchedulerEnabled) bfp.ClearIEHistoryAndStoredData(cookies);
                    if (schedule.IsEdgeSchedulerEnabled) bfp.ClearEdgeHistoryAndStoredData(cookies);
                }
                // The timer is set up on the window's thread. The IsEnabled check means the first
                // call wires Tick and starts it once, and later runs, including those from the
                // tick itself, skip this block.
                Dispatcher.Invoke(() =>
                {
                    if (dTClearCookieSchedule.IsEnabled)
                        return;
                    dTClearCookieSchedule.Interval = TimeSpan.FromHours(1);
                    // Each tick runs the whole check again on a background task, so the clearing
                    // stays off the UI thread.
                    dTClearCookieSchedule.Tick += (s, e) => Task.Factory.StartNew(ClearCookiesScheduled);
                    dTClearCookieSchedule.Start();
                });
            }
            catch (Exception ex)
            {
                // If the clearing throws on the first run, the timer setup is skipped and no
                // hourly check is scheduled.
                Helper.WriteLogEntries(ex, "TalneniaDashboard => ClearCookiesScheduled");
            }
        }

        /// <summary>
        /// At the end of the Windows session PG exits as it does on close, restoring the browsers.
        /// </summary>
        private void EnableUserSessionHandler()
        {
            // SessionEnding is raised off the window's thread, so CloseEllaLio is marshalled with
            // Invoke. Each call adds another handler to this static event, and that handler keeps
            // the window referenced.
            SystemEvents.SessionEnding += (s, e) => Dispatcher.Invoke(CloseEllaLio);
        }

        /// <summary>
        /// Looks for new tracking attempts every minute.
        /// </summary>
        private void StratTrackingTimer()
        {
            // With a one-minute period, a new tracking attempt can wait up to a minute before a
            // check sees it.
            dTTrackingAttempt.Interval = TimeSpan.FromMinutes(1);
            dTTrackingAttempt.Start();
        }

        /// <summary>
        /// Starts the tracking filter when tracking detection is on.
        /// </summary>
        private void StratNetFilterTimer()
        {
            // With detection off nothing starts; each call with it on starts the filter on another
            // background task.
            if (IsTrackingDetectionEnabled)
                Task.Factory.StartNew(bfp.RunTalneniaFilter);
        }

        /// <summary>
        /// Activation for an unlicensed user (the products) or a free one (the visitor), or the VPN
        /// tab.
        /// </summary>
        private void PrivacyActivationIndicatorClicked(Indicator indicator)
        {
            // With no controller the two activation cases do nothing. Any indicator other than
            // those two opens the VPN tab.
            switch (indicator)
            {
                case Indicator.ActivateProducts:
                    ABControllerInstance?.ActivatePaid();
                    break;
                case Indicator.ActivateVisitor:
                    ABControllerInstance?.ActivateFree();
                    break;
                default:
                    NavigateTabItem(nameof(Indicator.VPN));
                    break;
            }
        }

        /// <summary>
        /// After an upgrade every browser's protection is turned on again.
        /// </summary>
        private void RestartBrowserExtensions()
        {
            ObfuscateAllBrowsers(true);
        }

        #endregion

        #region Layout

        /// <summary>
        /// A text of the language dictionary, empty when it has none.
        /// </summary>
        private static string LayoutText(string key)
        {
            // A null dictionary gives an empty string, because ?. yields null and Convert.ToString
            // turns null into empty.
            return Convert.ToString(Constants.Dictionary.LanguageDictionary?[key]);
        }

        /// <summary>
        /// Binds the code-built layout's elements to the properties of the same meaning, gives
        /// its controls their texts and lists their rows, and registers the tab names so FindName
        /// finds them.
        /// </summary>
        private void JoinLayout()
        {
            // Code-built elements have no name scope of their own, and RegisterName needs one to
            // record names in. So a scope is set on the window before the names are registered.
            NameScope.SetNameScope(this, new NameScope());
            foreach (var tab in new Dictionary<string, TabItem>
            {
                { "tabItmDashboard", tabItmDashboard }, { "tabItmBrowsers", tabItmBrowsers }, { "tabItmCookieRemoval", tabItmCookieRemoval },
                { "tabItmReport", tabItmReport }, { "tabReportsTrackingActivity", tabReportsTrackingActivity }, { "tabReportsFingerprintChanges", tabReportsFingerprintChanges },
                { "tabReportPrivacyScore", tabReportPrivacyScore }, { "tabItmPrivateSearch", tabItmPrivateSearch }, { "tabItmEncryptedBrowsing", tabItmEncryptedBrowsing }
            })
                RegisterName(tab.Key, tab.Value);
            // Header keys differ from the field names; for example, tabItmReport shows the
            // "Reports" text.
            foreach (var tab in new Dictionary<TabItem, string>
            {
                { tabItmDashboard, "Dashboard" }, { tabItmBrowsers, "Browsers" }, { tabItmCookieRemoval, "CookieRemoval" },
                { tabItmEncryptedBrowsing, "EncryptedBrowsing" }, { tabItmPrivateSearch, "PrivateSearch" }, { tabItmReport, "Reports" },
                { tabReportsTrackingActivity, "TrackingActivity" }, { tabReportsFingerprintChanges, "FingerprintChanges" }, { tabReportPrivacyScore, "PrivacyScore" }
            })
                tab.Key.Header = LayoutText(tab.Value);
            foreach (var control in new Dictionary<ContentControl, string>
            {
                { tblckLearnMore, "LearnMore" }, { lnkSupport, "Support" }, { lnkSettings, "Settings" }, { btnLanguageHeaderIcon, "Language" },
                { btnActivationHeaderIcon, "Activation" }, { btnMinimizeApp, "Minimize" }, { ButtonResize, "MaximizeRestore" }, { btnCloseApp, "Close" },
                { btnImprovePrivacyCondition, "ImprovePrivacy" }, { btnVPNDisconnect, "Disconnect" }, { btnVPNConnect, "Connect" },
                { btnPrivateSearch, "Search" }, { btnClearTrackingActivity, "ClearTrackingActivity" }, { btnClearFingerprintChanges, "ClearFingerprintChanges" },
                { ButtonUnlockFullVersion, "UnlockFullVersion" }, { btnTestIPM, "ShowInProductMessage" }
            })
                control.Key.Content = LayoutText(control.Value);
            // Hyperlinks hold inline content, so their text goes in as a Run rather than through
            // Content.
            lnkViewAllTrackingActivity.Inlines.Add(new Run(LayoutText("ViewAllTrackingActivity")));
            lnkBrowsersClickHere.Inlines.Add(new Run(LayoutText("BrowsersClickHere")));
            lnkLearnMore.Inlines.Add(new Run(LayoutText("LearnMore")));
            DefaultPotentialTrackingActivitMessage.Children.Add(new TextBlock(new Run(LayoutText("NoTrackingActivity"))));
            pnlEmptyTrackingDetails.Children.Add(new TextBlock(new Run(LayoutText("NoTrackingWebsites"))));
            // The localized text is used as a format, and its first slot, if it has one, takes the
            // browser's display name.
            foreach (var clearData in new Dictionary<Button, string>
            {
                { btnClearDataChrome, BrowsersStatic.Chrome }, { btnClearDataFirefox, BrowsersStatic.Firefox }, { btnClearDataOpera, BrowsersStatic.Opera },
                { btnClearDataIE, BrowsersStatic.IE }, { btnClearDataEdge, BrowsersStatic.Edge }
            })
                clearData.Key.Content = string.Format(LayoutText("ClearBrowserData"), clearData.Value);
            // ContentStringFormat wraps the bound CookieWhiteListCount, so the text follows the
            // count without Content being reset.
            btnAddRemoveCookieWhitelist.ContentStringFormat = LayoutText("AddRemoveCookieWhitelist");
            btnAddRemoveCookieWhitelist.SetBinding(ContentProperty, new Binding(nameof(CookieWhiteListCount)));

            // The indexes stand for what LoadCookieRemovalDetails and the schedule handlers read
            // and write: 168, 24, 12, 6, 3 and 1 hours, then off; per browser, on then off.
            foreach (string schedule in new[] { "EveryWeek", "EveryDay", "Every12Hours", "Every6Hours", "Every3Hours", "EveryHour", "Never" })
                cmbCookieScheduler.Items.Add(LayoutText(schedule));
            // Item 0 and item 1 of each browser combo are what cmbCkRmSchedule_SelectionChanged
            // stores as true and false.
            foreach (ComboBox combo in new[] { cmbChromeCkRmSchedule, cmbFirefoxCkRmSchedule, cmbOperaCkRmSchedule, cmbIECkRmSchedule, cmbEdgeCkRmSchedule })
            {
                combo.Items.Add(LayoutText("ClearOnSchedule"));
                combo.Items.Add(LayoutText("DoNotClear"));
            }

            // Rows show the texts the code computes for them; the lists are bounded so that they
            // scroll, and page.
            foreach (var list in new Dictionary<ListBox, string>
            {
                { lstPotentialTrackingActivityList, nameof(TrackingDetails.TrackHeader) }, { ListBoxTrackingActivityReport, nameof(TrackingDetails.TrackHeader) },
                { ListBoxFingurePrintChangesReport, nameof(ObfuscationDetails.ObfuscationStatus) }, { lstTopFiveTrackingSites, nameof(TopTrackingWebsites.WebsiteName) }
            })
            {
                // Each row shows one property as its text: the localized header for tracking rows,
                // the status for fingerprint rows and the site name for the top sites.
                list.Key.DisplayMemberPath = list.Value;
                // Rows past 150 units of height make the list scroll. That scrolling is what lets
                // the tracking list's ScrollChanged handler load further pages.
                list.Key.MaxHeight = 150;
            }

            // The bindings below give only a path, so they resolve against each element's
            // DataContext, and the names must match its properties exactly.
            var visibility = new BooleanToVisibilityConverter();
            SetBinding(WidthProperty, new Binding(nameof(AppWindowWidth)));
            SetBinding(HeightProperty, new Binding(nameof(AppWindowHeight)));
            privacyActivationScore.SetBinding(TextBlock.TextProperty, new Binding(nameof(PrivacyScoreValue)));
            // Run.Text binds two-way by default; OneWay stops these controls from writing back
            // into the values.
            txtTotalCookiesCleared.SetBinding(Run.TextProperty, new Binding(nameof(TotalCookieCleared)) { Mode = BindingMode.OneWay });
            txtLastWeekCookieCleared.SetBinding(Run.TextProperty, new Binding(nameof(CookiesLastCleared)) { Mode = BindingMode.OneWay });
            txtSidebarVersion.SetBinding(Run.TextProperty, new Binding(nameof(ApplicationVersion)) { Mode = BindingMode.OneWay });
            // The localized text is the format for the cleared total; with a total of 42, 42 fills
            // its {0} slot.
            TextBlockCookieRemovalClearedByWeek.SetBinding(TextBlock.TextProperty, new Binding(nameof(TotalCookieCleared)) { StringFormat = LayoutText("CookiesClearedThisWeek") });
            txtTotalTrackingAttempt.SetBinding(TextBlock.TextProperty, new Binding(nameof(TotalTrackingAttempt)));
            txtYearTrackingAttempt.SetBinding(TextBlock.TextProperty, new Binding(nameof(TrackingAttemptsBlockedYear)));
            txtMonthTrackingAttempt.SetBinding(TextBlock.TextProperty, new Binding(nameof(TrackingAttemptsBlockedMonth)));
            txtWeekTrackingAttempt.SetBinding(TextBlock.TextProperty, new Binding(nameof(TrackingAttemptsBlockedWeek)));
            txtTodayTrackingAttempt.SetBinding(TextBlock.TextProperty, new Binding(nameof(TrackingAttemptsBlockedToday)));
            ReportPrivacyStatement.SetBinding(TextBlock.TextProperty, new Binding(nameof(UnProtectedBrowserList)));
            // True shows the statement and false collapses it.
            ReportPrivacyStatement.SetBinding(VisibilityProperty, new Binding(nameof(IsUnProtectedBrowserAvailable)) { Converter = visibility });
            cmbCookieScheduler.SetBinding(ToolTipProperty, new Binding(nameof(ClearCookiesInterval)));
            // Connect is disabled exactly while IsVPNConnectionInProgress is true.
            btnVPNConnect.SetBinding(IsEnabledProperty, new Binding(nameof(IsVPNConnectionInProgress)) { Converter = new InverseBooleanConverter() });
            ListBoxTrackingActivityReport.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(TrackingActivityReport)));
            ListBoxFingurePrintChangesReport.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(FingurePrintChangesReport)));
            // One converter serves all five status labels.
            var protection = new BooleanToTextConverter(LayoutText("Protected"), LayoutText("NotProtected"));
            foreach (var browserSection in new[]
            {
                Tuple.Create((FrameworkElement)cntCntrlBrowserCH, (ToggleButton)tglBrowsersCH, lblBrowsersStatusCH, "Chrome", BrowsersStatic.Chrome),
                Tuple.Create((FrameworkElement)cntCntrlBrowserFF, (ToggleButton)tglBrowsersFF, lblBrowsersStatusFF, "FireFox", BrowsersStatic.Firefox),
                Tuple.Create((FrameworkElement)cntCntrlBrowserOpera, (ToggleButton)tglBrowsersOpera, lblBrowsersStatusOpera, "Opera", BrowsersStatic.Opera),
                Tuple.Create((FrameworkElement)cntCntrlBrowserIE, (ToggleButton)tglBrowsersIE, lblBrowsersStatusIE, "IE", BrowsersStatic.IE),
                Tuple.Create((FrameworkElement)cntCntrlBrowserEdge, (ToggleButton)tglBrowsersEdge, lblBrowsersStatusEdge, "Edge", BrowsersStatic.Edge)
            })
            {
                // Binding paths are built from Item4, so "FireFox" yields
                // IsFireFoxBrowserSectionEnabled and IsFireFoxBrowserEnabled. Each path must match
                // a property name exactly, case included.
                browserSection.Item1.SetBinding(IsEnabledProperty, new Binding("Is" + browserSection.Item4 + "BrowserSectionEnabled"));
                // OneWay binding means the toggle never writes the flag; the click handler
                // decides, and may uncheck the toggle itself.
                browserSection.Item2.SetBinding(ToggleButton.IsCheckedProperty, new Binding("Is" + browserSection.Item4 + "BrowserEnabled") { Mode = BindingMode.OneWay });
                browserSection.Item2.Content = browserSection.Item5;
                // The label reads the same flag as the toggle and shows it as the Protected or
                // NotProtected text.
                browserSection.Item3.SetBinding(ContentProperty, new Binding("Is" + browserSection.Item4 + "BrowserEnabled") { Converter = protection });
            }
            TextBlockChromeCookieCount.SetBinding(TextBlock.TextProperty, new Binding(nameof(ChromeCookieCount)));
            TextBlockFirefoxCookieCount.SetBinding(TextBlock.TextProperty, new Binding(nameof(FirefoxCookieCount)));
            TextBlockOperaCookieCount.SetBinding(TextBlock.TextProperty, new Binding(nameof(OperaCookieCount)));
            TextBlockIECookieCount.SetBinding(TextBlock.TextProperty, new Binding(nameof(IECookieCount)));
            TextBlockEdgeCookieCount.SetBinding(TextBlock.TextProperty, new Binding(nameof(EdgeCookieCount)));
        }

        /// <summary>
        /// Turns true into false and false into true, in both directions. The value must be a bool,
        /// because the cast throws on null or any other type.
        /// </summary>
        private class InverseBooleanConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture) { return !(bool)value; }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { return !(bool)value; }
        }

        /// <summary>
        /// Shows a flag in words: one text for true, another for false.
        /// </summary>
        private class BooleanToTextConverter : IValueConverter
        {
            private readonly string trueText, falseText;

            public BooleanToTextConverter(string trueText, string falseText)
            {
                this.trueText = trueText;
                this.falseText = falseText;
            }

            /// <summary>
            /// Anything that isn't a bool, null included, shows the false text.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture) { return value is bool && (bool)value ? trueText : falseText; }

            /// <summary>
            /// Use this converter only in one-way bindings, because writing back throws.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotSupportedException(); }
        }

        #endregion

        #region Header

        private void tblckLearnMore_Click(object sender, RoutedEventArgs e)
        {
            // With no controller the link does nothing.
            ABControllerInstance?.OpenBrowser(ActiveBridge.ProductID, ActiveBridge.PageID_Help);
        }

        private void lnkSettings_Click(object sender, RoutedEventArgs e)
        {
            // Settings open on the tracking-detection tab rather than in a separate window.
            NavigateTabItem("TrackingDetection");
        }

        /// <summary>
        /// Tells the language PG shows (the installer's language).
        /// </summary>
        private void btnLanguageHeaderIcon_Click(object sender, RoutedEventArgs e)
        {
            // The overlay is shown behind the modal notification, and ShowDialog returns only once
            // that notification closes. The Options text serves as both its title and its message.
            popupOverlayHelper.Visibility = Visibility.Visible;
            new Talnenia_Notifications(this, Options.ToString(), Options.ToString(), NotificationsType.Info, true) { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// Activation when unlicensed, otherwise the About window.
        /// </summary>
        private void btnActivationHeaderIcon_Click(object sender, RoutedEventArgs e)
        {
            // Versions compare by enum name, so only the exact Unlicensed name starts activation.
            // Free, Trial and the paid editions open About.
            if (TalneniaVersion == EnumHelper.TalneniaVersion.Unlicensed.ToString())
                ABControllerInstance?.ActivatePaid();
            else
                ABControllerInstance?.ShowAboutUI();
        }

        #endregion

        #region Dashboard and reports

        private void lnkViewAllTrackingActivity_Click(object sender, RoutedEventArgs e)
        {
            OpenReportsTrackingHistory();
        }

        /// <summary>
        /// Past 80 % of the list, six more tracking attempts are added.
        /// </summary>
        private void lstPotentialTrackingActivityList_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // The event is marked handled so it doesn't reach handlers on outer elements.
                e.Handled = true;
                var scrollViewer = e.OriginalSource as ScrollViewer;
                // Changes with no vertical movement, and lists that can't scroll, are ignored; the
                // latter also avoids dividing by zero. With ScrollableHeight 500 and offset 400
                // the list is 80 % down, so loading starts; offset 390 gives 78 % and returns.
                if (scrollViewer == null || e.VerticalChange == 0 || scrollViewer.ScrollableHeight == 0
                    || scrollViewer.VerticalOffset / scrollViewer.ScrollableHeight * 100 < 80)
                    return;
                int loaded = lstPotentialTrackingActivityList.Items.Count;
                // The source is asked for the first loaded + 6 attempts, and those already shown
                // are skipped. With 12 rows it fetches 18 and adds the last 6; fewer results add
                // fewer rows or none.
                foreach (TrackingDetails item in bfp.GetPotentialTrackingAttempts(loaded + 6).Skip(loaded))
                {
                    // Each row gets its localized header here, because DisplayMemberPath shows
                    // TrackHeader.
                    item.TrackHeader = talneniaHelper.GetLocalizedTrackHeader(item.CategoryType, item.isBlocked);
                    lstPotentialTrackingActivityList.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => lstPotentialTrackingActivityList_ScrollChanged");
            }
        }

        /// <summary>
        /// Copies the address, or from the second item its website, of the selected tracking
        /// attempt of the list the menu belongs to.
        /// </summary>
        private void LinkClickCopyToClipboard(object sender, RoutedEventArgs e)
        {
            // A ContextMenu keeps the list it was opened on in PlacementTarget, so this one
            // handler serves every list that shares the menu.
            var list = ((sender as MenuItem)?.Parent as ContextMenu)?.PlacementTarget as ListBox;
            var item = list?.SelectedItem as TrackingDetails;
            Uri link;
            if (list?.ContextMenu.Items.IndexOf(sender) == 1 && Uri.TryCreate(item?.Url, UriKind.Absolute, out link))
                Clipboard.SetText(link.Host);
            else if (!string.IsNullOrEmpty(item?.Url))
                Clipboard.SetText(item.Url);
        }

        /// <summary>
        /// Goes to the first protection missing from the privacy score.
        /// </summary>
        private void btnImprovePrivacyCondition_Click(object sender, RoutedEventArgs e)
        {
            // The checks run in order and the first gap wins: tracking detection, then browser
            // protection, then the VPN (Elite only). Cookie scheduling comes last, even when it is
            // already set.
            if (!IsTrackingDetectionEnabled)
                NavigateTabItem("TrackingDetection");
            else if (!IsBrowserEnabled)
                NavigateTabItem("UnprotectedBrowsers");
            else if (!IsVPNConnected && TalneniaVersion == EnumHelper.TalneniaVersion.Elite.ToString())
                NavigateTabItem(nameof(Indicator.VPN));
            else
                NavigateTabItem("CookieSchedule");
        }

        #endregion

        #region Browsers

        /// <summary>
        /// The browsers that are installed and whose extension is not enabled get the extension
        /// instructions.
        /// </summary>
        private void lnkBrowsersClickHere_Click(object sender, RoutedEventArgs e)
        {
            // IE and Edge stay false, so the instructions cover only Chrome, Firefox and Opera,
            // and a browser that isn't installed is never listed.
            BrowserStatus installed = talneniaHelper.GetBrowserInstallationStatus();
            OpenExtensionInstructionPopup(new BrowserStatus
            {
                Chrome = installed.Chrome && !talneniaHelper.IsBrowserExtensionEnabled(AllowedBrowsers.GoogleChrome, AllowedBrowsers.GoogleChrome.GetExtensionID()),
                Firefox = installed.Firefox && !talneniaHelper.IsBrowserExtensionEnabled(AllowedBrowsers.MozillaFirefox, AllowedBrowsers.MozillaFirefox.GetExtensionID()),
                Opera = installed.Opera && !talneniaHelper.IsBrowserExtensionEnabled(AllowedBrowsers.Opera, AllowedBrowsers.Opera.GetExtensionID())
            });
        }

        /// <summary>
        /// A browser's toggle turns its fingerprint protection on or off.
        /// </summary>
        private void tglBrowsersObfuscation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var toggle = (ToggleButton)sender;
                // Fingerprint protection is for the paid editions and an active trial, as
                // UpdateFreeLicenseSetting keeps it.
                if (toggle.IsChecked == true && IsFreeEdition)
                {
                    // IsChecked has already flipped by the time Click fires, so the check is
                    // undone here and nothing else changes.
                    toggle.IsChecked = false;
                    return;
                }
                // The toggle is matched by reference, and any toggle not among the first four
                // counts as Edge.
                AllowedBrowsers clicked = toggle == tglBrowsersCH ? AllowedBrowsers.GoogleChrome : toggle == tglBrowsersFF ? AllowedBrowsers.MozillaFirefox
                    : toggle == tglBrowsersOpera ? AllowedBrowsers.Opera : toggle == tglBrowsersIE ? AllowedBrowsers.InternetExplorer : AllowedBrowsers.MicrosoftEdge;
                if (toggle.IsChecked != true)
                {
                    // RestoreSelectedBrowserFingerprint works on the shared browser field, so the
                    // field is set first.
                    browser = clicked;
                    RestoreSelectedBrowserFingerprint(false);
                    return;
                }
                // The dictionary is passed by ref with its keys filled in; only
                // IsFingerprintNotify is asked for.
                var configKeys = new Dictionary<string, string> { { ConfigKey.IsFingerprintNotify, "" } };
                configKeyHelper.GetAppConfigItemValues(ref configKeys);
                // Chrome and Opera take the browser with its extension id, while Firefox needs
                // only the settings.
                var selected = new KeyValuePair<AllowedBrowsers?, string>(clicked, clicked.GetExtensionID());
                switch (clicked)
                {
                    case AllowedBrowsers.GoogleChrome:
                        ObfuscateChromeFingerprint(configKeys, selected);
                        break;
                    case AllowedBrowsers.MozillaFirefox:
                        ObfuscateFirefoxFingerprint(configKeys);
                        break;
                    case AllowedBrowsers.Opera:
                        ObfuscateOperaFingerprint(configKeys, selected);
                        break;
                    default:
                        bool isIE = clicked == AllowedBrowsers.InternetExplorer;
                        // IE and Edge are protected on a background task. The continuation runs on
                        // the UI context captured here, because it sets bound properties.
                        Task.Factory.StartNew(() => isIE ? bfp.ObfuscateIEFingerprint("") : bfp.ObfuscateEdgeFingerprint("")).ContinueWith(prev =>
                        {
                            // The stored setting, the browser flag and the score all follow the
                            // call's result, so a failed call stores "false" and clears the flag.
                            configKeyHelper.Update(isIE ? ConfigKey.GlobalFGChangesIE : ConfigKey.GlobalFGChangesEDGE, prev.Result ? "true" : "false");
                            if (isIE) IsIEBrowserEnabled = prev.Result; else IsEdgeBrowserEnabled = prev.Result;
                            PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                        }, TaskScheduler.FromCurrentSynchronizationContext());
                        break;
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => tglBrowsersObfuscation_Click");
            }
        }

        private void lnkLearnMore_Click(object sender, RoutedEventArgs e)
        {
            ABControllerInstance?.OpenBrowser(ActiveBridge.ProductID, ActiveBridge.PageID_DigitalFingerprint);
        }

        #endregion

        #region Cookie removal

        /// <summary>
        /// The hours for each cmbCookieScheduler item, in item order, kept as strings ready for the
        /// settings store.
        /// </summary>
        private static readonly string[] SchedulerHours = { "168", "24", "12", "6", "3", "1" };

        /// <summary>
        /// Items 0-5 clear every 168, 24, 12, 6, 3 or 1 hours; item 6 turns scheduled clearing off.
        /// </summary>
        private void cmbCookieScheduler_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = cmbCookieScheduler.SelectedIndex;
            // An index of -1 means nothing is selected, so nothing is stored.
            if (index < 0)
                return;
            // Index 6 (Never) and anything past the table turn the whole schedule off and leave
            // the stored interval as it was.
            if (index >= SchedulerHours.Length)
            {
                talneniaHelper.DisableCookieClearingScheduler();
                return;
            }
            // Index 2, for example, stores the switch as on and "12" as the interval.
            configKeyHelper.Update(ConfigKey.EnabledSchedCookieClearing, "true");
            configKeyHelper.Update(ConfigKey.ClearCookiesInterval, SchedulerHours[index]);
            // This also updates the combo's tooltip, which is bound to ClearCookiesInterval.
            ClearCookiesInterval = SchedulerHours[index];
        }

        /// <summary>
        /// A browser's schedule combo: item 0 clears its cookies on schedule, item 1 does not.
        /// </summary>
        private void cmbCkRmSchedule_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combo = (ComboBox)sender;
            if (combo.SelectedIndex < 0)
                return;
            // The combo is matched by reference, and any combo not among the first four writes the
            // Edge key.
            string key = combo == cmbChromeCkRmSchedule ? ConfigKey.ScheduleClearCookiesCH : combo == cmbFirefoxCkRmSchedule ? ConfigKey.ScheduleClearCookiesFF
                : combo == cmbOperaCkRmSchedule ? ConfigKey.ScheduleClearCookiesOpera : combo == cmbIECkRmSchedule ? ConfigKey.ScheduleClearCookiesIE : ConfigKey.ScheduleClearCookiesEdge;
            // Item 0 stores "true"; any other item stores "false".
            configKeyHelper.Update(key, combo.SelectedIndex == 0 ? "true" : "false");
        }

        /// <summary>
        /// Opens the cookie whitelist (one host a line) for editing.
        /// </summary>
        private void btnAddRemoveCookieWhitelist_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The directory and an empty file are created first, so Notepad always opens a
                // file that exists.
                string path = LocalAppDataFolder.LocalAppDataTalneniaPath + LocalAppDataFolder.CookieWhitelistPath;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (!File.Exists(path))
                    File.WriteAllText(path, string.Empty);
                // The quotes keep a path with spaces as a single argument.
                System.Diagnostics.Process.Start("notepad.exe", "\"" + path + "\"");
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => btnAddRemoveCookieWhitelist_Click");
            }
        }

        /// <summary>
        /// Each browser's button passes its browser to the shared popup opener.
        /// </summary>
        private void btnClearDataIE_Click(object sender, RoutedEventArgs e) { OpenClearDataPopup(sender, e, AllowedBrowsers.InternetExplorer); }

        private void btnClearDataChrome_Click(object sender, RoutedEventArgs e) { OpenClearDataPopup(sender, e, AllowedBrowsers.GoogleChrome); }

        private void btnClearDataFirefox_Click(object sender, RoutedEventArgs e) { OpenClearDataPopup(sender, e, AllowedBrowsers.MozillaFirefox); }

        private void btnClearDataEdge_Click(object sender, RoutedEventArgs e) { OpenClearDataPopup(sender, e, AllowedBrowsers.MicrosoftEdge); }

        private void btnClearDataOpera_Click(object sender, RoutedEventArgs e) { OpenClearDataPopup(sender, e, AllowedBrowsers.Opera); }

        #endregion

        #region VPN and private search

        /// <summary>
        /// Connects to the chosen location, asking for a new certificate first when the current
        /// one has expired.
        /// </summary>
        private void btnVPNConnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The flag is set first so the bound Connect button is disabled during the
                // certificate check and the connection. Every failure path in this method clears
                // it again.
                IsVPNConnectionInProgress = true;
                if (IsVPNCertExpired())
                {
                    string location = cmbVPNLocation.SelectedItem?.ToString();
                    // The combo's text is matched against each location after trimming, so stray
                    // spaces in the API's names don't matter. No match gives a null address.
                    string endpointIP = vpnClusterLocations.FirstOrDefault(l => l.location?.Trim() == location)?.ip;
                    // A missing uninstall key or GUID value yields an empty string, because
                    // Convert.ToString turns null into empty.
                    string hardwareId = Convert.ToString(Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath)?.GetValue("GUID"));
                    string title, message;
                    // title and message are used only for the failure box.
                    if (!GetNewVPNCert(configKeyHelper.GetAppValue(ConfigKey.ActivationKey), hardwareId, endpointIP, out title, out message))
                    {
                        IsVPNConnectionInProgress = false;
                        vpnMessageBox(title, message);
                        return;
                    }
                }
                // This line is reached with a certificate that is either the current unexpired one
                // or the one just fetched.
                ConnectToVPNViaCert();
            }
            catch (Exception ex)
            {
                // An exception also clears the flag, so Connect is enabled again.
                IsVPNConnectionInProgress = false;
                Helper.WriteLogEntries(ex, "TalneniaDashboard => btnVPNConnect_Click");
            }
        }

        private void btnVPNDisconnect_Click(object sender, RoutedEventArgs e)
        {
            // The VPN is disconnected before its control is closed.
            DisconnectVPN();
            CloseVpnCtrl();
        }

        private void TextBoxSearchQuery_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Enter reuses the search button's handler, with the key event passed in as the routed
            // arguments.
            if (e.Key == Key.Enter)
                btnPrivateSearch_Click(sender, e);
        }

        /// <summary>
        /// Searches privately (DuckDuckGo) in the default browser.
        /// </summary>
        private void btnPrivateSearch_Click(object sender, RoutedEventArgs e)
        {
            // Blank queries search nothing. The query is trimmed and escaped, so "a b&c" becomes
            // q=a%20b%26c and spaces or & can't break the URL.
            if (!string.IsNullOrWhiteSpace(TextBoxSearchQuery.Text))
                talneniaHelper.LaunchBrowserForSearch("https://duckduckgo.com/?q=" + Uri.EscapeDataString(TextBoxSearchQuery.Text.Trim()));
        }

        private void lnkDuckDuckGo_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Without a URI the home page opens. Setting Handled stops the hyperlink from also
            // navigating on its own.
            talneniaHelper.LaunchBrowserForSearch(e.Uri?.AbsoluteUri ?? "https://duckduckgo.com");
            e.Handled = true;
        }

        #endregion
    }
}
