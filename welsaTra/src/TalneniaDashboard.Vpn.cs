/*
 * Part of the dashboard window that patches browser messaging manifests with the install path,
 * shows tray balloons, loads dashboard statistics in background tasks and drives the VPN
 * connection. The VPN path runs through four steps: IsVPNCertExpired judges the age of the .ovpn
 * file in the working directory, and GetNewVPNCert posts the activation key, hardware id and IP to
 * the account API and writes the returned configuration to that file. ConnectToVPNViaCert then
 * restarts openvpn.exe with it and tails its log on a new thread, and ToggleUIForVPNConnectivity
 * sets the connect and disconnect buttons to match. Each method catches exceptions thrown on its
 * own thread and logs them through Helper.WriteLogEntries instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Hardcodet.Wpf.TaskbarNotification;
using talnenia.SDK.Helper;
using talnenia.SDK.Model;
using welsaTra.ModelHelper;
using welsaTra.Models;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Windows.Input;
using System.Data;
using System.Windows.Forms;
using Xceed.Wpf.Toolkit;
using System.Windows.Threading;
using Button = System.Windows.Controls.Button;
using DataTable = System.Data.DataTable;
using static welsaTra.ModelHelper.Constants;
using TextBox = System.Windows.Controls.TextBox;
using CheckBox = System.Windows.Controls.CheckBox;



namespace welsaTra
{
    public partial class TalneniaDashboard : System.Windows.Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Fills the Opera manifest's placeholder with the app directory; the file is rewritten
        /// only while the placeholder is still present, so repeat calls change nothing, and a
        /// missing file is skipped.
        /// </summary>
        public void SetOperaExtensionJsonFile(string appDirectoryPath)
        {
            try
            {
                string path = appDirectoryPath + "\\Support\\OperaExtension\\com.google.chrome.example.echo-win1.json";
                if (File.Exists(path))
                {
                    string content = File.ReadAllText(path);
                    if (content.Contains("#privacyguardianopera"))
                    {
                        // Backslashes are doubled so the path is a valid JSON string, e.g.
                        // C:\App\PG becomes C:\\App\\PG inside the file.
                        content = content.Replace("#privacyguardianopera", appDirectoryPath.Replace("\\", @"\\"));
                        File.WriteAllText(path, content);
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => SetOperaExtensionJsonFile");
            }
        }

        /// <summary>
        /// Same placeholder substitution as the Opera manifest, applied to the Mozilla manifest
        /// with its own token.
        /// </summary>
        public void SetMozillaExtensionJsonFile(string appDirectoryPath)
        {
            try
            {
                string path = appDirectoryPath + "\\Support\\MozillaExtension\\messanger.json";
                if (File.Exists(path))
                {
                    string content = File.ReadAllText(path);
                    if (content.Contains("#privacyguardianmozilla"))
                    {
                        content = content.Replace("#privacyguardianmozilla", appDirectoryPath.Replace("\\", @"\\"));
                        File.WriteAllText(path, content);
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => SetMozillaExtensionJsonFile");
            }
        }

        #region Private functions

        /// <summary>
        /// Resolves the tray icon from resources on first use and then shows a balloon; on Windows
        /// 10, as judged by the machineConfig text, it also mutes the notification sound for the
        /// duration.
        /// </summary>
        public void TalneniaNotifyMe(string message, string type, BalloonIcon symbol = BalloonIcon.Info)
        {
            try
            {
                if (notifyIcon == null)
                    notifyIcon = (TaskbarIcon)this.FindResource("NotifyIcon");

                if (machineConfig.IndexOf("Windows 10", StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    // If the scheme key does not exist, regSchemes is null and the next call
                    // throws into the catch, so no balloon is shown.
                    RegistryKey regSchemes = Registry.CurrentUser.OpenSubKey(RegistryPath.DefaultSoundNotificationPath, true);
                    RegistryKey regCurrentKey = regSchemes.OpenSubKey(".Current", true);
                    RegistryKey regDefaultKey = regSchemes.OpenSubKey(".Default", true);

                    // The current and default sound values are saved here so the continuation can
                    // put them back after blanking them.
                    string CurrentSoundNotificationKey = Convert.ToString(regCurrentKey?.GetValue(""));
                    string DefaultSoundNotificationKey = Convert.ToString(regDefaultKey?.GetValue(""));

                    regCurrentKey?.SetValue("", string.Empty);
                    regDefaultKey?.SetValue("", string.Empty);
                    // The balloon and a 2 second sleep run on a background task, keeping the sound
                    // values blank while the balloon appears; ContinueWith then restores and
                    // closes the keys even if that task faulted.
                    Task.Factory.StartNew(() => {
                        notifyIcon.ShowBalloonTip("PrivacyGuardian", message, type, symbol);
                        Thread.Sleep(2000);
                    }).ContinueWith(prev => {
                        regCurrentKey?.SetValue("", CurrentSoundNotificationKey);
                        regDefaultKey?.SetValue("", DefaultSoundNotificationKey);

                        regDefaultKey?.Close();
                        regCurrentKey?.Close();

                        regSchemes?.Close();
                    });
                }
                else
                {
                    notifyIcon.ShowBalloonTip("PrivacyGuardian", message, type, symbol);
                }
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => TalneniaNotifyMe");
            }
        }

        /// <summary>
        /// Get Dashboard details from Database.
        /// </summary>
        /// <returns>TalneniaDashboardModel</returns>
        private TalneniaDashboardModel GetDashboardDetails()
        {
            // Returns the model at once; each task below fills a field of it later and also pushes
            // the value into the window's bound properties, so callers must not expect the fields
            // to be set on return.
            TalneniaDashboardModel dashboard = new TalneniaDashboardModel();
            try
            {
                ConfigKeyHelper configKeyHelper = new ConfigKeyHelper();
                Task<List<TopTrackingWebsites>>.Factory.StartNew(talneniaHelper.GetTopFiveTrackingWebsites).ContinueWith(prev => {
                    dashboard.TopFiveTrackingSites = prev.Result;

                    FillTopFiveTrackingSitesDetails(prev.Result);
                    return prev.Result;
                });

                Task<TrackingAttempt>.Factory.StartNew(talneniaHelper.GetTrackingAttemptCount).ContinueWith(prev => {
                    dashboard.TrackingAttemptCount = prev.Result;

                    UpdateBlockedTrackingAttempDetails(prev.Result);
                    return prev.Result;
                });

                Task<BrowsingDataCleared>.Factory.StartNew(talneniaHelper.GetBrowsingDataCleared).ContinueWith(prev => {
                    dashboard.BrowsingDataCleared = prev.Result;

                    #region Update Cookie cleared info.
                    CookiesLastCleared = prev?.Result?.CookiesLastCleared;
                    TotalCookieCleared = prev?.Result?.TotalCookieCleared;
                    #endregion

                    return prev.Result;
                });

                Task<int>.Factory.StartNew(talneniaHelper.GetPrivacyScore).ContinueWith(prev => {
                        dashboard.PrivacyScore = prev.Result;

                        PrivacyScoreValue = prev.Result;
                        return prev.Result;
                    });

                Task<BrowserCookieCount>.Factory.StartNew(talneniaHelper.GetCookieCount).ContinueWith(prev => {
                    // When the cookie count comes back null, the model and all the per-browser
                    // cookie properties keep their previous values.
                    if (prev != null && prev.Result != null)
                    {
                        dashboard.BrowserCookieCount = prev.Result;

                        ChromeCookieCount = prev.Result.GoogleChrome;
                        IECookieCount = prev.Result.InternetExplorer;
                        OperaCookieCount = prev.Result.Opera;
                        FirefoxCookieCount = prev.Result.MozillaFirefox;
                        EdgeCookieCount = prev.Result.MicrosoftEdge;
                        // TotalCookies is held as text, unlike the per-browser counts.
                        TotalCookies = Convert.ToString(prev.Result.TotalCookies);
                    }

                    return prev.Result;
                });

                // The weekly figure is only stored on the model; no window property is updated
                // from it.
                Task<int?>.Factory.StartNew(talneniaHelper.GetWeeklyCookiesCleared).ContinueWith(prev => {
                    dashboard.WeeklyCookiesCleared = prev.Result;
                    return prev.Result;
                });

                Task<BrowserStatus>.Factory.StartNew(() => talneniaHelper.GetFingerprintStatusforBrowsers()).ContinueWith(prev => {
                    if (prev != null && prev.Result != null)
                    {
                        // True when fingerprint protection is on for any one of the five browsers;
                        // a null status keeps the previous value, which is still returned.
                        IsBrowserEnabled = (prev.Result.IE || prev.Result.Firefox || prev.Result.Chrome || prev.Result.Opera || prev.Result.Edge);
                    }
                    return IsBrowserEnabled;
                });
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => GetDashboardDetails");
            }
            return dashboard;
        }

        /// <summary>
        /// Asks the helper for the newest tracking activity id relative to the last one shown; only
        /// a positive id replaces it, so 0 or a negative result leaves LastShownTrackingActivityID
        /// as it was.
        /// </summary>
        private void GetLastTrackingId()
        {
            try
            {
                int id = talneniaEntriesHelper.GetLastTrackingActivityID(LastShownTrackingActivityID);
                if (id > 0)
                    LastShownTrackingActivityID = id;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => GetLastTrackingId");
            }
        }

        /// <summary>
        /// Updates the VPN state and buttons.
        /// </summary>
        private void ToggleUIForVPNConnectivity(bool isVpnConnect)
        {
            try
            {
                // Stops the board animation, if one is set, before the state flags change.
                if (board != null)
                {
                    board.Stop(this);
                }
                // The privacy score is refreshed in the background; the flags and buttons below
                // are set without waiting for it.
                Task.Factory.StartNew(talneniaHelper.GetPrivacyScore).ContinueWith(prev => {
                    PrivacyScoreValue = prev.Result;
                    return prev.Result;
                });

                // Clears the in-progress flag and makes the two buttons mutually exclusive:
                // connect is enabled only while disconnected, disconnect only while connected.
                IsVPNConnectionInProgress = false;
                IsVPNConnected = isVpnConnect;
                btnVPNConnect.IsEnabled = !isVpnConnect;
                btnVPNDisconnect.IsEnabled = isVpnConnect;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => ToggleUIForVPNConnectivity");
            }
        }

        /// <summary>
        /// Shows a modal error notification owned by this window and makes the overlay visible
        /// first; ShowDialog blocks until the user closes it, and this method does not hide the
        /// overlay again.
        /// </summary>
        private void vpnMessageBox(string caption, string message, bool setTopMost = false)
        {
            try
            {
                Talnenia_Notifications notification = new Talnenia_Notifications(this, caption, message, NotificationsType.Error,true);
                notification.Owner = this;
                notification.Topmost = setTopMost;
                popupOverlayHelper.Visibility = Visibility.Visible;
                notification.ShowDialog();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => vpnMessageBox");
            }
        }

        /// <summary>
        /// Check if the connect certificates were expired
        /// </summary>
        private bool IsVPNCertExpired()
        {
            try
            {
                string currentDirectoryPath = Directory.GetCurrentDirectory();
                // For a missing file, GetLastWriteTime returns a 1601 date, so a missing file also
                // reads as expired. This is the configuration GetNewVPNCert writes.
                DateTime lastWrittenOn = File.GetLastWriteTime(currentDirectoryPath + "\\openvpn\\x86\\PrivacyGuardian.ovpn");
                FileInfo certFile = new FileInfo(currentDirectoryPath + "\\openvpn\\x86\\PrivacyGuardian.ovpn");
                // Example: a file last written yesterday at 09:00, checked today at 10:00, is 25
                // hours old, so the 24 hour limit has passed and true is returned.
                if (lastWrittenOn.AddHours(24) < DateTime.Now || !certFile.Exists)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => IsVPNCertExpired");
                // A failure while checking counts as not expired, so the existing configuration is
                // used.
                return false;
            }
        }

        /// <summary>
        /// Generate the Vpn configuration.
        /// </summary>
        private bool GetNewVPNCert(string activationKey, string HW_ID, string endpointIP, out string title, out string message)
        {
            // Both outputs start empty, so a successful call returns true with an empty title and
            // message.
            title = message = string.Empty;
            try
            {

                string myContent = null;
                string url = ServerSettings.VpnAccountApi + "/authenticate_account";
                using (var client = new WebClient())
                {

                    var values = new NameValueCollection();
                    values["activation_key"] = activationKey;
                    values["uuid"] = HW_ID;
                    values["ip"] = endpointIP;

                    // Sends the three values as a form-encoded POST; an HTTP error surfaces as an
                    // exception and ends in the catch with the "Error Occurred" title.
                    var response = client.UploadValues(url, "POST", values);

                    myContent = System.Text.Encoding.UTF8.GetString(response);
                }
                // The reply is read dynamically, so a missing status, message or cert field reads
                // as null rather than throwing here.
                dynamic responseJSON = JsonConvert.DeserializeObject<object>(myContent);
                string apiStatus = responseJSON.status;
                string apiMessage = responseJSON.message;
                string cert = responseJSON.cert;

                // Only an exact "success" status writes the file; every other status returns false
                // with a title and message set.
                if (apiStatus == "success")
                {
                    string exactPath = Directory.GetCurrentDirectory() + "\\openvpn\\x86\\PrivacyGuardian.ovpn";
                    if (File.Exists(exactPath))
                    {
                        // The old configuration is deleted and a 200 ms pause follows before the
                        // new file is created at the same path.
                        File.Delete(exactPath);
                        System.Threading.Thread.Sleep(200);
                    }
                    using (FileStream stm = File.Create(exactPath))
                    {
                        // GetBytes does not emit the byte-order mark, so the file holds just the
                        // certificate text; a null cert throws and is reported through the catch.
                        Byte[] info = new UTF8Encoding(true).GetBytes(cert);
                        stm.Write(info, 0, info.Length);
                    }
                    return true;
                }
                else if (apiMessage == "VPN subscription expired")
                {
                    // For an expired subscription the user gets the localized expiry text, and the
                    // stored activation key is cleared in two places: the config key is set to the
                    // string "null" and the registry value to an empty string.
                    title = Convert.ToString(languageDictionary["SubscriptionExpired"]);
                    message = Convert.ToString(languageDictionary["YourVPNSubscriptionExpired"]);

                    // Clear the Activation Key
                    configKeyHelper.Update(ConfigKey.ActivationKey, "null");
                    // If this registry key is absent the call below throws, and the catch replaces
                    // the expiry text with the exception message.
                    RegistryKey uninstallTalnenia = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegistryPath.UninstallTalneniaTimeVersionPath, true);
                    uninstallTalnenia.SetValue("ActivationKey", "");
                    uninstallTalnenia.Close();
                }
                else
                {
                    // Any other failure shows the generic certificate error followed by the
                    // server's own message on a new line.
                    title = Convert.ToString(languageDictionary["CertificateError"]);
                    message = Convert.ToString(languageDictionary["CertificateError"]) + ":\n" + apiMessage;
                }
                return false;
            }
            catch (Exception ex)
            {
                title = "Error Occurred";
                message = ex.Message;

                Helper.WriteLogEntries(ex, "TalneniaDashboard => GetNewVPNCert");

                return false;
            }
        }


        /// <summary>
        /// Connect vpn using Certificate
        /// </summary>
        private void ConnectToVPNViaCert()
        {
            try
            {
                string configFile = Directory.GetCurrentDirectory() + "\\openvpn\\x86\\PrivacyGuardian.ovpn";
                string programPath = Directory.GetCurrentDirectory() + "\\openvpn\\x86\\openvpn.exe";
                string logPath = LocalAppDataFolder.LocalAppDataTalneniaPath + "\\Log\\privacyguardianvpn.log";
                // The log file is created empty and its stream disposed right away, so the file
                // exists and is not held open when openvpn writes to it.
                if (!File.Exists(logPath))
                {
                    File.Create(logPath).Dispose();
                }
                // Every running process named openvpn is killed, pausing 200 ms after each, so the
                // new instance does not run alongside an old tunnel.
                Process[] openVPNProcess = Process.GetProcessesByName("openvpn");
                if (openVPNProcess.Length != 0)
                {
                    foreach (var process in openVPNProcess)
                    {
                        process.Kill();
                        System.Threading.Thread.Sleep(200);
                    }
                }
                RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryPath.UninstallTalneniaPath, false);
                string installLocation = key.GetValue("InstallLocation").ToString();
                key.Close();
                installLocation = installLocation.Replace("\"", "");
                installLocation = installLocation + "\\openvpn\\x86\\";
                // openvpn.exe and the configuration come from the working directory; the --service
                // option names a Windows event whose signal makes openvpn exit, and --log sends
                // its output to the file that TailVPNLog reads.
                ProcessStartInfo processinfo = new ProcessStartInfo(programPath, " --config \"" + configFile + "\"" + " --service CloseEllaLioVPN 0 --log \"" + LocalAppDataFolder.LocalAppDataTalneniaPath + "\\Log\\privacyguardianvpn.log\"");
                processinfo.WindowStyle = ProcessWindowStyle.Hidden;
                processinfo.CreateNoWindow = true;
                processinfo.UseShellExecute = false;
                processinfo.Verb = "runas";
                Process.Start(processinfo);
                // The 750 ms pause gives openvpn time to start writing the log before the tailing
                // thread begins.
                System.Threading.Thread.Sleep(750);
                // The thread is kept in tailVPNThread so other code in the window can reach it
                // after this method returns.
                tailVPNThread = new Thread(new ThreadStart(TailVPNLog));
                tailVPNThread.Start();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "TalneniaDashboard => ConnectToVPNViaCert");
            }
        }
        #endregion
    }
}
