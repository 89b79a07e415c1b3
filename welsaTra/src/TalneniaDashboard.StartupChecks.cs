/*
 * Runs the dashboard's startup and upkeep steps. It reads browser install and protection status on
 * background tasks and copies the results into the window's flags. It records first-run data and
 * install epochs under the per-user key at RegistryPath.UninstallTalneniaTimeVersionPath, posts
 * the stored GUID and email to the report server, and reads version and install date from the
 * machine uninstall keys. It also forces a fixed set of settings when the edition is free.
 * SetFirstTimestamp and SetPGFirstTimeStamp create the key and its GUID value, which
 * GUIDEmailCallout and CheckCalloutSuccess need before they can post anything. Most methods catch
 * and log every exception under a method tag, so callers get a default value or false instead of
 * an error.
 */
using talnenia.SDK;
using talnenia.SDK.Helper;
using welsaTra.ModelHelper;
using static welsaTra.ModelHelper.Constants;
using welsaTra.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Newtonsoft.Json.Linq;
using Hardcodet.Wpf.TaskbarNotification;
using welsaTra.CustomControl;
using W = System.Windows;
using System.Linq;
using Timer = System.Windows.Forms.Timer;
using System.Windows.Forms.VisualStyles;
using System.Globalization;
using System.Timers;
using System.Threading.Tasks;

namespace welsaTra
{
    #region Dashboard Page Interface Code
    /// <summary>
    /// This part contains the logic for the Dashboard
    /// </summary>
    public partial class TalneniaDashboard : Window, INotifyPropertyChanged
    {
       
       
        /// <summary>
        /// Returns true as soon as both status queries are scheduled, not when they finish. The
        /// continuations apply their results later, and an exception inside a task does not reach
        /// this method's catch block.
        /// </summary>
        private bool LoadBrowsersTabDetails()
        {
            try
            {
                var objTalneniaHelper = new TalneniaHelper();
                // The install-status query runs on the thread pool. Its continuation sets the five
                // IsXxxBrowserSectionEnabled flags and hands the same result to
                // UpdateBrowsersStatus. No scheduler is passed to ContinueWith.
                Task.Factory.StartNew(objTalneniaHelper.GetBrowserInstallationStatus).ContinueWith((prev) =>
                {
                    // The section flags are only overwritten when the task produced a result
                    // object, so otherwise they keep their earlier values.
                    if (prev != null && prev.Result != null)
                    {
                        IsChromeBrowserSectionEnabled = prev.Result.Chrome;
                        IsFireFoxBrowserSectionEnabled = prev.Result.Firefox;
                        IsOperaBrowserSectionEnabled = prev.Result.Opera;
                        IsIEBrowserSectionEnabled = prev.Result.IE;
                        IsEdgeBrowserSectionEnabled = prev.Result.Edge;
                    }
                    UpdateBrowsersStatus(prev.Result);
                    return prev.Result;
                });

                // The second query returns per-browser protection state. Its continuation fills
                // the IsXxxBrowserEnabled flags, which the free-edition checks below also read.
                Task.Factory.StartNew(objTalneniaHelper.GetBrowsersObfuscationStatus).ContinueWith((prev) =>
                {
                    IsChromeBrowserEnabled = prev.Result.Chrome;
                    IsFireFoxBrowserEnabled = prev.Result.Firefox;
                    IsOperaBrowserEnabled = prev.Result.Opera;
                    IsIEBrowserEnabled = prev.Result.IE;
                    IsEdgeBrowserEnabled = prev.Result.Edge;
                    return prev.Result;
                });
                // These five checks run on the calling thread straight after the two tasks are
                // started, so they see whatever the enabled flags hold at that moment. On the free
                // edition, each browser whose flag is true has its GlobalFGChanges config key
                // written as "false".
                if (TalneniaVersion == Convert.ToString(EnumHelper.TalneniaVersion.Free) && IsChromeBrowserEnabled) configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesCH, "false");
                if (TalneniaVersion == Convert.ToString(EnumHelper.TalneniaVersion.Free) && IsFireFoxBrowserEnabled) configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesFF, "false");
                if (TalneniaVersion == Convert.ToString(EnumHelper.TalneniaVersion.Free) && IsEdgeBrowserEnabled) configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesEDGE, "false");
                if (TalneniaVersion == Convert.ToString(EnumHelper.TalneniaVersion.Free) && IsIEBrowserEnabled) configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesIE, "false");
                if (TalneniaVersion == Convert.ToString(EnumHelper.TalneniaVersion.Free) && IsOperaBrowserEnabled) configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesOPERA, "false");
                return true;
            }
            catch (Exception exc)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(exc, "TalneniaDashboard =>LoadBrowsersTabDetails");
                return false;
            }          
        }


        /// <summary>
        /// Returns a fresh Guid in its default 36-character hyphenated form. The registry methods
        /// below store it as the install identifier, and the empty string is returned only if
        /// creating it threw.
        /// </summary>
        public static string GetRandomString()
        {
            string guid = string.Empty;
            try
            {
                guid = Guid.NewGuid().ToString();
            }
            catch (Exception generalException)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(generalException, "TalneniaDashboard => GetRandomString");
            }
            return guid;
        }
        /// <summary>
        /// Looks for DisplayVersion first under RegistryPath.UninstallPath plus the fixed display
        /// name, then under the Wow64 path. If both keys are missing, the second lookup gives null,
        /// GetValue throws inside the try, and the method logs and returns the empty string.
        /// </summary>
        public string GetProductVersion()
        {
            string AppVersion = "";
            try
            {
                string DisplayName = "PrivacyGuardian";
                RegistryKey myUninstallKey = Registry.LocalMachine.OpenSubKey(RegistryPath.UninstallPath + DisplayName);
                DateTime installDate = DateTime.MinValue;
                if (myUninstallKey != null)
                {
                    AppVersion = Convert.ToString(myUninstallKey.GetValue("DisplayVersion"));
                }
                else
                {
                    myUninstallKey = Registry.LocalMachine.OpenSubKey(RegistryPath.UninstallPathWow64 + DisplayName);
                    AppVersion = Convert.ToString(myUninstallKey.GetValue("DisplayVersion"));
                }
                // Whichever key was opened last is closed here; any exception before this line
                // skips the Close.
                myUninstallKey.Close();
            }
            catch (Exception e)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(e, "TalneniaDashboard => GetProductVersion");
            }
            return AppVersion;
        }
        /// <summary>
        /// Retrieves the version data from the uninstall location and generates the version and install date data.
        /// </summary>
        public void SetFirstTimestamp()
        {
            try
            {
                // The key is opened read-only, and its absence is the first-run marker. Values are
                // written and the report is posted only when the key does not yet exist; an
                // existing key is just closed.
                RegistryKey VersionKey = Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath);
                // The timestamp has month/day/year, 24-hour time with seconds, and then the UTC
                // offset from zzz after a colon.
                string currentVersion = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss:zzz");
                string GUID = GetRandomString();
                string email = configKeyHelper.GetAppValue("UserEmail");
                if (VersionKey == null)
                {
                    VersionKey = Registry.CurrentUser.CreateSubKey(RegistryPath.UninstallTalneniaTimeVersionPath);
                    // Creating the key here means later runs skip this whole block, even if the
                    // upload below fails.
                    VersionKey.SetValue("PrivacyGuardian", currentVersion);
                    VersionKey.SetValue("GUID", GUID);
                    // The counters start as the string "0", not as numeric registry values.
                    VersionKey.SetValue("ActNowSeen", "0");
                    VersionKey.SetValue("TrackingAttempts", "0");

                    string URL = ServerSettings.ReportServer + "/reportfirstrun.php";
                    string myParameters = "";

                    // Fields are form-encoded. The GUID is appended without UrlEncode because a
                    // Guid string holds only hex digits and hyphens. If GetProductVersion fails,
                    // Version is sent empty.
                    myParameters = "InstallDate=" + WebUtility.UrlEncode(currentVersion) + "&Version=" + WebUtility.UrlEncode(GetProductVersion()) + "&Location=talnenia-1030&GUID=" + GUID + "&Email=" + WebUtility.UrlEncode(email);

                    using (WebClient wc = new WebClient())
                    {
                        wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        // UploadString sends a POST and blocks until the server answers. A network
                        // error throws into the catch block, and the values written above stay in
                        // place.
                        myParameters = wc.UploadString(URL, myParameters);
                    }
                }
                VersionKey.Close();
            }
            catch (Exception generalException)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(generalException, "TalneniaDashboard => SetFirstTimestamp");
            }
        }
        public void SetPGFirstTimeStamp()
        {
            try
            {
                // The key is opened writable, or created if missing, so the values below can be
                // set on any run.
                RegistryKey VersionKey = Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath, true);
                if (VersionKey == null) VersionKey = Registry.CurrentUser.CreateSubKey(RegistryPath.UninstallTalneniaTimeVersionPath);

                // A GUID is added only when none exists, so an identifier already written by
                // SetFirstTimestamp is kept.
                if (VersionKey != null && VersionKey.GetValue("GUID") == null)
                {
                    VersionKey.SetValue("GUID", GetRandomString());
                }

                // The presence of epochAtInstall decides whether all four IPM values are written,
                // so they are set once per key. If now is T and FirstIPMWait is W, epochForNextIPM
                // becomes T + W, and the last-IPM and seen markers start at 0.
                if (VersionKey.GetValue(IPMConfig.epochAtInstall) == null)
                {
                    VersionKey.SetValue(IPMConfig.epochAtInstall, talneniaHelper.GetCurrentEpochTime());
                    VersionKey.SetValue(IPMConfig.epochForNextIPM, talneniaHelper.GetCurrentEpochTime() + IPMConfig.FirstIPMWait);
                    VersionKey.SetValue(IPMConfig.epochAtLastIPM, 0);
                    VersionKey.SetValue(IPMConfig.freemiumIPMSeen, 0);
                }
                VersionKey.Close();
            }
            catch (Exception generalException)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(generalException, "SetPGFirstTimeStamp");
            }
        }
        public void GUIDEmailCallout()
        {
            try
            {
                // Needs the per-user key and its GUID value to exist. If either is missing, the
                // null access throws, is logged, and no request is sent, so SetFirstTimestamp or
                // SetPGFirstTimeStamp must have run first.
                RegistryKey VersionKey = Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath);
                string email = configKeyHelper.GetAppValue("UserEmail");

                string GUID = VersionKey.GetValue("GUID").ToString();
                VersionKey.Close();
                string URL = ServerSettings.ReportServer + "/reportrevwire.php";
                string myParameters = "";

                // The GUID goes in unencoded for the same reason as in SetFirstTimestamp, and the
                // email is URL-encoded.
                myParameters = "GUID=" + GUID + "&Email=" + WebUtility.UrlEncode(email);

                using (WebClient wc = new WebClient())
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    // This is a blocking POST; the server's reply is assigned but not otherwise
                    // read.
                    myParameters = wc.UploadString(URL, myParameters);
                }
            }
            catch (Exception generalException)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(generalException, "TalneniaDashboard => GUIDEmailCallout");
            }
        }
        /// <summary>
        /// This method restores the fingerpring protection 
        /// </summary>
        public void Restore()
        {
            try
            {
                // Font Restore
                bfp = new BrowserFingerprinting();
                // The restores run in this order inside one try. If one throws, every later
                // restore, the filter stop and the timer stops are all skipped.
                bfp.FontsRestoreToDefault();
                bfp.ChromeRestoreToDefault();
                bfp.IERestoreToDefault();
                bfp.FirefoxRestoreToDefault();
                bfp.EdgeRestoreToDefault();
                bfp.OperaRestoreToDefault();

                // Stop the filter
                bfp.StopTalneniaFilter();
                // The null-conditional calls below skip timers that were never created.
                StopEleckey();
                StopUpdateShield();
                dTSettings?.Stop();
                dTSettingsNF?.Stop();
                dtLicenseCheck?.Stop();
                dTClearCookieSchedule?.Stop();
            }
            catch (Exception generalException)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(generalException, "TalneniaDashboard =>Restore");
            }
        }
        /// <summary>
        /// This method closes the Vpn Ctrl
        /// </summary>
        public void CloseVpnCtrl()
        {
            try
            {
                // Invoke waits for the UI thread to run deactivateRestoreVPN. Because
                // vpnDeactivatedInterface is async, Invoke returns at its first await, and the
                // status text changes about a second later.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    deactivateRestoreVPN();
                }));

                // The process name has no ".exe" suffix, as GetProcessesByName requires. Only the
                // first matching process is killed.
                Process[] vpnCtrl = Process.GetProcessesByName("vpnctrl");
                if (vpnCtrl.Length > 0)
                {
                    vpnCtrl[0].Kill();
                }
            }
            catch (Exception generalException)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(generalException, "TalneniaDashboard => CloseVpnCtrl");
            }
        }

        /// <summary>
        /// This wrapper's catch only covers the part of vpnDeactivatedInterface that runs before
        /// its first await.
        /// </summary>
        public void deactivateRestoreVPN()
        {
            try
            {
                vpnDeactivatedInterface();
            }
            catch (Exception generalException)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(generalException, "TalneniaDashboard => deactivateRestoreVPN");
            }
        }
        /// <summary>
        /// Being async void, callers cannot await it, so its own try/catch is the only place its
        /// errors are handled.
        /// </summary>
        public async void vpnDeactivatedInterface()
        {
            try
            {
                // Wait for privacy button status changed after displaying popup, without holding the UI thread
                await Task.Delay(1000);

                // When started on the UI thread, the await resumes on that thread, so the text
                // block can be set directly here.
                txtVPNStatus.Text = Convert.ToString(languageDictionary["NotConnected"]);
                // ColorConverter turns the ARGB hex string into the Color used for the
                // not-connected state.
                txtVPNStatus.Foreground = new SolidColorBrush(
                    (Color) ColorConverter.ConvertFromString("#FFC91C2A"));
            }
            catch (Exception generalException)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(generalException, "TalneniaDashboard => vpnDeactivatedInterface");
            }
        }
        public void StartExpiredBalloon()
        {
            try
            {
                // Call this once: each call attaches one more Tick handler, and every tick then
                // shows one balloon per attached handler.
                dTExpiredBalloonPop.Tick += new EventHandler(dTExpiredBalloon_Pop);
                // TimeSpan(hours, minutes, seconds) with 180 minutes normalizes to three hours
                // between balloons.
                dTExpiredBalloonPop.Interval = new TimeSpan(0, 180, 0);
                dTExpiredBalloonPop.Start();
            }
            catch (Exception ex)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard => StartExpiredBalloon");
            }
        }

        private void dTExpiredBalloon_Pop(object sender, EventArgs e)
        {
            try
            {
                // Passes the localized text, ApplicationConst.PrivacyAtRisk and the warning icon
                // to TalneniaNotifyMe on every tick.
                TalneniaNotifyMe(Convert.ToString(languageDictionary["YOURPRIVACYMAYBEATRISK"]),
                    ApplicationConst.PrivacyAtRisk, BalloonIcon.Warning);
            }
            catch (Exception ex)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard => dTExpiredBalloon_Pop");
            }
        }

        /// <summary>
        /// Fills lastUpdated, thisVersion and nextVersion from the uninstall key, trying the native
        /// path first and then the Wow64 path, in the same order as GetProductVersion.
        /// </summary>
        public void MSIInfoCheck()
        {
            try
            {
                string DisplayName = "PrivacyGuardian";
                string _thisVersion = "";
                RegistryKey myUninstallKey = Registry.LocalMachine.OpenSubKey(RegistryPath.UninstallPath + DisplayName);
                DateTime installDate = DateTime.MinValue;
                if (myUninstallKey != null)
                {
                    string _pgDate = myUninstallKey.GetValue("InstallDate")?.ToString();
                    _thisVersion = Convert.ToString(myUninstallKey.GetValue("DisplayVersion"));
                    if (_pgDate != null)
                    {
                        // InstallDate must be exactly eight digits in yyyyMMdd form. Any other
                        // text makes ParseExact throw, which skips all the field updates below.
                        DateTime pgDate = DateTime.ParseExact(_pgDate.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);                      
                        // A stored date equal to DateTime.MinValue is treated the same as having
                        // no date.
                        if (pgDate != DateTime.MinValue)
                        {
                            installDate = pgDate;
                        }
                    }
                }
                else
                {
                    myUninstallKey = Registry.LocalMachine.OpenSubKey(RegistryPath.UninstallPathWow64 + DisplayName);
                    // The null-conditional access lets a missing Wow64 key leave the version empty
                    // instead of throwing.
                    _thisVersion = Convert.ToString(myUninstallKey?.GetValue("DisplayVersion"));
                    if (myUninstallKey != null)
                    {
                        string _pgDate = myUninstallKey.GetValue("InstallDate")?.ToString();
                        if (_pgDate != null)
                        {
                            DateTime pgDate = DateTime.ParseExact(_pgDate.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
                            if (pgDate != DateTime.MinValue)
                            {
                                installDate = pgDate;
                            }
                        }
                    }
                }
                myUninstallKey?.Close();
                // lastUpdated becomes empty when no date was found; otherwise it is formatted as
                // MM/dd/yyyy.
                if (installDate == DateTime.MinValue) lastUpdated = ""; else lastUpdated = installDate.ToString("MM/dd/yyyy");
                // Both version fields are set only when a version was read, so an empty result
                // keeps their previous values.
                if (_thisVersion != "")
                {
                    thisVersion = _thisVersion;
                    nextVersion = _thisVersion;
                }
            }
            catch (System.Exception ex)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard => MSIInfoCheck");
            }
        }
        /// <summary>
        /// The command is passed to cmd.exe /c exactly as given, so any quoting is the caller's
        /// job. The call blocks until the command exits.
        /// </summary>
        private static void ExecuteCommand(string command)
        {
            try
            {
                /* [Bug Fix-18965] window should be hidden in first launch on windows xp and vista systems */

                ProcessStartInfo processInfo = new ProcessStartInfo("cmd.exe", "/c " + command);
                // UseShellExecute must be false for the stream redirection below to be allowed.
                processInfo.CreateNoWindow = true;
                processInfo.UseShellExecute = false;

                // *** Redirect the output ***

                processInfo.RedirectStandardError = true;

                processInfo.RedirectStandardOutput = true;


                Process process = Process.Start(processInfo);

                // Both pipes are drained, so a command with much output cannot block on a full one.
                process.BeginErrorReadLine();
                // Standard output is read to the end and discarded, so this returns only once the
                // child closes its output.
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                process.Close();

            }

            catch (Exception generalException)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(generalException, "TalneniaDashboard => ExecuteCommand");
            }
        }
        /// <summary>
        /// Copies ActivationKey from the per-user registry key into the app config, creating the
        /// key first if it is missing.
        /// </summary>
        private void CheckActivationKeyInRegistry()
        {
            try
            {
                RegistryKey timeKey = Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath, true);
                if (timeKey == null)
                {
                    timeKey = Registry.CurrentUser.CreateSubKey(RegistryPath.UninstallTalneniaTimeVersionPath);
                }
                // A missing registry value converts to the empty string, which the whitespace
                // check below then rejects.
                string activationKey = Convert.ToString(timeKey.GetValue("ActivationKey"));
                timeKey?.Close();
                // Only a config value equal to the literal string "null" counts as unset, so an
                // existing config key is never overwritten.
                if (configKeyHelper.GetAppValue(Constants.ConfigKey.ActivationKey) == "null" && !string.IsNullOrWhiteSpace(activationKey))
                {
                    configKeyHelper.Update(Constants.ConfigKey.ActivationKey, activationKey);
                }
            }
            catch (Exception ex)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard => CheckActivationKeyInRegistry");
            }
        }

        /// <summary>
        /// Check if the license was already checked and then activate to check the license call to server
        /// </summary>
        /// <param name="LicenseVersion">User licence version calue from talnenia.exe.config</param>
        public void CheckCalloutSuccess(EnumHelper.TalneniaVersion LicenseVersion)
        {
            try
            {
                // Only the Free, Basic and Elite editions are mapped to a success key in the
                // switch below.
                bool isCalloutSucceeded = false;
                string appVersionKey = "";
                switch (LicenseVersion)
                {
                    case EnumHelper.TalneniaVersion.Free:
                        appVersionKey = Constants.ConfigKey.FreeCalloutSuccess;
                        // Convert.ToBoolean gives false for a null value, so the callout runs. A
                        // value that is not a boolean string throws, is logged, and no callout is
                        // made.
                        isCalloutSucceeded = Convert.ToBoolean(configKeyHelper.GetAppValue(Constants.ConfigKey.FreeCalloutSuccess));
                        break;
                    case EnumHelper.TalneniaVersion.Basic:
                        appVersionKey = Constants.ConfigKey.BasicCalloutSuccess;
                        isCalloutSucceeded = Convert.ToBoolean(configKeyHelper.GetAppValue(Constants.ConfigKey.BasicCalloutSuccess));
                        break;
                    case EnumHelper.TalneniaVersion.Elite:
                        appVersionKey = Constants.ConfigKey.EliteCalloutSuccess;
                        isCalloutSucceeded = Convert.ToBoolean(configKeyHelper.GetAppValue(Constants.ConfigKey.EliteCalloutSuccess));
                        break;
                }
                // The callout runs only while the stored flag is false. After a "true" is
                // persisted, later calls return without contacting the server.
                if (!isCalloutSucceeded)
                {
                    Task.Factory.StartNew(() =>
                    {
                        RegistryKey timeKey = Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath);
                        if (timeKey == null) timeKey = Registry.CurrentUser.CreateSubKey(RegistryPath.UninstallTalneniaTimeVersionPath);
                        // Without a GUID, nothing is sent and the flag stays unchanged.
                        if (timeKey != null && timeKey.GetValue("GUID") != null)
                        {
                            // The GUID and edition name go to UserCalloutForTheLicense on the
                            // background task, and its bool result is stored as "true" or "false".
                            isCalloutSucceeded = talneniaHelper.UserCalloutForTheLicense(Convert.ToString(timeKey.GetValue("GUID"))
                                , Convert.ToString(LicenseVersion));
                            configKeyHelper.Update(appVersionKey, isCalloutSucceeded ? "true" : "false");
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard => CheckCalloutSuccess");
            }
        }
        private void ShowCustomTrackingAttemptNotification(int trackingCount)
        {
            try
            {
                // Picks the blocked or detected balloon text depending on whether the last record
                // for this count was blocked.
                bool isBlocked = talneniaEntriesHelper.CheckIfBlockedForLastRecord(trackingCount);
                string message = isBlocked ? Convert.ToString(languageDictionary["PotentialTrackingAttemptsBlockedBalloon"])
                    : Convert.ToString(languageDictionary["PotentialTrackingAttemptDetectedBalloon"]);

                // This local helper hides the class field of the same name within this method.
                ConfigKeyHelper configKeyHelper = new ConfigKeyHelper();
                string trackingNotifyFlag = configKeyHelper.GetAppValue(Constants.ConfigKey.IsTrackingNotify);
                // The setting is compared case-insensitively with "true", and no balloon is shown
                // while IsApplicationLaunch is set.
                if (trackingNotifyFlag?.ToLower() == "true" && !IsApplicationLaunch)
                {
                    // BeginInvoke queues the balloon on the UI thread and returns at once, so
                    // GetLastTrackingId below may run before the balloon is shown.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        TrackingAttemptNotification trackingNotification = new TrackingAttemptNotification(trackingCount, message)
                        {
                            OpenSettingView = () => { OpenSettingView(); },
                            OpenReportsTrackingHistory = () => { OpenReportsTrackingHistory(); }
                        };
                        // The balloon is dropped, not delayed, while an IPM window is open. When
                        // shown, it slides in at the bottom right and closes after 6000 ms.
                        if (!TaskbarIcon.IsIPMOpen)
                            notifyIcon.ShowCustomBalloon(trackingNotification, PopupAnimation.Slide, 6000, BalloonPosition.BottomRight);
                    }));
                    GetLastTrackingId();
                }
            }
            catch (Exception ex)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard => ShowCustomTrackingAttemptNotification");
            }
        }

        private void OpenSettingView()
        {
            try
            {
                // Closes every window the main window owns before the settings dialog is opened.
                foreach (Window item in Application.Current.MainWindow.OwnedWindows)
                {
                    item.Close();
                }

                if (Application.Current != null && Application.Current.MainWindow != null)
                {
                    Application.Current.MainWindow.ShowInTaskbar = true;
                    Application.Current.MainWindow.Show();
                    Application.Current.MainWindow.WindowState = WindowState.Normal;
                    Application.Current.MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    // The 500 ms wait runs on the pool. The continuation returns to the captured
                    // UI context, so this must be called on the UI thread. Setting Topmost true
                    // and then false brings the window to the front without leaving it pinned
                    // above others.
                    Task.Factory.StartNew(() =>
                    {
                        System.Threading.Thread.Sleep(500);
                    }).ContinueWith(prev =>
                    {
                        Application.Current.MainWindow.Activate();
                        Application.Current.MainWindow.Focus();
                        Application.Current.MainWindow.Topmost = true;
                        Application.Current.MainWindow.Topmost = false;
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
                // The overlay is shown before the modal dialog, and ShowDialog blocks here until
                // the settings window closes.
                popupOverlayHelper.Visibility = Visibility.Visible;

                Talnenia_PrivacyPatrolSettings settingWindow = new Talnenia_PrivacyPatrolSettings(this, languageDictionary);
                settingWindow.Owner = this;
                settingWindow.ShowDialog();
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (privacyActivationIndicator != null)
                    {
                        // Once the dialog has closed, the "privacy_score_increase" storyboard
                        // plays if the indicator defines it; a missing resource simply skips the
                        // animation.
                        Storyboard sb = privacyActivationIndicator.FindResource("privacy_score_increase") as Storyboard;
                        sb?.Begin((FrameworkElement)privacyActivationIndicator, true);
                    }
                }));
            }
            catch (Exception ex)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard => OpenSettingView");
            }
        }

        private void OpenReportsTrackingHistory()
        {
            try
            {
                if (Application.Current != null && Application.Current.MainWindow != null)
                {
                    // This mirrors OpenSettingView's window restore, but uses CloseChildWindows on
                    // the main window.
                    CloseChildWindows(Application.Current.MainWindow);
                    Application.Current.MainWindow.ShowInTaskbar = true;
                    Application.Current.MainWindow.Show();
                    Application.Current.MainWindow.WindowState = WindowState.Normal;
                    Application.Current.MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    Task.Factory.StartNew(() =>
                    {
                        System.Threading.Thread.Sleep(500);
                    }).ContinueWith(prev =>
                    {
                        Application.Current.MainWindow.Activate();
                        Application.Current.MainWindow.Focus();
                        Application.Current.MainWindow.Topmost = true;
                        Application.Current.MainWindow.Topmost = false;
                    }, TaskScheduler.FromCurrentSynchronizationContext());

                }
                // The outer Reports tab is selected first so the tracking-activity sub-tab is
                // inside the visible tab when it is selected.
                tabItmReport.IsSelected = true;
                tabReportsTrackingActivity.IsSelected = true;
            }
            catch (Exception ex)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard => OpenReportsTrackingHistory");
            }
        }

        private void ResetDimensionInMaximizedState()
        {
            try
            {
                // The size is read only when the window is visible and maximized. Leaving
                // Maximized would otherwise return the window to its earlier restore size, so the
                // maximized ActualHeight and ActualWidth are reapplied as its normal size.
                if (this.IsVisible && WindowState == WindowState.Maximized)
                {
                    double height = this.ActualHeight;
                    double width = this.ActualWidth;
                    WindowState = WindowState.Normal;
                    this.Height = height;
                    this.Width = width;
                }
            }
            catch (Exception ex)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard =>  ResetDimensionInMaximizedState");
            }
        }

        /// <summary>
        /// Updating the act now tab and settings in the freemium license state [Bug-Fix 20933]
        /// </summary>
        public void UpdateFreeLicenseSetting(bool isFromLaunch = false)
        {
            // The key is opened before the try so the finally block can close it. Its absence
            // means none of the free-edition changes are applied.
            RegistryKey VersionKey = Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath);
            try
            {
                if (VersionKey != null)
                {
                    // cookie cleaner scheduler
                    if (IsFreeEdition)
                    {
                        // A running settings timer is stopped before the browser flags are
                        // cleared.
                        if (dTSettings.IsEnabled)
                            dTSettings.Stop();

                        // For each browser, the GlobalFGChanges config key is set to "false" and
                        // its IsXxxBrowserEnabled flag is cleared, in pairs.
                        configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesCH, "false");
                        IsChromeBrowserEnabled = false;

                        configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesFF, "false");
                        IsFireFoxBrowserEnabled = false;

                        configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesEDGE, "false");
                        IsEdgeBrowserEnabled = false;

                        configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesIE, "false");
                        IsIEBrowserEnabled = false;
                        
                        configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesOPERA, "false");
                        IsOperaBrowserEnabled = false;

                        if (cmbCookieScheduler != null)
                        {
                            // The cookie-clearing scheduler is disabled only when the combo
                            // actually moves to index 6. The per-browser combos below are moved to
                            // index 1 only if they differ.
                            if (cmbCookieScheduler.SelectedIndex != 6)
                            {
                                cmbCookieScheduler.SelectedIndex = 6;
                                talneniaHelper.DisableCookieClearingScheduler();
                            }
                            if (cmbChromeCkRmSchedule.SelectedIndex != 1) cmbChromeCkRmSchedule.SelectedIndex = 1;
                            if (cmbOperaCkRmSchedule.SelectedIndex != 1) cmbOperaCkRmSchedule.SelectedIndex = 1;
                            if (cmbIECkRmSchedule.SelectedIndex != 1) cmbIECkRmSchedule.SelectedIndex = 1;
                            if (cmbEdgeCkRmSchedule.SelectedIndex != 1) cmbEdgeCkRmSchedule.SelectedIndex = 1;
                            if (cmbFirefoxCkRmSchedule.SelectedIndex != 1) cmbFirefoxCkRmSchedule.SelectedIndex = 1;
                        }
                        // Fingerprint Notification
                        if (IsFingerprintNotify) IsFingerprintNotify = false;

                        // Prevent Orphan Vpn connection
                        if (IsVPNConnected)
                        {
                            // The VPN flag is cleared and VpnNetworkState is stored as "0" only
                            // when the flag was set.
                            IsVPNConnected = false;
                            configKeyHelper.Update(Constants.ConfigKey.VpnNetworkState, "0");
                        }

                        // Tracking detection
                        if (!IsTrackingDetectionEnabled) IsTrackingDetectionEnabled = true;
                        // On the free edition, tracking detection and its notifications are forced
                        // on.
                        if (!IsTrackingNotify) IsTrackingNotify = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // If any step fails, the edition is reset to the Free string before logging.
                TalneniaVersion = Convert.ToString(EnumHelper.TalneniaVersion.Free);
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard => UpdateFreeLicenseSetting");
            }
            finally
            {
                VersionKey?.Close();
            }
        }
     

        private void InitializePrivacySettingPopupDetails()
        {
            try
            {
                // The keys are added with placeholder values, and GetAppConfigItemValues fills
                // them by reference in a single call.
                Dictionary<string, string> dictConfigItemValues = new Dictionary<string, string>();
                dictConfigItemValues.Add(ConfigKey.GlobalFGChangesNetFilter, "");
                dictConfigItemValues.Add(ConfigKey.MinimizedAtStart, "");
                dictConfigItemValues.Add(ConfigKey.IsFingerprintNotify, "");
                dictConfigItemValues.Add(ConfigKey.IsTrackingNotify, "");
                dictConfigItemValues.Add(ConfigKey.StartTalneniaAtBoot, "");
                configKeyHelper.GetAppConfigItemValues(ref dictConfigItemValues);
                // Tracking detection is lower-cased and compared with ApplicationConst.True, so an
                // odd value yields false instead of throwing.
                _isTrackingDetectionEnabled = dictConfigItemValues[ConfigKey.GlobalFGChangesNetFilter]?.ToLower() == ApplicationConst.True;
                // The remaining values use Convert.ToBoolean, which throws on non-boolean strings
                // and then skips the assignments after it. Only the underscore fields are written,
                // so any property setter logic does not run here.
                _isMinimizedAtStart = Convert.ToBoolean(dictConfigItemValues[ConfigKey.MinimizedAtStart]);
                _isFingerprintNotify = Convert.ToBoolean(dictConfigItemValues[ConfigKey.IsFingerprintNotify]);
                _isTrackingNotify = Convert.ToBoolean(dictConfigItemValues[ConfigKey.IsTrackingNotify]);
                _isStartAppAtSysteBoot = Convert.ToBoolean(dictConfigItemValues[ConfigKey.StartTalneniaAtBoot]);
            }
            catch (Exception ex)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard =>  InitializePrivacySettingPopupDetailsAndTotalEncryptedData");
            }
        }

        /// <summary>
        /// If true then setting "App start at boot"  settings will be updated.
        /// </summary>
        /// <param name="isTrue">true for app launch setting on system boot and false remove</param>
         private void ExecuteAppStartAtSystemBootSettingFunctionality(bool isTrue)
        {
            try
            {
                // All the work runs on a background task. Faults are logged by the OnlyOnFaulted
                // continuation, while the outer catch only sees errors from starting the task.
                Task.Factory.StartNew(() =>
                {
                    // The config flag is saved first, so it is already updated even if the
                    // registry or schtasks step then fails.
                    configKeyHelper.Update(Constants.ConfigKey.StartTalneniaAtBoot, Convert.ToString(isTrue));
                    // The OS check is a text search of machineConfig, case-insensitive. XP and
                    // Vista use a Run registry value; every other system uses a scheduled task.
                    if (machineConfig.IndexOf("Windows XP", StringComparison.InvariantCultureIgnoreCase) > -1 || machineConfig.IndexOf("Vista", StringComparison.InvariantCultureIgnoreCase) > -1)
                    {
                        // The Wow6432Node Run key is tried first, and the native one is used only
                        // when that key is missing.
                        RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                        if (key == null)
                        {
                            key = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                        }
                        // Enabling stores the quoted path to TalneniaStart.lnk in the current
                        // working directory. Disabling deletes the value and does not throw if it
                        // is already gone.
                        if (isTrue)
                            key.SetValue("PrivacyGuardian", "\"" + Directory.GetCurrentDirectory() + "\\TalneniaStart.lnk\"");
                        else
                            key.DeleteValue("PrivacyGuardian", false);
                        key.Close();
                    }
                    else
                    {
                        // Creating imports TalneniaStart.xml from the current working directory
                        // with /f, replacing any existing task. Deleting removes the task by the
                        // same name.
                        string cmdCommand = isTrue ? "/K schtasks /create /xml \"" + Directory.GetCurrentDirectory() + "\\TalneniaStart.xml\" /TN \\Microsoft\\Windows\\PrivacyGuardian\\PrivacyGuardianStart /f" : "/C schtasks /delete /TN \\Microsoft\\Windows\\PrivacyGuardian\\PrivacyGuardianStart /f";
                        Process process = new Process();
                        // The "runas" verb asks Windows to start cmd.exe elevated.
                        process.StartInfo = new ProcessStartInfo()
                        {
                            WindowStyle = ProcessWindowStyle.Hidden,
                            FileName = "cmd.exe",
                            Verb = "runas",
                            Arguments = cmdCommand
                        };
                        process.Start();
                        // With /C, cmd exits on its own, so the delete branch waits for it to
                        // finish.
                        if (!isTrue)
                        {
                            process.WaitForExit();
                            process.Close();
                        }
                        else
                        {
                            // With /K, cmd stays open after schtasks, so the create branch waits
                            // 500 ms and then kills the shell.
                            System.Threading.Thread.Sleep(500);
                            process.Kill();
                        }
                    }
                }).ContinueWith(failed => talnenia.SDK.Helper.Helper.WriteLogEntries(failed.Exception, "TalneniaDashboard => ExecuteAppStartAtSystemBootSettingFunctionality"),
                    TaskContinuationOptions.OnlyOnFaulted);

            }
            catch (Exception ex)
            {
                talnenia.SDK.Helper.Helper.WriteLogEntries(ex, "TalneniaDashboard => ExecuteAppStartAtSystemBootSettingFunctionality");
            }
        }
    }
    #endregion
}
