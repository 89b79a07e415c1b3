/*
 * Implements the dashboard window's event handlers for license changes, window chrome, tab
 * switching, report paging and first load. PG_OnEntlitementChanged reads the entitlement from
 * ABControllerInstance. For states other than Basic and Elite it writes the trial activation epoch
 * and the next IPM epoch to the registry and syncs the IPM timer. It then compares the new state
 * with olderLicenseState to decide on a browser extension restart, and pushes the state into
 * TalneniaVersion and the config. TALNENIA_Loaded checks the local path and registry, may show the
 * welcome screen modally, then starts the timers and creates the IPM helper. Tab and link handlers
 * select tabs, and selecting a tab loads its content. The two scroll handlers append report rows
 * in batches of six.
 */
using Hardcodet.Wpf.TaskbarNotification;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Data;
using System.ComponentModel;
using System.Threading;
using talnenia.SDK;
using talnenia.SDK.Model;
using static welsaTra.ModelHelper.EnumHelper;
using static welsaTra.ModelHelper.Constants;
using talnenia.SDK.Helper;
using welsaTra.Models;
using welsaTra.CustomControl;
using welsaTra.ModelHelper;
using System.Threading.Tasks;
using NetfilterInterface;

namespace welsaTra
{
    public partial class TalneniaDashboard : Window , INotifyPropertyChanged
    {
        #region TrackOn Methods

        /// <summary>
        /// Shared fields drive this handler: MyInitialState, olderLicenseState, ipmHelper and the
        /// TalneniaVersion string. UI work is sent through Dispatcher.Invoke, which runs the lambda
        /// on the window's dispatcher thread and waits for it. If anything outside the inner try
        /// throws, the outer catch sets the version to Free and calls
        /// UpdateFreeLicenseSetting(false).
        /// </summary>
        private void PG_OnEntlitementChanged()
        {
            try
            {
                // The welcome screen's browser time label is refreshed only once the user has
                // interacted with that screen. The call runs on the screen's own dispatcher.
                if (winTrialScreen1 != null  && winTrialScreen1.isUserInteractionDone)
                    winTrialScreen1.Dispatcher.Invoke(() =>
                    {
                        winTrialScreen1.AdjustBrowserTimeLable();  
                    });
                // Unlicensed is the default. If reading the state throws, the inner catch keeps
                // this value, and the later steps then treat the product as Unlicensed and open
                // the ActivateProducts indicator.
                TalneniaVersion entitleState = ModelHelper.EnumHelper.TalneniaVersion.Unlicensed;
                bool restartBrowserExtensions = false;
                ShowActivationError();
                try
                {
                    // The SDK returns an integer, which is cast straight to the TalneniaVersion
                    // enum.
                    entitleState = (TalneniaVersion)ABControllerInstance.GetEntitlementState();
                    // Only states other than Basic and Elite take part in the trial and IPM
                    // scheduling below. Basic and Elite stop the IPM timer instead.
                    if(entitleState != ModelHelper.EnumHelper.TalneniaVersion.Basic && entitleState != ModelHelper.EnumHelper.TalneniaVersion.Elite)
                    {
                        // to get trail initial state 
                       int? Initialstate = ABControllerInstance?.GetMyInitialState();
                        // MyInitialState is overwritten only when the SDK returns a value. A null
                        // result keeps the earlier value, which TALNENIA_Loaded also reads.
                        if (Initialstate.HasValue)
                            MyInitialState = Initialstate.Value;

                        // The adjusted state returned here replaces entitleState, so the Trial
                        // check below and everything after the inner try see the adjusted value.
                        entitleState = CheckLicenseStateForTrial(entitleState);

                        // The key is opened writable. If it does not exist, it is created and
                        // closed at once, then reopened writable so the SetValue calls below can
                        // write to it.
                        RegistryKey regiKey = Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath, true);
                        if (regiKey == null)
                        {
                            Registry.CurrentUser.CreateSubKey(RegistryPath.UninstallTalneniaTimeVersionPath).Close();
                            regiKey = Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath, true);
                        }

                        if (entitleState == ModelHelper.EnumHelper.TalneniaVersion.Trial)
                        {
                            // The activation epoch is written only when the stored value is empty
                            // or whitespace, so later entitlement events keep the first activation
                            // time. Example: a stored activation of 5000 and a FirstIPMWait of 600
                            // give a next IPM epoch of 5600.
                            if (string.IsNullOrWhiteSpace(Convert.ToString(regiKey.GetValue(IPMConfig.epochAtTrialActivate))))
                                regiKey.SetValue(IPMConfig.epochAtTrialActivate, talneniaHelper.GetCurrentEpochTime());
                            int epochAtTrialActivate = Convert.ToInt32(regiKey.GetValue(IPMConfig.epochAtTrialActivate));
                            regiKey.SetValue(IPMConfig.epochForNextIPM, epochAtTrialActivate + IPMConfig.FirstIPMWait);

                            // A helper is created only if none exists yet. TALNENIA_Loaded assigns
                            // a new IPMHelper regardless.
                            if (ipmHelper == null)
                                ipmHelper = new IPMHelper(this);

                            ipmHelper.SyncIPMTimer();
                        }
                        else
                        {
                            // If no activation epoch was ever stored, Convert.ToInt32 of a null
                            // value gives 0, and the wait then counts from now.
                            int epochAtTrialActivate = Convert.ToInt32(regiKey.GetValue(IPMConfig.epochAtTrialActivate));
                            // Unlike the Trial branch, this branch never writes the activation
                            // epoch itself. It only computes the next IPM time, using
                            // FreeScanFirstIPMWait instead of FirstIPMWait.
                            regiKey.SetValue(IPMConfig.epochForNextIPM, (epochAtTrialActivate == 0 ? talneniaHelper.GetCurrentEpochTime() : epochAtTrialActivate) + IPMConfig.FreeScanFirstIPMWait);

                            if (ipmHelper == null)
                                ipmHelper = new IPMHelper(this);

                            ipmHelper.SyncIPMTimer();
                        }
                        regiKey.Close();
                    }
                    else
                    {
                        ipmHelper.StopIPMTimer();
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged and the handler carries on, so the transition check,
                    // config updates and indicators still run with whatever entitleState holds at
                    // that point.
                    Helper.WriteLogEntries(ex, "TalneniaDashboard => PG_OnEntlitementChanged => ABControllerInstance");
                }


                // Extensions are restarted only on a move from Unlicensed or Free to Basic, Elite
                // or Trial. Example: Free to Trial restarts them, while Trial to Elite or Basic to
                // Basic does not.
                if ((olderLicenseState == ModelHelper.EnumHelper.TalneniaVersion.Unlicensed || olderLicenseState == ModelHelper.EnumHelper.TalneniaVersion.Free)
                           && (entitleState == ModelHelper.EnumHelper.TalneniaVersion.Basic || entitleState == ModelHelper.EnumHelper.TalneniaVersion.Elite || entitleState == ModelHelper.EnumHelper.TalneniaVersion.Trial)
                  )
                    restartBrowserExtensions = true;

                // The new state is stored only after the comparison, so the next event compares
                // against this one.
                olderLicenseState = entitleState;


                // TalneniaVersion holds the enum member's name. Other checks in this class compare
                // it with the enum's ToString() values.
                TalneniaVersion = Convert.ToString(entitleState);
                // IsVPNToConsider becomes "true" only for Elite and "false" for every other state.
                // Elite also reloads the VPN endpoints.
                configKeyHelper.Update(ConfigKey.IsVPNToConsider, entitleState == ModelHelper.EnumHelper.TalneniaVersion.Elite ? "true" : "false");

                if (entitleState == ModelHelper.EnumHelper.TalneniaVersion.Elite)
                    LoadVPNEndpoints(false);

                olderLicenseState = entitleState;
                // Unlicensed and Free each open a different activation indicator. This runs on the
                // UI thread because the handler marshals UI calls.
                if (entitleState == ModelHelper.EnumHelper.TalneniaVersion.Unlicensed)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        PrivacyActivationIndicatorClicked(Indicator.ActivateProducts);
                    });
                }
                if (entitleState == ModelHelper.EnumHelper.TalneniaVersion.Free )
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        PrivacyActivationIndicatorClicked(Indicator.ActivateVisitor);
                    });
                }

                if (entitleState == ModelHelper.EnumHelper.TalneniaVersion.Elite)
                    configKeyHelper.Update(ConfigKey.IsVPNToConsider, "true");

                if (restartBrowserExtensions)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        RestartBrowserExtensions();
                    });
                }

                // CheckCalloutSuccess receives the final state after all the updates above.
                CheckCalloutSuccess(entitleState);
            }
            catch (Exception ex)
            {
                // When the outer try fails, the stored version string falls back to Free, whatever
                // the SDK reported.
                TalneniaVersion = Convert.ToString(ModelHelper.EnumHelper.TalneniaVersion.Free);
                UpdateFreeLicenseSetting(false);
                Helper.WriteLogEntries(ex, "TalneniaDashboard => AB_OnEntlitementChanged");
            }
        }

        #endregion

        #region Main Window UI Actions

        /// <summary>
        /// Opens the support page through ABControllerInstance. The click does nothing while the
        /// controller is null.
        /// </summary>
        private void lnkSupport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ABControllerInstance != null)
                {
                    ABControllerInstance.OpenBrowser(productId: ActiveBridge.ProductID, pageId: ActiveBridge.PageID_Support);
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => lnkSupport_Click");
            }
        }

        #endregion

        #region Main Window Viewer Actions

        /// <summary>
        /// Close raises the window's Closing event. If MainWindow_Closing handles that event, it
        /// cancels the close and hides the window instead.
        /// </summary>
        private void btnCloseApp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => btnCloseApp_Click");
            }
        }

        /// <summary>
        /// The taskbar button is kept visible, so the minimized window can be restored from the
        /// taskbar.
        /// </summary>
        private void btnMinimizeApp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.WindowState = WindowState.Minimized;
                this.ShowInTaskbar = true;
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => btnMinimizeApp_Click");
            }
        }
        /// <summary>
        /// Any state other than Normal, Minimized included, goes back to Normal. Only Normal goes
        /// to Maximized.
        /// </summary>
        private void ButtonResize_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.WindowState == WindowState.Normal)
                {
                    this.WindowState = WindowState.Maximized;
                }
                else
                {
                    this.WindowState = WindowState.Normal;
                }
                this.ShowInTaskbar = true;
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => ButtonResize_Click");
            }
        }
        /// <summary>
        /// Keeps the resize toggle in step with the window state. It is checked for any state other
        /// than Normal, so a minimized window also shows it checked.
        /// </summary>
        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (this.WindowState == WindowState.Normal)
                {
                    ButtonResize.IsChecked = false;
                }
                else
                {
                    ButtonResize.IsChecked = true;
                }
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => MainWindow_SizeChanged");
            }
        }

        /// <summary>
        /// Walks two levels of owned windows, closing each child's own owned windows before the
        /// child itself. Windows deeper than that are not walked here.
        /// </summary>
        private void CloseChildWindows(Window mainWnd)
        {
            try
            {
                if (mainWnd != null)
                {
                    foreach (Window ChildWnd in mainWnd.OwnedWindows)
                    {
                        if (ChildWnd?.OwnedWindows?.Count > 0)
                        {
                            foreach (Window ChildWnd1 in ChildWnd.OwnedWindows)
                            {
                                ChildWnd1?.Close();
                            }
                        }
                        ChildWnd?.Close();
                    }
                }
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => CloseChildWindows");
            }
        }

        /// <summary>
        /// WPF's DragMove throws when the left mouse button is not pressed. Such an exception lands
        /// in the catch and is logged.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.DragMove();

            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => Window_MouseLeftButtonDown");
            }
        }

        /// <summary>
        /// SelectionChanged bubbles up from nested selectors inside the tabs. Marking the event
        /// handled and checking that OriginalSource is the tab control means only real tab switches
        /// load content, and only when the registry key and local data path were both found.
        /// </summary>
        private void EllaLio_TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
            try
            {
                if (IsRegistryKeyExists && isLocalAppDataPathFound && e.OriginalSource == EllaLio_TabControl)
                {

                    if (tabItmDashboard.IsSelected)
                    {
                        // Tracking entries are read on every dashboard selection, including the
                        // one during launch.
                        ReadTrackingEntries();
                        // IsApplicationLaunch is cleared at the end of TALNENIA_Loaded. Dashboard
                        // details are reloaded only on tab switches after launch.
                        if (!IsApplicationLaunch)
                            LoadDashboardDetails();
                    }
                    else if (tabItmBrowsers.IsSelected)
                    {
                        // Each remaining tab loads its own details only when it is selected.
                        LoadBrowsersTabDetails();
                    }
                    else if (tabItmCookieRemoval.IsSelected)
                    {
                        LoadCookieRemovalDetails();
                    }
                    else if (tabItmReport.IsSelected)
                    {
                        LoadReportDetails();
                    }

                    else if (tabItmEncryptedBrowsing.IsSelected)
                    {
                        LoadEncryptedBrowsingDetails();
                    }
                }
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => Talnenia_TabControl_SelectionChanged");
            }
        }

        /// <summary>
        /// Pages the tracking activity list. Once the user scrolls to 80 percent or more of the
        /// scrollable height, up to 100000 attempts are read again through a new
        /// BrowserFingerprinting, and the items after those already shown are appended. This relies
        /// on the re-read list keeping the same order, so its first Count items match the rows on
        /// screen.
        /// </summary>
        private void ListBoxTrackingActivityReport_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                e.Handled = true;
                ScrollViewer scrollViewer = e.OriginalSource as ScrollViewer;
                // Events with no vertical change, such as layout-only changes, and scroll
                // positions at the very top load nothing. An offset above zero also means
                // ScrollableHeight is above zero, so the division below never divides by zero.
                if (e.VerticalChange != 0 && scrollViewer.VerticalOffset != 0)
                {
                    int loadCount = 6;
                    double verticalOffset = scrollViewer.VerticalOffset;
                    double totalScroll = scrollViewer.ScrollableHeight;
                    // Example: an offset of 400 in a scrollable height of 500 gives 80 percent,
                    // which triggers a load.
                    double vertscrollpercentage = verticalOffset / totalScroll * 100;

                    if (vertscrollpercentage >= 80)
                    {
                        bfp = new BrowserFingerprinting();
                        List<TrackingDetails> trackingItems = bfp.GetPotentialTrackingAttempts(100000);

                        // Lifted comparisons of nullable counts are false when either side is
                        // null. A missing collection, or a list already fully shown, therefore
                        // takes the return branch.
                        if ((TrackingActivityReport?.Count < trackingItems?.Count) && TrackingActivityReport?.Count != null && trackingItems?.Count != null)
                        {
                            int alreadyloadedItems = TrackingActivityReport.Count;
                            // At least six new items means a full batch of six. Otherwise only the
                            // remainder is added. Example: 24 of 27 loaded leaves 3, so the else
                            // branch appends 3 items.
                            if ((trackingItems.Count - alreadyloadedItems) >= loadCount)
                            {
                                for (int i = 0; i < loadCount; i++)
                                {
                                    // Each appended item gets a localized header built from its
                                    // category and blocked flag before it is added.
                                    trackingItems[(alreadyloadedItems) + i].TrackHeader = talneniaHelper.GetLocalizedTrackHeader(trackingItems[alreadyloadedItems + i].CategoryType, trackingItems[alreadyloadedItems + i].isBlocked);
                                    TrackingActivityReport.Add(trackingItems[(alreadyloadedItems) + i]);
                                }
                            }
                            else
                            {
                                int loadRemaningItemsCount = trackingItems.Count - alreadyloadedItems;
                                for (int i = 0; i < loadRemaningItemsCount; i++)
                                {
                                    trackingItems[(alreadyloadedItems) + i].TrackHeader = talneniaHelper.GetLocalizedTrackHeader(trackingItems[alreadyloadedItems + i].CategoryType, trackingItems[alreadyloadedItems + i].isBlocked);
                                    TrackingActivityReport.Add(trackingItems[(alreadyloadedItems) + i]);
                                }
                            }

                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => ListBoxTrackingActivityReport_ScrollChanged");
            }
        }

        /// <summary>
        /// Uses the same 80 percent paging as the tracking report, but for fingerprint changes, and
        /// also sets a status text on each item.
        /// </summary>
        private void ListBoxFingurePrintChangesReport_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                e.Handled = true;
                ScrollViewer scrollViewer = e.OriginalSource as ScrollViewer;
                if (e.VerticalChange != 0 && scrollViewer.VerticalOffset != 0)
                {
                    int loadCount = 6;
                    double verticalOffset = scrollViewer.VerticalOffset;
                    double totalScroll = scrollViewer.ScrollableHeight;
                    double vertscrollpercentage = verticalOffset / totalScroll * 100;

                    if (vertscrollpercentage >= 80)
                    {
                        bfp = new BrowserFingerprinting();
                        List<talnenia.SDK.Model.ObfuscationDetails> fingurePrintChangedList = bfp.GetFingerprintChanges(100000);

                        if ((FingurePrintChangesReport?.Count < fingurePrintChangedList?.Count) && FingurePrintChangesReport?.Count != null && fingurePrintChangedList?.Count != null)
                        {
                            int alreadyloadedItems = FingurePrintChangesReport.Count;
                            DateTime today = DateTime.Now.Date;
                            // The counter starts at the number of today's entries not yet shown
                            // and counts down as today's items are labelled. Example: 10 entries
                            // after today's midnight with 4 rows shown gives 6, so the next item
                            // from today reads #6, then #5.
                            int count = fingurePrintChangedList.Count(c => c.ObfuscatedDateTime > today) - FingurePrintChangesReport.Count;

                            if ((fingurePrintChangedList.Count - alreadyloadedItems) >= loadCount)
                            {

                                for (int i = 0; i < loadCount; i++)
                                {
                                    ObfuscationDetails detail = fingurePrintChangedList[(alreadyloadedItems) + i];
                                    // Items dated on another day get the plain FingerprintChanged
                                    // text. Today's items get the numbered text. The day is
                                    // compared through ToShortDateString of both dates in the
                                    // current culture.
                                    detail.ObfuscationStatus = (fingurePrintChangedList[(alreadyloadedItems) + i].ObfuscatedDateTime.ToShortDateString() != DateTime.Today.ToShortDateString()) ? Convert.ToString(languageDictionary["FingerprintChanged"]) : $"{Convert.ToString(languageDictionary["FingerprintChange"])} #{count--} {Convert.ToString(languageDictionary["TodayLower"])}.";
                                    FingurePrintChangesReport.Add(fingurePrintChangedList[(alreadyloadedItems) + i]);
                                }
                            }
                            else
                            {
                                // When fewer than six items remain, only the remainder is
                                // appended, using the same status rules and the same counter.
                                int loadRemaningItemsCount = fingurePrintChangedList.Count - alreadyloadedItems;
                                for (int i = 0; i < loadRemaningItemsCount; i++)
                                {
                                    ObfuscationDetails detail = fingurePrintChangedList[(alreadyloadedItems) + i];
                                    detail.ObfuscationStatus = (fingurePrintChangedList[(alreadyloadedItems) + i].ObfuscatedDateTime.ToShortDateString() != DateTime.Today.ToShortDateString()) ? Convert.ToString(languageDictionary["FingerprintChanged"]) : $"{Convert.ToString(languageDictionary["FingerprintChange"])} #{count--} {Convert.ToString(languageDictionary["TodayLower"])}.";
                                    FingurePrintChangesReport.Add(fingurePrintChangedList[(alreadyloadedItems) + i]);
                                }
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => ListBoxFingurePrintChangesReport_ScrollChanged");
            }
        }

        /// <summary>
        /// Asks for confirmation in a modal popup over the overlay. Only an explicit true result
        /// deletes the stored tracking entries and empties the on-screen list, with a wait cursor
        /// shown while it works.
        /// </summary>
        private void btnClearTrackingActivity_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Talnenia_AlertPopup popup = new Talnenia_AlertPopup(this, Convert.ToString(languageDictionary["ClearTrackingActivity"]), Convert.ToString(languageDictionary["AreYouSureYouWantToClearTrackingActivity"]), true);
                popup.Owner = this;
                popupOverlayHelper.Visibility = Visibility.Visible;

                bool? result = popup.ShowDialog();
                if (result.HasValue && result.Value == true)
                {
                    btnClearTrackingActivity.Cursor = Cursors.Wait;

                    talneniaEntriesHelper.DeleteTracking();
                    TrackingActivityReport?.Clear();

                    btnClearTrackingActivity.Cursor = Cursors.Hand;
                }
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => btnClearTrackingActivity_Click");
            }
        }

        /// <summary>
        /// Uses the same confirmation flow as clearing tracking activity, but removes the stored
        /// fingerprint change data through DeleteDG and empties the fingerprint report.
        /// </summary>
        private void btnClearFingerprintChanges_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Talnenia_AlertPopup popup = new Talnenia_AlertPopup(this, Convert.ToString(languageDictionary["ClearFingerprintChanges"]), Convert.ToString(languageDictionary["AreYouSureYouWantToClearFingerprintData"]), true);
                popup.Owner = this;
                popupOverlayHelper.Visibility = Visibility.Visible;

                bool? result = popup.ShowDialog();
                if (result.HasValue && result.Value == true)
                {
                    btnClearFingerprintChanges.Cursor = Cursors.Wait;

                    talneniaEntriesHelper.DeleteDG();
                    FingurePrintChangesReport?.Clear();

                    btnClearFingerprintChanges.Cursor = Cursors.Hand;
                }
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => btnClearFingerprintChanges_Click");
            }
        }

        /// <summary>
        /// Every close request is cancelled. The window is minimized and hidden, so closing it
        /// never ends the window's life.
        /// </summary>
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;
                this.WindowState = WindowState.Minimized;
                this.Hide();
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => MainWindow_Closing");
            }
        }

        /// <summary>
        /// Launch sequence: check the environment, optionally show the welcome screen, then start
        /// the timers and IPM. After that it reads the browser flags for the extension setup,
        /// starts the indicator animation on the UI thread and shows the tray icon.
        /// </summary>
        private void TALNENIA_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                bool isWelcomeScreenShown = false;
                // When the local path or the registry is missing, an error is shown and
                // CloseEllaLio is called. The timer and IPM setup is skipped, but the config read
                // and the indicator animation below still run.
                if (isLocalAppDataPathFound == false)
                {
                    Talnenia_Notifications error = new Talnenia_Notifications(this, "Error", "Not able to detect LOCAL file path, please contact to support!", NotificationsType.Error, true);
                    error.Owner = this;
                    popupOverlayHelper.Visibility = Visibility.Visible;
                    error.ShowDialog();
                    CloseEllaLio();
                }
                else if (IsRegistryKeyExists == false)
                {
                    Talnenia_Notifications error = new Talnenia_Notifications(this, "Error", "Not able to detect REGISTRY, please contact to support!", NotificationsType.Error, true);
                    error.Owner = this;
                    popupOverlayHelper.Visibility = Visibility.Visible;
                    error.ShowDialog();
                    CloseEllaLio();
                }
                else
                {
                    // The welcome screen appears when HasSeenHowTo is "false" or the product is
                    // Unlicensed. Because of the OR, an Unlicensed product shows it on every
                    // launch even after the flag is set to "true".
                    if (configKeyHelper.GetAppValue("HasSeenHowTo") == "false" || TalneniaVersion == ModelHelper.EnumHelper.TalneniaVersion.Unlicensed.ToString())
                    {
                        notifyIcon.Visibility = Visibility.Visible;
                        isWelcomeScreenShown = true;

                        winTrialScreen1 = new Talnenia_WelcomeScreen(this, languageDictionary);
                        Helper.WriteLogEntries("Ready to show winTrialScreen1", "TalneniaDashboard => TALNENIA_Loaded");
                        winTrialScreen1.Topmost = true;
                        // The current background is saved so it can be put back after the blur
                        // effect is removed.
                        BlurEffect myBlurEffect = new BlurEffect();
                        Brush background = this.Background;
                        myBlurEffect.Radius = 5;
                        popupOverlayHelper.Visibility = Visibility.Visible;
                        this.Effect = myBlurEffect;
                        winTrialScreen1.Owner = this;
                        // ShowDialog blocks, so the timers and IPM setup below start only after
                        // the welcome screen closes.
                        winTrialScreen1.ShowDialog();
                        popupOverlayHelper.Visibility = Visibility.Collapsed;
                        configKeyHelper.Update(ConfigKey.HasSeenHowTo, "true");
                        this.Effect = null;
                        this.Background = background;
                    }
                    // check whether MSI have any chnages
                    MSIInfoCheck();

                    //to start tracking timer
                    StratTrackingTimer();
                    // The tracking timer, the NetFilter timer, the cleanup of old entries and the
                    // session handler all run in this order, once per launch, in the success
                    // branch only.
                    StratNetFilterTimer();
                    talneniaHelper.ClearOldEllaLioEntires();

                    EnableUserSessionHandler();

                    //to initialize and start IPM timer
                    if (MyInitialState == (int)AppInitialState.FreeLicense && TalneniaVersion == ModelHelper.EnumHelper.TalneniaVersion.Free.ToString())
                    {
                        // Records the first free-license IPM marker and sets the next IPM to now
                        // plus FreeScanFirstIPMWait. Any next IPM time written earlier is
                        // overwritten.
                        RegistryKey privacyGuardianRegistryPath = Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath, true);
                        privacyGuardianRegistryPath.SetValue(IPMConfig.freemiumIPMSeen, (int)FreemiumIPMSeen.FirstTimeFreeLicense);
                        privacyGuardianRegistryPath.SetValue(IPMConfig.epochForNextIPM, talneniaHelper.GetCurrentEpochTime() + IPMConfig.FreeScanFirstIPMWait);
                        privacyGuardianRegistryPath.Close();
                    }

                    // A new helper replaces any instance created during an earlier entitlement
                    // event. The timer is synced only for states other than Basic and Elite, which
                    // matches the entitlement handler.
                    ipmHelper = new IPMHelper(this);
                    if (TalneniaVersion != ModelHelper.EnumHelper.TalneniaVersion.Elite.ToString() && TalneniaVersion != ModelHelper.EnumHelper.TalneniaVersion.Basic.ToString())
                        ipmHelper.SyncIPMTimer();

                    IsApplicationLaunch = false;
                }

                // The three per-browser flags are read in one call through the ref dictionary. The
                // empty strings serve only as placeholders for the keys.
                var configKeyList = new Dictionary<string, string>();
                configKeyList.Add(ConfigKey.GlobalFGChangesCH, "");
                configKeyList.Add(ConfigKey.GlobalFGChangesFF, "");
                configKeyList.Add(ConfigKey.GlobalFGChangesOPERA, "");
                configKeyHelper.GetAppConfigItemValues(ref configKeyList);

                // Extension setup runs only for states other than Free and Unlicensed, and only
                // when the welcome screen was just shown or at least one browser flag is true.
                if (TalneniaVersion != ModelHelper.EnumHelper.TalneniaVersion.Free.ToString()
                    && TalneniaVersion != ModelHelper.EnumHelper.TalneniaVersion.Unlicensed.ToString()
                    && (isWelcomeScreenShown || Convert.ToBoolean(configKeyList[ConfigKey.GlobalFGChangesCH]) || Convert.ToBoolean(configKeyList[ConfigKey.GlobalFGChangesFF]) || Convert.ToBoolean(configKeyList[ConfigKey.GlobalFGChangesOPERA]))
                               )
                    BrowserExtensionEnableFunctionality(isWelcomeScreenShown, configKeyList);


                Helper.WriteLogEntries("Privacy Activation Indicator Animation begins", "TalneniaDashboard => TALNENIA_Loaded");
                //Dispatch on UI thread using new task of initialization.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    System.Threading.Thread.Sleep(100);
                }
                )
                .ContinueWith(prev =>
                {
                    //Activation Indicator
                    Storyboard stb = privacyActivationIndicator?.FindResource("privacy_score_increase") as Storyboard;
                    Helper.WriteLogEntries("Got Indicator Animation from UI", "TalneniaDashboard => TALNENIA_Loaded");
                    // If the indicator or its storyboard resource is null, the null-conditional
                    // calls skip starting the animation. Begin with true makes the storyboard
                    // controllable.
                    stb?.Begin(privacyActivationIndicator, true);
                    Helper.WriteLogEntries("Indicator Animation Begun", "TalneniaDashboard => TALNENIA_Loaded");
                },
                System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext()
                );

                // The tray icon is made visible on both the normal path and the error path.
                notifyIcon.Visibility = Visibility.Visible;
            }
            catch (Exception Ex)
            {
                notifyIcon.Visibility = Visibility.Visible;
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => TALNENIA_Loaded");
            }
        }

        /// <summary>
        /// Opens the unlock page through ABControllerInstance. The click does nothing while the
        /// controller is null.
        /// </summary>
        private void ButtonUnlockFullVersion_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ABControllerInstance != null)
                {
                    ABControllerInstance.OpenBrowser(productId: ActiveBridge.ProductID, pageId: ActiveBridge.PageID_UnlockFullVersion);
                }
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => ButtonUnlockFullVersion_Click");
            }
        }

        #endregion

        #region Browsers

        /// <summary>
        /// Forwards to the settings link handler with the same sender and arguments.
        /// </summary>
        private void hLinkTrackingDetection_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                lnkSettings_Click(sender, e);
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => hLinkTrackingDetection_Click");
            }
        }

        private void hLinkUnProtectedBrowsers_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Selecting the tab raises SelectionChanged, and that handler loads the browsers
                // tab's details.
                tabItmBrowsers.IsSelected = true;
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => hLinkUnProtectedBrowsers_Click");
            }
        }

        private void hLinkVPN_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                tabItmEncryptedBrowsing.IsSelected = true;
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => hLinkVPN_Click");
            }
        }

        private void hLinkCookieScheduler_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The scheduler link and the whitelist link both go to the same cookie removal
                // tab.
                tabItmCookieRemoval.IsSelected = true;
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => hLinkCookieScheduler_Click");
            }
        }

        private void hLinkCookieWhitelist_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                tabItmCookieRemoval.IsSelected = true;
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => hLinkCookieWhitelist_Click");
            }
        }
        #endregion

        /// <summary>
        /// Maps a source string to an action. TrackingDetection opens the privacy patrol settings
        /// as a modal dialog, and the other cases select a tab. Unknown strings do nothing, and
        /// nameof(Indicator.VPN) matches the string "VPN".
        /// </summary>
        private void NavigateTabItem(string source)
        {
            switch (source)
            {
                case "TrackingDetection":
                    try
                    {
                        popupOverlayHelper.Visibility = Visibility.Visible;
                        Talnenia_PrivacyPatrolSettings privacyPatrol = new Talnenia_PrivacyPatrolSettings(this, languageDictionary);
                        privacyPatrol.Owner = this;
                        privacyPatrol.ShowDialog();
                    }
                    catch (Exception Ex)
                    {
                        Helper.WriteLogEntries(Ex, "TalneniaDashboard => SelectBrowserTab => TrackingDetection");
                    }
                    break;
                case "UnprotectedBrowsers":
                    try
                    {
                        tabItmBrowsers.IsSelected = true;
                    }
                    catch (Exception Ex)
                    {
                        Helper.WriteLogEntries(Ex, "TalneniaDashboard => SelectBrowserTab => UnprotectedBrowsers");
                    }
                    break;
                    
                case nameof(Indicator.VPN):
                    try
                    {
                        tabItmEncryptedBrowsing.IsSelected = true;
                    }
                    catch (Exception Ex)
                    {
                        Helper.WriteLogEntries(Ex, "TalneniaDashboard => SelectEncryptedBrowsingTab => VPN");
                    }
                    break;

                case "CookieSchedule":
                case "CookieWhitelist":
                    try
                    {
                        tabItmCookieRemoval.IsSelected = true;
                    }
                    catch (Exception Ex)
                    {
                        Helper.WriteLogEntries(Ex, "TalneniaDashboard => SelectCookieRemovalTab => " + source);
                    }
                    break;

            }
        }

        /// <summary>
        /// Only browsers flagged as present in the status are checked. Each maps to its
        /// extension-id config key. A browser without the extension is passed as not enabled, and
        /// one with the extension passes its enabled state.
        /// </summary>
        private void UpdateBrowsersStatus(BrowserStatus browserInstallationStatus)
        {
            try
            {
                Dictionary<AllowedBrowsers, string> extensionBrowser = new Dictionary<AllowedBrowsers, string>();
                if (browserInstallationStatus.Chrome)
                {
                    extensionBrowser.Add(AllowedBrowsers.GoogleChrome, ConfigKey.ChromeExtensionID);
                }
                if (browserInstallationStatus.Firefox)
                {
                    extensionBrowser.Add(AllowedBrowsers.MozillaFirefox, ConfigKey.FirefoxExtensionID);
                }
                if (browserInstallationStatus.Opera)
                {
                    extensionBrowser.Add(AllowedBrowsers.Opera, ConfigKey.OperaExtensionID);
                }
                foreach (var browser in extensionBrowser)
                {
                    bool isExtensionInstalled = talneniaHelper.IsExtensionInstalledForBrowser(browser.Key, browser.Value);
                    if (isExtensionInstalled)
                    {
                        bool isExtensionEnabled = talneniaHelper.IsBrowserExtensionEnabled(browser.Key, browser.Value);
                        ResetBrowserEnableStatus(browser, isExtensionEnabled);
                    }
                    else
                    {
                        ResetBrowserEnableStatus(browser, isExtensionInstalled);
                    }
                }
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => UpdateBrowsersStatus");
            }
        }

        /// <summary>
        /// Only ever clears flags. A false value turns off that browser's property and writes
        /// "False" (Convert.ToString of false) to its config key. A true value changes nothing, so
        /// an enabled flag is never set here.
        /// </summary>
        private void ResetBrowserEnableStatus(KeyValuePair<AllowedBrowsers, string> browser, bool isExtensionEnabled)
        {
            try
            {
                switch (browser.Key)
                {
                    case AllowedBrowsers.GoogleChrome:
                        if (!isExtensionEnabled)
                        {
                            IsChromeBrowserEnabled = isExtensionEnabled;
                            configKeyHelper.Update(ConfigKey.GlobalFGChangesCH, Convert.ToString(isExtensionEnabled));
                        }
                        break;
                    case AllowedBrowsers.MozillaFirefox:
                        if (!isExtensionEnabled)
                        {
                            IsFireFoxBrowserEnabled = isExtensionEnabled;
                            configKeyHelper.Update(ConfigKey.GlobalFGChangesFF, Convert.ToString(isExtensionEnabled));
                        }
                        break;
                    case AllowedBrowsers.Opera:
                        if (!isExtensionEnabled)
                        {
                            IsOperaBrowserEnabled = isExtensionEnabled;
                            configKeyHelper.Update(ConfigKey.GlobalFGChangesOPERA, Convert.ToString(isExtensionEnabled));
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => ResetBrowserEnableStatus");
            }
        }

        private void GetSystemConfiguration()
        {
            try
            {
                machineConfig = bfp.GetMachineConfiguration();
                // The match ignores case. IsWindowsTen is only ever set to true here and is never
                // reset to false.
                if (machineConfig.IndexOf("Windows 10", StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    IsWindowsTen = true;
                }
            }
            catch (Exception Ex)
            {
                Helper.WriteLogEntries(Ex, "TalneniaDashboard => GetSystmConfiguration");
            }
        }
        /// <summary>
        /// Shows the clear-data popup for one browser over the overlay. The sender and event
        /// arguments are not used, and errors are passed on to the caller instead of being logged
        /// here.
        /// </summary>
        private void OpenClearDataPopup(object sender, RoutedEventArgs e, AllowedBrowsers browser)
        {
            try
            {
                popupOverlayHelper.Visibility = Visibility.Visible;
                Talnenia_ClearDataPopup clearDataPopup = new Talnenia_ClearDataPopup(this, browser, languageDictionary);
                clearDataPopup.Owner = this;
                clearDataPopup.ShowDialog();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
