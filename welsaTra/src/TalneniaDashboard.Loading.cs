/*
 * Loads and refreshes the dashboard window's data, and also shuts the application down. The data
 * covers the privacy score, the fingerprint change and tracking activity lists, the unprotected
 * browser count, the cookie whitelist count, the VPN endpoint list, the blocked tracking counters
 * and the cookie removal settings. Most loaders start work on a thread pool task through
 * Task.Factory.StartNew, then continue on TaskScheduler.FromCurrentSynchronizationContext so that
 * controls and bound properties are touched on the UI thread; this means they must themselves be
 * called from the UI thread. They share the bfp fingerprinting instance, which LoadReportDetails
 * and ReadTrackingEntries create and the fingerprint and tracking loaders read, along with
 * configKeyHelper, talneniaHelper and languageDictionary. Errors are logged with
 * Helper.WriteLogEntries and not rethrown, but an exception raised inside a continuation stays in
 * that task and never reaches these try blocks.
 */
using talnenia.SDK;
using talnenia.SDK.Helper;
using talnenia.SDK.Model;
using welsaTra.ModelHelper;
using welsaTra.Models;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Timers;
using System.Windows.Media.Animation;
using System.Net;
using ConfigKey = welsaTra.ModelHelper.Constants.ConfigKey;

namespace welsaTra
{
    public partial class TalneniaDashboard : Window, INotifyPropertyChanged
    {
        #region CloseEllaLio
        /// <summary>
        /// CloseEllaLio
        /// </summary>
        public void CloseEllaLio()
        {
            try
            {
                // This is a new local ConfigKeyHelper, separate from the configKeyHelper member
                // that LoadVPNEndpoints and LoadDashboardDetails use.
                ConfigKeyHelper configKeyHelper = new ConfigKeyHelper();
                // The clean-exit flag is written first, so it is stored even when a later step
                // throws and the outer catch only logs.
                configKeyHelper.Update(ConfigKey.HasSuccessfulExit, "true");
                // The VPN is torn down only when the stored state is exactly "4". Afterwards the
                // state is written back as "0", so the next read does not see an active VPN.
                if (configKeyHelper.GetAppValue(ConfigKey.VpnNetworkState) == "4") // Active
                {
                    DisconnectVPN();
                    configKeyHelper.Update(ConfigKey.VpnNetworkState, "0"); // Inactive

                    // Each thread abort sits in its own try, so a failure aborting the certificate
                    // thread still lets the tail thread abort be attempted and logged separately.
                    try
                    {
                        // Abort the running welsaTra.exe.Certificate
                        if (certVPNThread != null)
                            certVPNThread.Abort();
                    }
                    catch (Exception ex)
                    {
                        Helper.WriteLogEntries(ex, "AbortCertificateThread");
                    }
                    try
                    {
                        // Abort welsaTra.Tail
                        if (tailVPNThread != null)
                            tailVPNThread.Abort();
                    }
                    catch (Exception ex)
                    {
                        Helper.WriteLogEntries(ex, "AbortTailVPNThread");
                    }
                }
                // Restore runs on every exit, whatever the VPN state was.
                Restore();
                // The balloon and the icon are hidden before the icon is disposed, and the null
                // check skips all three steps when no tray icon was created.
                if (notifyIcon != null)
                {
                    notifyIcon.HideBalloonTip();
                    notifyIcon.Visibility = Visibility.Hidden;
                    notifyIcon.Dispose();
                }

                #region stop ABController
                try
                {
                }
                catch (Exception ex)
                {
                    Helper.WriteLogEntries(ex, "TalneniaDashboard => Restore => ABControllerInstance");
                }
                #endregion

                // Shutdown asks WPF to end the application, and Environment.Exit(0) then ends the
                // process at once with exit code 0. Because Exit does not return, the outer catch
                // can only log failures from the steps before it.
                Application.Current.Shutdown();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => CloseEllaLio");
            }
        }
        #endregion

        #region StopEleckey
        /// <summary>
        /// Stop Eleckey
        /// </summary>
        public void StopEleckey()
        {
            try
            {
                // GetProcessesByName matches the process name without its extension and returns an
                // empty array when none run, so the loop then does nothing. If one Kill throws,
                // for example because the process has already exited or access is denied, control
                // jumps to the catch and any remaining matches are left running.
                Process[] p = Process.GetProcessesByName("Ekag20nt");
                foreach (Process item in p)
                {
                    item.Kill();
                }
            }
            catch (System.Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => StopEleckey");
            }
        }
        #endregion

        #region StopUpdateShield
        public void StopUpdateShield()
        {
            try
            {
                // Works like StopEleckey but sleeps 50 ms on the calling thread after each kill,
                // so three matching processes add 150 ms before the method returns.
                Process[] p = Process.GetProcessesByName("Updshl10");
                foreach (Process item in p)
                {
                    item.Kill();
                    System.Threading.Thread.Sleep(50);
                }
            }
            catch (System.Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => StopUpdateShield");
            }
        }
        #endregion

        #region LoadReportDetails
        /// <summary>
        /// Load Report Details
        /// </summary>
        private void LoadReportDetails()
        {
            try
            {
                // The fresh fingerprinting instance replaces the shared bfp. It must be set before
                // GetFingerprintChanges and the browser checks below, because both read bfp.
                bfp = new talnenia.SDK.BrowserFingerprinting();

                // Privacy score
                Task.Factory.StartNew(talneniaHelper.GetPrivacyScore).ContinueWith((Task<int> prev) =>
                {
                    // This runs on the UI thread. If GetPrivacyScore failed, reading prev.Result
                    // throws an AggregateException inside the continuation, and the property is
                    // left unchanged.
                    PrivacyScoreValue = prev.Result;
                }, TaskScheduler.FromCurrentSynchronizationContext());

                // Tracking activity list
                GetReportTrackingActivityDetils();

                #region Fill Fingupdate changes
                // Reads the bfp instance assigned above, so this call must stay after that
                // assignment.
                GetFingerprintChanges();
                #endregion

                #region Fingerprint enable/disable
                // Fetches the per-browser fingerprint protection flags off the UI thread. The
                // continuation compares them with the browsers actually installed.
                Task.Factory.StartNew(() => talneniaHelper.GetFingerprintStatusforBrowsers())
                .ContinueWith((Task<BrowserStatus> prev) =>
                {
                    if (prev != null && prev.Result != null)
                    {
                        UnProtectedBrowserList = string.Empty;
                        int unProtectedBrowserCount = 0;

                        // True when protection is on for at least one of the five browsers,
                        // whether or not that browser is installed.
                        IsBrowserEnabled = prev.Result.IE || prev.Result.Firefox || prev.Result.Chrome || prev.Result.Opera || prev.Result.Edge;
                        // A browser counts as unprotected only when it is installed and its
                        // protection flag is off. For example, with Chrome and Firefox installed,
                        // Chrome protected and Firefox not, the count is 1. These install checks
                        // run on the UI thread.
                        if (bfp.IsIEBrowserInstalled() && !prev.Result.IE)
                            unProtectedBrowserCount++;

                        if (bfp.IsFirefoxBrowserInstalled() && !prev.Result.Firefox)
                            unProtectedBrowserCount++;

                        if (bfp.IsChromeBrowserInstalled() && !prev.Result.Chrome)
                            unProtectedBrowserCount++;

                        if (bfp.IsMicrosoftEdgeBrowserInstalled() && !prev.Result.Edge)
                            unProtectedBrowserCount++;

                        if (bfp.IsOperaBrowserInstalled() && !prev.Result.Opera)
                            unProtectedBrowserCount++;

                        // Set from the flags alone, so it is true whenever any flag is off, even
                        // for a browser that is not installed. The block below forces it to false
                        // when no installed browser is unprotected.
                        IsUnProtectedBrowserAvailable = !prev.Result.IE || !prev.Result.Firefox || !prev.Result.Chrome || !prev.Result.Opera || !prev.Result.Edge;

                        // A count of zero stores null rather than "0". Otherwise the count is
                        // stored as text, so 2 becomes "2".
                        if (unProtectedBrowserCount == 0)
                        {
                            UnProtectedBrowserList = null;
                            IsUnProtectedBrowserAvailable = false;
                        }
                        else
                        {
                            UnProtectedBrowserList = Convert.ToString(unProtectedBrowserCount);
                        }


                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
                #endregion

                #region Cookies activity list
                // Reads the whitelist file under the local app data folder synchronously on the
                // calling thread, unlike the task-based loads above. Blank and whitespace-only
                // lines are not counted, so the lines "a.com", "", "  " and "b.com" give 2.
                string[] results = talneniaHelper.GetCookieWhitelistFromFile(ModelHelper.Constants.LocalAppDataFolder.LocalAppDataTalneniaPath + "\\PrivacyGuardianFiles\\CookieWhitelist.txt").ToArray();
                CookieWhiteListCount = results.Where(x => !string.IsNullOrWhiteSpace(x)).Count();
                #endregion

            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => LoadReportDetails");
            }
        }
        #endregion

        #region GetFingerprintChangesDetails
        /// <summary>
        /// Get Fingerprint Changes
        /// </summary>
        private void GetFingerprintChanges()
        {
            try
            {

                // Clears the bound collection first so it holds only this load's entries. When the
                // collection is null, the null-conditional comparison is false and nothing is
                // cleared.
                if (FingurePrintChangesReport?.Count > 0)
                    FingurePrintChangesReport.Clear();

                // Asks bfp for fingerprint changes on a thread pool thread, passing 100000. The
                // continuation then fills the report on the UI thread.
                Task.Factory.StartNew(() => bfp.GetFingerprintChanges(100000))
                .ContinueWith((Task<List<ObfuscationDetails>> prev) =>
                {
                    if (prev?.Result != null)
                    {
                        // At most the first 10 records are shown: 25 results give a count of 10,
                        // and 4 results give 4.
                        int count = 0;
                        if (prev.Result?.Count > 10)
                            count = 10;
                        else
                            count = prev.Result == null ? 0 : prev.Result.Count;

                        if (prev.Result?.Count > 0)
                        {
                            // to get today's finger print change report count alone
                            DateTime today = DateTime.Now.Date;
                            // ReportCount covers every record stamped after today's midnight,
                            // including records beyond the first 10, and it is decremented as
                            // today's entries are labelled. With 3 records from today in the list,
                            // the first one reached is numbered #3, the next #2 and the last #1.
                            int ReportCount = prev.Result.Count(c => c.ObfuscatedDateTime > today);

                            // Records whose short date string equals today's get the localized
                            // FingerprintChanged text with a number and the TodayLower word,
                            // ending in a period. Older records get only the FingerprintChanged
                            // text. The record objects are changed in place before they are added.
                            for (int i = 0; i < count; i++)
                            {
                                // following if condition is used to give number suffix for the today's date fingerprint changes
                                prev.Result[i].ObfuscationStatus = prev.Result[i].ObfuscatedDateTime.ToShortDateString() == System.DateTime.Today.ToShortDateString()
                                    ? prev.Result[i].ObfuscationStatus = string.Format("{0} #{1} {2}.", Convert.ToString(languageDictionary["FingerprintChanged"]),
                                    ReportCount--, Convert.ToString(languageDictionary["TodayLower"]))
                                    :
                                    Convert.ToString(languageDictionary["FingerprintChanged"]);

                                // Runs on the UI thread because the continuation was scheduled on
                                // the current synchronization context.
                                FingurePrintChangesReport.Add(prev.Result[i]);
                            }
                        }
                    }
                }
                , TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => GetFingerprintChanges");
            }
        }
        #endregion

        #region GetReportTrackingActivityDetils
        /// <summary>
        /// Get Report Tracking Details
        /// </summary>
        private void GetReportTrackingActivityDetils()
        {
            try
            {
                // Same clearing rule as the fingerprint report: only a non-null, non-empty
                // collection is cleared.
                if (TrackingActivityReport?.Count > 0)
                    TrackingActivityReport.Clear();
                // Fetches potential tracking attempts on a thread pool thread, passing 100000. The
                // continuation adds at most 10 of them to the bound collection on the UI thread.
                Task.Factory.StartNew(() => bfp.GetPotentialTrackingAttempts(100000))
                .ContinueWith((Task<List<TrackingDetails>> prev) =>
                {
                    // Caps the count at 10. A null result gives 0, because the null-conditional
                    // comparison fails and the null branch is taken.
                    int count = 0;
                    if (prev.Result?.Count > 10)
                        count = 10;
                    else
                        count = prev.Result == null ? 0 : prev.Result.Count;

                    if (prev.Result?.Count >= 1)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Each shown record gets a localized header built from its category
                            // and its blocked flag before it is added.
                            prev.Result[i].TrackHeader = talneniaHelper.GetLocalizedTrackHeader(prev.Result[i].CategoryType, prev.Result[i].isBlocked);
                            TrackingActivityReport.Add(prev.Result[i]);
                        }
                    }
                }
                , TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => GetReportTrackingActivityDetils");
            }
        }
        #endregion

        #region LoadVPNEndpoints
        /// <summary>
        /// Load VPN Endpoints
        /// </summary>
        private void LoadVPNEndpoints(bool isFromLaunch)
        {
            try
            {
                // Reads the activation key from the shared configKeyHelper member. Clusters are
                // fetched only when the key is non-empty and is not the text "null" in any letter
                // case.
                string activationKey = configKeyHelper.GetAppValue(ConfigKey.ActivationKey);
                if (!string.IsNullOrEmpty(activationKey) && activationKey.ToLower() != "null")
                {
                    // Fetches the cluster list for this key off the UI thread. The continuation
                    // rebuilds the combo box on the UI thread.
                    Task.Factory.StartNew(() =>
                    {
                        return VPNHelper.GetVPNClusters(activationKey);
                    })

                    .ContinueWith((Task<List<VPNLocation>> prev) =>
                    {
                        string vpnEndpointCurrentItem = string.Empty;
                        try
                        {
                            // Remembers the current selection's text before the items are
                            // replaced. Items added by this method are plain strings, so the cast
                            // to ComboBoxItem throws for them and the catch reads the string
                            // through ToString instead.
                            vpnEndpointCurrentItem = ((ComboBoxItem)cmbVPNLocation.SelectedItem)?.Content.ToString();
                        }
                        catch (Exception)
                        {
                            vpnEndpointCurrentItem = cmbVPNLocation.SelectedItem?.ToString();
                        }

                        // A non-empty result is stored in vpnClusterLocations, and the combo is
                        // refilled with the trimmed location names. A null or empty result leaves
                        // the single VpnAccountInactive entry instead.
                        if (prev.Result?.Count > 0)
                        {
                            vpnClusterLocations = prev.Result;
                            cmbVPNLocation.Items?.Clear();

                            foreach (VPNLocation vpnLocation in prev.Result)
                            {
                                // A location whose name is null adds a null item, because the
                                // null-conditional Trim yields null.
                                cmbVPNLocation.Items.Add(vpnLocation.location?.Trim());
                            }

                            // The old selection is restored by exact string match. With nothing
                            // selected before, or with the old entry missing from the new list,
                            // the first entry is chosen; for example, a previous "X" that is no
                            // longer listed falls back to index 0.
                            if (string.IsNullOrEmpty(vpnEndpointCurrentItem))
                                cmbVPNLocation.SelectedIndex = 0;
                            else
                            {
                                bool isItemExistsInVpnLocation = false;
                                foreach (var item in cmbVPNLocation.Items)
                                {
                                    if (item?.ToString() == vpnEndpointCurrentItem)
                                    {
                                        cmbVPNLocation.SelectedValue = item;
                                        isItemExistsInVpnLocation = true;
                                        break;
                                    }
                                }

                                if (!isItemExistsInVpnLocation)
                                    cmbVPNLocation.SelectedIndex = 0;
                            }
                        }
                        else
                        {
                            cmbVPNLocation.Items?.Clear();
                            cmbVPNLocation.Items.Add(Convert.ToString(languageDictionary["VpnAccountInactive"]));
                            cmbVPNLocation.SelectedIndex = 0;
                        }

                        // Returning the result makes this continuation a Task<List<VPNLocation>>,
                        // but nothing in this method waits on it.
                        return prev.Result;
                    }
                    , TaskScheduler.FromCurrentSynchronizationContext());
                }

                else if (!isFromLaunch)
                {
                    // Reached only when the key is missing or "null" and the call does not come
                    // from launch; at launch, nothing happens and the combo is left as it is. The
                    // popup is modal and owned by this window.
                    Talnenia_PromptPopup popup = new Talnenia_PromptPopup("ValidateActivationKeyForVPN", this, languageDictionary,
                        Convert.ToString(languageDictionary["EnableEncryptedBrowsing"]),
                        Convert.ToString(languageDictionary["PleaseEnterActivationKeyToContinue"]),
                        Convert.ToString(languageDictionary["EnterYourEllaLioEliteActivationKey"]),
                        Convert.ToString(languageDictionary["EnterYourEllaLioEliteActivationKey"]),
                        Convert.ToString(languageDictionary["Verify"]),
                        false
                    );
                    popup.Owner = this;
                    // The overlay shows while the dialog is open. ShowDialog blocks until the
                    // dialog closes, and the overlay is hidden afterwards.
                    popupOverlayHelper.Visibility = Visibility.Visible;
                    bool? result = popup.ShowDialog();
                    popupOverlayHelper.Visibility = Visibility.Hidden;

                    // On a true result the key is re-read and the method calls itself with
                    // isFromLaunch true. If the key is still missing after that, the method does
                    // nothing instead of prompting again, so the user never gets a second popup.
                    if (result.HasValue && result.Value)
                    {
                        CheckActivationKeyInRegistry();
                        LoadVPNEndpoints(true);
                    }
                    else
                    {
                        // A cancelled or false dialog result leaves the combo with only the
                        // VpnAccountInactive entry, selected.
                        cmbVPNLocation.Items?.Clear();
                        cmbVPNLocation.Items.Add(Convert.ToString(languageDictionary["VpnAccountInactive"]));
                        cmbVPNLocation.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => LoadVPNEndpoints");
            }
        }
        #endregion

        #region LoadEncryptedBrowsingDetails
        /// <summary>
        /// Load Encrypted Browsing Details
        /// </summary>
        private void LoadEncryptedBrowsingDetails()
        {
            try
            {
                // Endpoints are loaded only when TalneniaVersion equals the name of the Elite enum
                // value. Passing false means a missing activation key brings up the key prompt.
                if (TalneniaVersion == EnumHelper.TalneniaVersion.Elite.ToString())
                {
                    LoadVPNEndpoints(false);
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => LoadEncryptedBrowsingDetails");
            }
        }
        #endregion

        #region ReadTrackingEntries
        /// <summary>
        /// Read Tracking Entries
        /// </summary>
        private void ReadTrackingEntries()
        {
            try
            {
                // Clears the list box items directly rather than a bound collection. The
                // null-conditional check skips the clear when the control is null.
                if (lstPotentialTrackingActivityList?.Items.Count > 0)
                    lstPotentialTrackingActivityList.Items.Clear();

                // Replaces the shared bfp instance, so any loader that reads bfp after this point
                // uses the new object.
                bfp = new talnenia.SDK.BrowserFingerprinting();
                // Fetches potential tracking attempts off the UI thread. The typed continuation
                // updates the list box and message on the UI thread and returns the same list.
                Task<List<TrackingDetails>> task = Task.Factory.StartNew<List<TrackingDetails>>(() => bfp.GetPotentialTrackingAttempts(100000))
                .ContinueWith<List<TrackingDetails>>((Task<List<TrackingDetails>> prev) =>
                {
                    int count = 0;
                    if (prev.Result?.Count > 10)
                        count = 10;
                    else
                        count = prev.Result == null ? 0 : prev.Result.Count;

                    // When there are records, the default message is hidden, the list is shown and
                    // up to 10 localized entries are added. A null or empty result shows the
                    // default message and hides the list.
                    if (prev.Result?.Count >= 1)
                    {
                        DefaultPotentialTrackingActivitMessage.Visibility = Visibility.Hidden;
                        lstPotentialTrackingActivityList.Visibility = Visibility.Visible;
                        for (int i = 0; i < count; i++)
                        {
                            prev.Result[i].TrackHeader = talneniaHelper.GetLocalizedTrackHeader(prev.Result[i].CategoryType, prev.Result[i].isBlocked);

                            lstPotentialTrackingActivityList.Items.Add(prev.Result[i]);
                        }
                    }
                    else
                    {
                        DefaultPotentialTrackingActivitMessage.Visibility = Visibility.Visible;
                        lstPotentialTrackingActivityList.Visibility = Visibility.Hidden;
                    }
                    return prev.Result;
                }
                , TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => ReadTrackingEntries");
            }
        }
        #endregion

        #region UpdateAndResetTrackingCount
        /// <summary>
        /// Update And Reset Tracking Count
        /// </summary>
        private void UpdateAndResetTrackingCount()
        {
            try
            {
                // The chain keeps the order reset, then read, then display. The counts are read
                // only after ResetTrackingAttempt has finished, on a thread pool thread because
                // that continuation has no scheduler, and the five text properties are set on the
                // UI thread. The read step also runs if the reset fails, because ContinueWith
                // without options runs whatever state the previous task ended in.
                Task.Factory.StartNew(talneniaHelper.ResetTrackingAttempt)
                .ContinueWith((Task p) =>
                {
                    return talneniaHelper.GetTrackingAttemptCount();
                })
                .ContinueWith((Task<TrackingAttempt> prev) =>
                {
                    // A null result gives a null int?, which Convert.ToString turns into an empty
                    // string, so each counter shows blank rather than "0".
                    TotalTrackingAttempt = Convert.ToString(prev.Result?.TrackingAttemptsBlocked_Total);
                    TrackingAttemptsBlockedYear = Convert.ToString(prev.Result?.TrackingAttemptsBlocked_Year);
                    TrackingAttemptsBlockedMonth = Convert.ToString(prev.Result?.TrackingAttemptsBlocked_Month);
                    TrackingAttemptsBlockedWeek = Convert.ToString(prev.Result?.TrackingAttemptsBlocked_Week);
                    TrackingAttemptsBlockedToday = Convert.ToString(prev.Result?.TrackingAttemptsBlocked_Today);
                }
                , TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => UpdateAndResetTrackingCount");
            }
        }
        #endregion

        #region LoadDashboardDetails
        /// <summary>
        /// LoadDashboardDetails
        /// </summary>
        /// <returns></returns>
        private bool LoadDashboardDetails()
        {
            try
            {
                #region Reset Tracking Attempt
                // Only starts the asynchronous reset-and-refresh chain and returns without waiting
                // for it.
                UpdateAndResetTrackingCount();
                #endregion

                #region Tracking Activity Filter
                // Detection counts as enabled only when the stored value is "true" in any letter
                // case. A missing value gives false.
                IsTrackingDetectionEnabled = configKeyHelper.GetAppValue(ConfigKey.GlobalFGChangesNetFilter)?.ToLower() == "true";
                // For the Free edition with the filter off, "true" is written to the config.
                // IsTrackingDetectionEnabled keeps its false value for this load.
                if (TalneniaVersion == Convert.ToString(EnumHelper.TalneniaVersion.Free) && IsTrackingDetectionEnabled == false)
                    configKeyHelper.Update(ConfigKey.GlobalFGChangesNetFilter, "true");
                #endregion

                #region Get Top Five Dashboard
                // GetDashboardDetails runs on a thread pool thread and is not awaited. The method
                // returns true whatever that task does, and returns false only when the
                // synchronous steps above throw.
                Task.Factory.StartNew(GetDashboardDetails);
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => LoadDashboardDetails");
                return false;
            }
        }
        #endregion

        #region FillTopFiveTrackingSitesDetails
        /// <summary>
        /// Fill Top Five Tracking Sites Details
        /// </summary>
        /// <param name="TopFiveTrackingSites"></param>
        private void FillTopFiveTrackingSitesDetails(List<TopTrackingWebsites> TopFiveTrackingSites)
        {
            try
            {
                int maxWeightage = 0;
                // The first entry's TrackingCount is the scale for every bar. A null or empty list
                // gives 0, which selects the empty panel below.
                maxWeightage = TopFiveTrackingSites?.FirstOrDefault() != null ? TopFiveTrackingSites.FirstOrDefault().TrackingCount : 0;
                // ToList gives the dispatcher lambda its own list instance, while the
                // TopTrackingWebsites objects in it are still shared with the caller's list.
                List<TopTrackingWebsites> topFiveTrackingSites = TopFiveTrackingSites?.ToList();
                // BeginInvoke queues the update on the UI dispatcher and returns at once, so an
                // error inside the lambda is not seen by this method's catch.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (maxWeightage == 0 || topFiveTrackingSites == null)
                    {
                        pnlEmptyTrackingDetails.Visibility = Visibility.Visible;
                        pnlTrackingDetails.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        lstTopFiveTrackingSites.Items?.Clear();
                        pnlEmptyTrackingDetails.Visibility = Visibility.Hidden;
                        pnlTrackingDetails.Visibility = Visibility.Visible;
                        foreach (var topTrackingWebsite in topFiveTrackingSites)
                        {
                            // Weightage is 76 plus 76 times the entry's share of the first entry's
                            // count. An entry equal to the first gives 152, half of it gives 114
                            // and zero gives 76; an entry larger than the first goes above 152.
                            topTrackingWebsite.SiteWeightage = 76 + ((((double)topTrackingWebsite.TrackingCount / (double)maxWeightage) * 76));
                            lstTopFiveTrackingSites.Items.Add(topTrackingWebsite);
                        }
                    }

                }));
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => FillTopFiveTrackingSitesDetails");
            }
        }
        #endregion

        #region UpdateBlockedTrackingAttempDetails
        /// <summary>
        /// Update Blocked Tracking Attempt Details
        /// </summary>
        /// <param name="TrackingAttemptCount"></param>
        private void UpdateBlockedTrackingAttempDetails(TrackingAttempt TrackingAttemptCount)
        {
            try
            {
                // A null argument leaves all five counters at their previous values.
                if (TrackingAttemptCount != null)
                {
                    TotalTrackingAttempt = Convert.ToString(TrackingAttemptCount?.TrackingAttemptsBlocked_Total);
                    TrackingAttemptsBlockedYear = Convert.ToString(TrackingAttemptCount?.TrackingAttemptsBlocked_Year);
                    TrackingAttemptsBlockedMonth = Convert.ToString(TrackingAttemptCount?.TrackingAttemptsBlocked_Month);
                    TrackingAttemptsBlockedWeek = Convert.ToString(TrackingAttemptCount?.TrackingAttemptsBlocked_Week);
                    TrackingAttemptsBlockedToday = Convert.ToString(TrackingAttemptCount?.TrackingAttemptsBlocked_Today);
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => UpdateBlockedTrackingAttempDetails");
            }
        }

        #endregion

        #region LoadCookieRemovalDetails
        /// <summary>
        /// Load Cookie Removal Details
        /// </summary>
        /// <returns></returns>
        private bool LoadCookieRemovalDetails()
        {
            try
            {
                // This local TalneniaHelper is separate from the talneniaHelper member used
                // elsewhere in this class, and every task in this method uses this local instance.
                TalneniaHelper talneniaHelper = new TalneniaHelper();
                // 1. Check the Browsers are Installed
                Task.Factory.StartNew(() => talneniaHelper.GetBrowserInstallationStatus())
                .ContinueWith((Task<BrowserStatus> prev) =>
                {
                    // Chrome
                    if (prev.Result.Chrome)
                    {
                        // For each browser, the chained assignment gives the clear-data button and
                        // the checkbox the same value: enabled when the browser is installed,
                        // disabled otherwise. A null status throws inside this UI continuation,
                        // and no control is changed.
                        ckRmChromeBrowser.IsEnabled =
                            btnClearDataChrome.IsEnabled = true;
                    }
                    else
                    {
                        ckRmChromeBrowser.IsEnabled =
                            btnClearDataChrome.IsEnabled = false;
                    }
                    // Firefox
                    if (prev.Result.Firefox)
                    {
                        ckRmFirefoxBrowser.IsEnabled =
                            btnClearDataFirefox.IsEnabled = true;
                    }
                    else
                    {
                        ckRmFirefoxBrowser.IsEnabled =
                            btnClearDataFirefox.IsEnabled = false;
                    }
                    // Opera
                    if (prev.Result.Opera)
                    {
                        ckRmOperaBrowser.IsEnabled =
                            btnClearDataOpera.IsEnabled = true;
                    }
                    else
                    {
                        ckRmOperaBrowser.IsEnabled =
                            btnClearDataOpera.IsEnabled = false;
                    }
                    // Edge
                    if (prev.Result.Edge)
                    {
                        ckRmEdgeBrowser.IsEnabled =
                            btnClearDataEdge.IsEnabled = true;
                    }
                    else
                    {
                        ckRmEdgeBrowser.IsEnabled =
                            btnClearDataEdge.IsEnabled = false;
                    }
                    // IE
                    if (prev.Result.IE)
                    {
                        ckRmIEBrowser.IsEnabled =
                            btnClearDataIE.IsEnabled = true;
                    }
                    else
                    {
                        ckRmIEBrowser.IsEnabled =
                            btnClearDataIE.IsEnabled = false;
                    }

                    return prev.Result;
                }
                , TaskScheduler.FromCurrentSynchronizationContext());

                //  2. Get Count of Cookies to be Removed
                if (!IsApplicationLaunch)
                {
                    // Cookie counts are fetched only when the window is not in application launch.
                    // These five continuations have no scheduler, so each count property is set on
                    // a thread pool thread, in no fixed order.
                    Task<int>.Factory.StartNew(talneniaHelper.GetGoogleChromeCookieCount).ContinueWith((Task<int> p) =>
                    {
                        ChromeCookieCount = p.Result;
                        return p.Result;
                    });

                    Task<int>.Factory.StartNew(talneniaHelper.GetMozillaFirefoxCookieCount).ContinueWith((Task<int> p) =>
                    {
                        FirefoxCookieCount = p.Result;
                        return p.Result;
                    });

                    Task<int>.Factory.StartNew(talneniaHelper.GetOperaCookieCount).ContinueWith((Task<int> p) =>
                    {
                        OperaCookieCount = p.Result;
                        return p.Result;
                    });

                    Task<int>.Factory.StartNew(talneniaHelper.GetIECookieCount).ContinueWith((Task<int> p) =>
                    {
                        IECookieCount = p.Result;
                        return p.Result;
                    });

                    Task<int>.Factory.StartNew(talneniaHelper.GetEdgeCookieCount).ContinueWith((Task<int> p) =>
                    {
                        EdgeCookieCount = p.Result;
                        return p.Result;
                    });
                }

                //  3. Load "Cookies Cleared" Details
                Task.Factory.StartNew(talneniaHelper.GetWeeklyCookiesCleared)
                .ContinueWith((Task<int?> prev) =>
                {
                    // The weekly total is an int?, so a null from the helper is stored as null
                    // rather than 0.
                    TotalCookieCleared = prev.Result;
                    return prev.Result;
                }
                , TaskScheduler.FromCurrentSynchronizationContext());

                //  4. Get values from DB.
                #region Cookies Details
                Task cookieScheduleLoaded = Task.Factory.StartNew(talneniaHelper.GetCookieClearSchedulerParam)
                .ContinueWith((Task<CookieClearScheduler> prev) =>
                {
                    // Each browser's schedule combo uses index 0 for an enabled browser schedule
                    // and index 1 for a disabled one.
                    cmbChromeCkRmSchedule.SelectedIndex = prev.Result.IsChromeSchedulerEnabled ? 0 : 1;
                    cmbOperaCkRmSchedule.SelectedIndex = prev.Result.IsOperaSchedulerEnabled ? 0 : 1;
                    cmbFirefoxCkRmSchedule.SelectedIndex = prev.Result.IsFirefoxSchedulerEnabled ? 0 : 1;
                    cmbIECkRmSchedule.SelectedIndex = prev.Result.IsIESchedulerEnabled ? 0 : 1;
                    cmbEdgeCkRmSchedule.SelectedIndex = prev.Result.IsEdgeSchedulerEnabled ? 0 : 1;

                    if (prev.Result.IsSchedulerOn)
                    {
                        // Maps the stored scheduler string to a combo index: "168" gives 0, "24"
                        // gives 1, "12" gives 2, "6" gives 3, "3" gives 4 and "1" gives 5. Any
                        // other string leaves the selection unchanged, and a scheduler that is off
                        // selects index 6.
                        switch (prev.Result.SchedulerString)
                        {
                            case "168":
                                cmbCookieScheduler.SelectedIndex = 0;
                                break;
                            case "24":
                                cmbCookieScheduler.SelectedIndex = 1;
                                break;
                            case "12":
                                cmbCookieScheduler.SelectedIndex = 2;
                                break;
                            case "6":
                                cmbCookieScheduler.SelectedIndex = 3;
                                break;
                            case "3":
                                cmbCookieScheduler.SelectedIndex = 4;
                                break;
                            case "1":
                                cmbCookieScheduler.SelectedIndex = 5;
                                break;
                        }
                    }
                    else
                    {
                        cmbCookieScheduler.SelectedIndex = 6;
                    }
                    // The returned continuation is held in cookieScheduleLoaded so that the
                    // Free-edition step below can run after it.
                    return prev.Result;
                }
                , TaskScheduler.FromCurrentSynchronizationContext());
                #endregion

                // The Free edition is forced to scheduler off and every browser schedule off,
                // once the stored schedule above has been shown, so that load cannot undo it. The
                // stored scheduler is disabled only when the combo is not already at the off
                // entry.
                if (TalneniaVersion == Convert.ToString(EnumHelper.TalneniaVersion.Free))
                {
                    cookieScheduleLoaded.ContinueWith(loaded =>
                    {
                        // ContinueWith without options runs even when loading the stored schedule
                        // failed, so the Free settings are applied in that case too. The helper
                        // disables the stored scheduler only when the combo was not already at
                        // index 6.
                        if (cmbCookieScheduler.SelectedIndex != 6)
                        {
                            cmbCookieScheduler.SelectedIndex = 6;
                            talneniaHelper.DisableCookieClearingScheduler();
                        }
                        if (cmbChromeCkRmSchedule.SelectedIndex != 1)
                            cmbChromeCkRmSchedule.SelectedIndex =1;
                        if (cmbOperaCkRmSchedule.SelectedIndex != 1)
                             cmbOperaCkRmSchedule.SelectedIndex = 1;
                        if (cmbIECkRmSchedule.SelectedIndex != 1)
                            cmbIECkRmSchedule.SelectedIndex = 1;
                        if (cmbEdgeCkRmSchedule.SelectedIndex != 1)
                            cmbEdgeCkRmSchedule.SelectedIndex = 1;
                        if (cmbFirefoxCkRmSchedule.SelectedIndex != 1)
                            cmbFirefoxCkRmSchedule.SelectedIndex = 1;
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }

                // Returns true as soon as the tasks are scheduled; their results arrive later.
                // False is returned only when the synchronous setup throws.
                return true;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => LoadCookieRemovalDetails");
                return false;
            }
        }
        #endregion

    }
}
