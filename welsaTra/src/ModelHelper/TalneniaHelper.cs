/*
 * Gathers the dashboard's data from three sources: the app settings read and written through
 * ConfigKeyHelper, browser facts from one BrowserFingerprinting instance, and files and cookie
 * databases on disk. Most methods are independent reads. GetPrivacyScore combines the settings,
 * installation and whitelist checks, GetCookieCount sums five per-browser counters, and the
 * tracking statistics all start from the full list of attempts that the fingerprinting helper
 * returns. Settings are strings, so a flag counts as on only when it is stored as "true" in any
 * letter case. Missing files, databases or profiles yield zero or empty results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Data.Sqlite;
using Microsoft.Win32;
using talnenia.SDK;
using talnenia.SDK.Helper;
using welsaTra.Models;
using static welsaTra.ModelHelper.Constants;
using static welsaTra.ModelHelper.EnumHelper;

namespace welsaTra.ModelHelper
{
    /// <summary>
    /// The PG app's helpers over the settings store, the browsers and their cookie stores.
    /// </summary>
    public class TalneniaHelper
    {
        private readonly BrowserFingerprinting bfp = new BrowserFingerprinting();
        private readonly ConfigKeyHelper configKeyHelper = new ConfigKeyHelper();

        public string GetLocalAppDataPath()
        {
            return Helper.GetLocalAppDataPath();
        }

        /// <summary>
        /// PG's folder in the local application data, made when missing; found is false when it
        /// can't be had.
        /// </summary>
        public string GetLocalAppDataEllaLioPath(out bool found)
        {
            // The path is returned even when found is false, so callers must check found before
            // writing there.
            string path = Path.Combine(GetLocalAppDataPath(), "PrivacyGuardian");
            try
            {
                // CreateDirectory does nothing when the folder already exists, so repeated calls
                // keep found true.
                Directory.CreateDirectory(path);
                found = true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // Only I/O and access errors are logged and turned into found = false; other
                // exceptions reach the caller.
                Helper.WriteLogEntries(ex, "TalneniaHelper => GetLocalAppDataEllaLioPath");
                found = false;
            }
            return path;
        }

        /// <summary>
        /// Stores the first-run defaults of the settings that are not stored yet.
        /// </summary>
        public void EnsureDBEntries()
        {
            // Every value is stored as a string: flags as "true" or "false", the attempt interval
            // as the enum member's name, counters as "0", and the clearing interval as 168, seven
            // times 24.
            var defaults = new Dictionary<string, string>
            {
                { ConfigKey.HasSeenHowTo, "false" },
                { ConfigKey.IsTrackingNotify, "true" },
                { ConfigKey.IsFingerprintNotify, "true" },
                { ConfigKey.GlobalFGChangesNetFilter, "true" },
                { ConfigKey.TrackingAttemptInterval, TrackingAttemptFrequency.EveryTenAttempts.ToString() },
                { ConfigKey.LastShownTrackingActivityID, "0" },
                { ConfigKey.EnabledSchedCookieClearing, "false" },
                { ConfigKey.ClearCookiesInterval, "168" },
                { ConfigKey.TotalCookiesCleared, "0" }
            };
            foreach (var setting in defaults)
            {
                // Only keys whose stored value is null are written, so values already stored
                // survive every later call; a key stored as an empty string counts as set.
                if (configKeyHelper.GetAppValue(setting.Key) == null)
                    configKeyHelper.Update(setting.Key, setting.Value);
            }
        }

        /// <summary>
        /// The installed version of the product, from its uninstall entry; empty when unknown.
        /// </summary>
        public string GetCurrentVersion(string product)
        {
            // The executable name is the product name plus ".exe"; a null result from the lookup
            // becomes an empty string.
            return talnenia.Common.CommonUtil.GetExecutableVersion(product, product + ".exe") ?? string.Empty;
        }

        /// <summary>
        /// Languages with longer texts get a wider window.
        /// </summary>
        public AppDimension GetApplicationDimensionByLanguage(TalneniaLanguages language)
        {
            // Any other language, English included, gets width 1000; the height is 660 for every
            // language.
            bool wide = language == TalneniaLanguages.German || language == TalneniaLanguages.French || language == TalneniaLanguages.Spanish
                        || language == TalneniaLanguages.Italian || language == TalneniaLanguages.Dutch || language == TalneniaLanguages.Russian;
            return new AppDimension { Width = wide ? 1100 : 1000, Height = 660 };
        }

        /// <summary>
        /// Unix time in whole seconds (UTC), as IPMHelper keeps it.
        /// </summary>
        public int GetCurrentEpochTime()
        {
            // The cast drops the fraction of a second, e.g. 90.9 seconds after the epoch gives 90.
            return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// Reports the licence edition of this installation to the licence callout server; true
        /// when the server took it.
        /// </summary>
        public bool UserCalloutForTheLicense(string guid, string edition)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    // The body holds two url-encoded form fields; a null guid or edition is sent
                    // as an empty value.
                    client.UploadString(ServerSettings.LicenseCallout, "GUID=" + Uri.EscapeDataString(guid ?? "") + "&Edition=" + Uri.EscapeDataString(edition ?? ""));
                }
                // Any reply without a network or HTTP error counts as accepted; the response body
                // is not read.
                return true;
            }
            catch (WebException ex)
            {
                // Only WebException is turned into false; other exceptions propagate to the
                // caller.
                Helper.WriteLogEntries(ex, "TalneniaHelper => UserCalloutForTheLicense");
                return false;
            }
        }

        /// <summary>
        /// 20 points for each protection in place: tracking detection, every installed browser
        /// protected, the VPN connected, scheduled cookie clearing and a cookie whitelist.
        /// </summary>
        public int GetPrivacyScore()
        {
            // Five checks of 20 points each give 0 to 100 in steps of 20, e.g. tracking detection
            // and scheduled clearing on with nothing else gives 40.
            int score = 0;
            if (IsTrue(ConfigKey.GlobalFGChangesNetFilter))
                score += 20;
            BrowserStatus installed = GetBrowserInstallationStatus();
            BrowserStatus protectedBrowsers = GetFingerprintStatusforBrowsers();
            // This point needs at least one browser installed and the protection flag on for each
            // installed one; browsers that are not installed are ignored. E.g. Chrome and Firefox
            // installed with only Chrome protected gives nothing, and no browser at all also gives
            // nothing.
            if ((installed.Chrome || installed.Firefox || installed.Opera || installed.IE || installed.Edge)
                && (!installed.Chrome || protectedBrowsers.Chrome) && (!installed.Firefox || protectedBrowsers.Firefox) && (!installed.Opera || protectedBrowsers.Opera)
                && (!installed.IE || protectedBrowsers.IE) && (!installed.Edge || protectedBrowsers.Edge))
                score += 20;
            // The VPN point is given only when the stored network state is exactly the string "4".
            if (configKeyHelper.GetAppValue(ConfigKey.VpnNetworkState) == "4")
                score += 20;
            if (IsTrue(ConfigKey.EnabledSchedCookieClearing))
                score += 20;
            // Any non-blank line in the whitelist file earns the points.
            if (GetCookieWhitelistFromFile(LocalAppDataFolder.LocalAppDataTalneniaPath + LocalAppDataFolder.CookieWhitelistPath).Any())
                score += 20;
            return score;
        }

        private bool IsTrue(string key)
        {
            // The comparison ignores case, so "True" and "TRUE" count; null or any other text is
            // false.
            return string.Equals(configKeyHelper.GetAppValue(key), "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The five sites with the most tracking attempts, most first.
        /// </summary>
        public List<TopTrackingWebsites> GetTopFiveTrackingWebsites()
        {
            // Every attempt is read (limit int.MaxValue), those without a URL are dropped, and the
            // rest are grouped by host. Ties are ordered by name so the result is stable; e.g. two
            // attempts on pages of one host and one on another give counts 2 and 1, in that order.
            return bfp.GetPotentialTrackingAttempts(int.MaxValue)
                .Where(t => !string.IsNullOrEmpty(t.Url))
                .GroupBy(t => SiteOf(t.Url))
                .Select(g => new TopTrackingWebsites { WebsiteName = g.Key, TrackingCount = g.Count() })
                .OrderByDescending(s => s.TrackingCount).ThenBy(s => s.WebsiteName)
                .Take(5).ToList();
        }

        private static string SiteOf(string url)
        {
            Uri uri;
            // A URL that does not parse as absolute is grouped under its full text, so such
            // entries share a group only when their text is identical.
            return Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri.Host : url;
        }

        /// <summary>
        /// Blocked attempts in all, this year, month, week (from Monday) and today.
        /// </summary>
        public TrackingAttempt GetTrackingAttemptCount()
        {
            DateTime today = DateTime.Today;
            // DayOfWeek counts Sunday as 0, so (day + 6) % 7 gives 0 for Monday and 6 for Sunday;
            // on a Sunday the week starts six days earlier, on a Wednesday two days earlier.
            DateTime monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            // Only blocked attempts count, and their times are compared with DateTime.Today as
            // returned, with no time-zone conversion.
            List<DateTime> blocked = bfp.GetPotentialTrackingAttempts(int.MaxValue).Where(t => t.isBlocked).Select(t => t.TrackingDateTime).ToList();
            return new TrackingAttempt
            {
                TrackingAttemptsBlocked_Total = blocked.Count,
                TrackingAttemptsBlocked_Year = blocked.Count(d => d.Year == today.Year),
                TrackingAttemptsBlocked_Month = blocked.Count(d => d.Year == today.Year && d.Month == today.Month),
                TrackingAttemptsBlocked_Week = blocked.Count(d => d >= monday),
                TrackingAttemptsBlocked_Today = blocked.Count(d => d.Date == today)
            };
        }

        /// <summary>
        /// Stores the blocked-attempt counters of the current year, month, week and day.
        /// </summary>
        public void ResetTrackingAttempt()
        {
            // The counters are recomputed from the attempt list and written, not zeroed; each
            // value is a separate Update.
            TrackingAttempt count = GetTrackingAttemptCount();
            configKeyHelper.Update(ConfigKey.TrackingAttemptsBlocked_Total, count.TrackingAttemptsBlocked_Total.ToString());
            configKeyHelper.Update(ConfigKey.TrackingAttemptsBlocked_Year, count.TrackingAttemptsBlocked_Year.ToString());
            configKeyHelper.Update(ConfigKey.TrackingAttemptsBlocked_Month, count.TrackingAttemptsBlocked_Month.ToString());
            configKeyHelper.Update(ConfigKey.TrackingAttemptsBlocked_Week, count.TrackingAttemptsBlocked_Week.ToString());
            configKeyHelper.Update(ConfigKey.TrackingAttemptsBlocked_Today, count.TrackingAttemptsBlocked_Today.ToString());
        }

        public BrowsingDataCleared GetBrowsingDataCleared()
        {
            int total;
            return new BrowsingDataCleared
            {
                CookiesLastCleared = configKeyHelper.GetAppValue(ConfigKey.CookiesLastCleared),
                TotalCookieCleared = int.TryParse(configKeyHelper.GetAppValue(ConfigKey.TotalCookiesCleared), out total) ? total : (int?)null
            };
        }

        /// <summary>
        /// The cookies cleared, when the last clearing was within the past seven days; else 0.
        /// </summary>
        public int? GetWeeklyCookiesCleared()
        {
            BrowsingDataCleared cleared = GetBrowsingDataCleared();
            DateTime last;
            // The stored time must parse with the invariant culture. A missing or unparsable
            // value, or one older than seven days, gives 0; e.g. a clearing three days ago with a
            // total of 50 gives 50, and with a null total gives 0.
            if (DateTime.TryParse(cleared.CookiesLastCleared, CultureInfo.InvariantCulture, DateTimeStyles.None, out last) && last >= DateTime.Now.AddDays(-7))
                return cleared.TotalCookieCleared ?? 0;
            return 0;
        }

        public BrowserCookieCount GetCookieCount()
        {
            var count = new BrowserCookieCount
            {
                GoogleChrome = GetGoogleChromeCookieCount(),
                MozillaFirefox = GetMozillaFirefoxCookieCount(),
                Opera = GetOperaCookieCount(),
                InternetExplorer = GetIECookieCount(),
                MicrosoftEdge = GetEdgeCookieCount()
            };
            // Each counter already returns 0 for a missing store, so the sum always has a value.
            count.TotalCookies = count.GoogleChrome + count.MozillaFirefox + count.Opera + count.InternetExplorer + count.MicrosoftEdge;
            return count;
        }

        public int GetGoogleChromeCookieCount()
        {
            // The path from CookieDatabase is counted as a SQLite table named cookies; Opera below
            // uses the same table name.
            return CountRows(BrowserFingerprinting.CookieDatabase(BrowserFingerprinting.ChromeProfileFolder), "cookies");
        }

        public int GetOperaCookieCount()
        {
            return CountRows(BrowserFingerprinting.CookieDatabase(BrowserFingerprinting.OperaProfileFolder), "cookies");
        }

        public int GetMozillaFirefoxCookieCount()
        {
            string profile = bfp.FirefoxProfileFolder();
            // No Firefox profile gives 0; otherwise the moz_cookies table of cookies.sqlite in
            // that profile is counted.
            return profile == null ? 0 : CountRows(Path.Combine(profile, "cookies.sqlite"), "moz_cookies");
        }

        public int GetIECookieCount()
        {
            // Internet Explorer cookies are counted as files in the user's Cookies folder and all
            // its subfolders, one per file.
            return CountFiles(Environment.GetFolderPath(Environment.SpecialFolder.Cookies));
        }

        public int GetEdgeCookieCount()
        {
            return CountFiles(Path.Combine(GetLocalAppDataPath(), "Packages", "Microsoft.MicrosoftEdge_8wekyb3d8bbwe", "AC", "MicrosoftEdge", "Cookies"));
        }

        private static int CountRows(string database, string table)
        {
            // A missing file gives 0 without opening a connection.
            if (!File.Exists(database))
                return 0;
            try
            {
                // The database is opened read-only and without pooling, so no connection to the
                // browser's file stays open after the using block.
                var builder = new SqliteConnectionStringBuilder { DataSource = database, Mode = SqliteOpenMode.ReadOnly, Pooling = false };
                using (var connection = new SqliteConnection(builder.ToString()))
                {
                    connection.Open();
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "SELECT COUNT(*) FROM " + table;
                        return Convert.ToInt32(command.ExecuteScalar());
                    }
                }
            }
            catch (SqliteException ex)
            {
                // Database errors are logged and counted as 0; other exceptions propagate.
                Helper.WriteLogEntries(ex, "TalneniaHelper => CountRows");
                return 0;
            }
        }

        private static int CountFiles(string folder)
        {
            // A null, empty or missing folder gives 0; otherwise every file in every subfolder is
            // counted.
            return !string.IsNullOrEmpty(folder) && Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Length : 0;
        }

        /// <summary>
        /// Fingerprint protection turned on per browser (config GlobalFGChanges*).
        /// </summary>
        public BrowserStatus GetFingerprintStatusforBrowsers()
        {
            return new BrowserStatus
            {
                Chrome = IsTrue(ConfigKey.GlobalFGChangesCH),
                Firefox = IsTrue(ConfigKey.GlobalFGChangesFF),
                Opera = IsTrue(ConfigKey.GlobalFGChangesOPERA),
                IE = IsTrue(ConfigKey.GlobalFGChangesIE),
                Edge = IsTrue(ConfigKey.GlobalFGChangesEDGE)
            };
        }

        public BrowserStatus GetBrowserInstallationStatus()
        {
            return new BrowserStatus
            {
                Chrome = bfp.IsChromeBrowserInstalled(),
                Firefox = bfp.IsFirefoxBrowserInstalled(),
                Opera = bfp.IsOperaBrowserInstalled(),
                IE = bfp.IsIEBrowserInstalled(),
                Edge = bfp.IsMicrosoftEdgeBrowserInstalled()
            };
        }

        /// <summary>
        /// Protection on and working: turned on, and the extension enabled where the browser has
        /// one.
        /// </summary>
        public BrowserStatus GetBrowsersObfuscationStatus()
        {
            BrowserStatus status = GetFingerprintStatusforBrowsers();
            // Chrome, Firefox and Opera also need their extension enabled; && skips that check
            // when the flag is off, and IE and Edge keep their settings flag unchanged.
            status.Chrome = status.Chrome && IsBrowserExtensionEnabled(AllowedBrowsers.GoogleChrome, AllowedBrowsers.GoogleChrome.GetExtensionID());
            status.Firefox = status.Firefox && IsBrowserExtensionEnabled(AllowedBrowsers.MozillaFirefox, AllowedBrowsers.MozillaFirefox.GetExtensionID());
            status.Opera = status.Opera && IsBrowserExtensionEnabled(AllowedBrowsers.Opera, AllowedBrowsers.Opera.GetExtensionID());
            return status;
        }

        /// <summary>
        /// The non-empty lines of the whitelist file; none when it is missing.
        /// </summary>
        public IEnumerable<string> GetCookieWhitelistFromFile(string path)
        {
            // Lines are trimmed, so whitespace-only lines are dropped and entries lose surrounding
            // spaces; the file is read in full on each call.
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0).ToList() : new List<string>();
        }

        /// <summary>
        /// The report header of a tracking attempt, e.g. "ads tracking attempt blocked".
        /// </summary>
        public string GetLocalizedTrackHeader(string category, bool isBlocked)
        {
            // With no dictionary or no entry, the format "{0}" returns the category alone.
            string format = Convert.ToString(Constants.Dictionary.LanguageDictionary?[isBlocked ? "TrackingAttemptBlockedHeader" : "TrackingAttemptDetectedHeader"]);
            return string.Format(string.IsNullOrEmpty(format) ? "{0}" : format, category);
        }

        /// <summary>
        /// The names carry no ".exe", as Process.GetProcessesByName expects.
        /// </summary>
        private static readonly Dictionary<AllowedBrowsers, string> processNames = new Dictionary<AllowedBrowsers, string>
        {
            { AllowedBrowsers.GoogleChrome, "chrome" },
            { AllowedBrowsers.MozillaFirefox, "firefox" },
            { AllowedBrowsers.Opera, "opera" },
            { AllowedBrowsers.InternetExplorer, "iexplore" },
            { AllowedBrowsers.MicrosoftEdge, "msedge" }
        };

        /// <summary>
        /// True when the browser runs; processToKill is its process name and message the question
        /// to close it.
        /// </summary>
        public bool IsBrowserAlreadyRunning(AllowedBrowsers browser, out string processToKill, out string message)
        {
            // A browser missing from processNames makes the indexer throw KeyNotFoundException.
            processToKill = processNames[browser];
            string format = Convert.ToString(Constants.Dictionary.LanguageDictionary?["BrowserNeedsToClose"]);
            // With no dictionary entry the message is only the browser's display name.
            message = string.Format(string.IsNullOrEmpty(format) ? "{0}" : format, GetBrowserDisplayName(browser));
            // Any process with that name counts, whatever window it has or none.
            return Process.GetProcessesByName(processToKill).Length > 0;
        }

        public void KillProcess(string processName)
        {
            // Every process with the name is ended in turn; each Kill waits up to five seconds for
            // that process to exit before the next one.
            foreach (Process process in Process.GetProcessesByName(processName))
            {
                try
                {
                    process.Kill();
                    process.WaitForExit(5000);
                }
                catch (Exception ex) when (ex is InvalidOperationException || ex is System.ComponentModel.Win32Exception)
                {
                    // A process that has already exited or cannot be ended is logged and skipped,
                    // so the loop goes on to the others.
                    Helper.WriteLogEntries(ex, "TalneniaHelper => KillProcess");
                }
            }
        }

        public string GetBrowserDisplayName(AllowedBrowsers browser)
        {
            switch (browser)
            {
                case AllowedBrowsers.GoogleChrome: return BrowsersStatic.Chrome;
                case AllowedBrowsers.MozillaFirefox: return BrowsersStatic.Firefox;
                case AllowedBrowsers.Opera: return BrowsersStatic.Opera;
                case AllowedBrowsers.InternetExplorer: return BrowsersStatic.IE;
                // Every value other than the four named ones maps to the Edge name, not only
                // MicrosoftEdge.
                default: return BrowsersStatic.Edge;
            }
        }

        /// <summary>
        /// Scheduled cookie clearing from the settings: on or off, every how many hours, and per
        /// browser.
        /// </summary>
        public CookieClearScheduler GetCookieClearSchedulerParam()
        {
            // SchedulerString is passed on unparsed; the first-run value stored by EnsureDBEntries
            // is "168".
            return new CookieClearScheduler
            {
                IsSchedulerOn = IsTrue(ConfigKey.EnabledSchedCookieClearing),
                SchedulerString = configKeyHelper.GetAppValue(ConfigKey.ClearCookiesInterval),
                IsChromeSchedulerEnabled = IsTrue(ConfigKey.ScheduleClearCookiesCH),
                IsFirefoxSchedulerEnabled = IsTrue(ConfigKey.ScheduleClearCookiesFF),
                IsOperaSchedulerEnabled = IsTrue(ConfigKey.ScheduleClearCookiesOpera),
                IsIESchedulerEnabled = IsTrue(ConfigKey.ScheduleClearCookiesIE),
                IsEdgeSchedulerEnabled = IsTrue(ConfigKey.ScheduleClearCookiesEdge)
            };
        }

        public void DisableCookieClearingScheduler()
        {
            // Only the main switch is turned off; the interval and the per-browser flags stay as
            // stored.
            configKeyHelper.Update(ConfigKey.EnabledSchedCookieClearing, "false");
        }

        /// <summary>
        /// Opens Firefox on the PG extension (its file is in config FF_PluginPath).
        /// </summary>
        public void OpenFirefoxWithExtensionPage()
        {
            // The stored path is wrapped in quotes so a path with spaces stays one argument.
            Process.Start("firefox.exe", "\"" + configKeyHelper.GetAppValue(ConfigKey.FFPluginPath) + "\"");
        }

        /// <summary>
        /// Removes the tracking attempts older than a year.
        /// </summary>
        public void ClearOldEllaLioEntires()
        {
            // The cutoff is the local time one year back, e.g. a call at noon removes the attempts
            // before noon of the same day a year earlier.
            new talneniaEntriesHelper().DeleteTrackingBefore(DateTime.Now.AddYears(-1));
        }

        /// <summary>
        /// The extension is in the browser's profile; Internet Explorer and Edge need none.
        /// </summary>
        public bool IsExtensionInstalledForBrowser(AllowedBrowsers browser, string extensionId)
        {
            switch (browser)
            {
                case AllowedBrowsers.GoogleChrome:
                    // Chrome and Opera count as having the extension when an Extensions subfolder
                    // named after the id exists in their profile.
                    return Directory.Exists(Path.Combine(BrowserFingerprinting.ChromeProfileFolder, "Extensions", extensionId));
                case AllowedBrowsers.Opera:
                    return Directory.Exists(Path.Combine(BrowserFingerprinting.OperaProfileFolder, "Extensions", extensionId));
                case AllowedBrowsers.MozillaFirefox:
                    string profile = bfp.FirefoxProfileFolder();
                    // Firefox needs a profile and an .xpi file named after the id in its
                    // extensions folder; no profile gives false.
                    return profile != null && File.Exists(Path.Combine(profile, "extensions", extensionId + ".xpi"));
                default:
                    // Every other browser counts as having the extension.
                    return true;
            }
        }

        public bool IsBrowserExtensionEnabled(AllowedBrowsers browser, string extensionId)
        {
            switch (browser)
            {
                case AllowedBrowsers.GoogleChrome: return bfp.IsChromeExtensionEnabled(extensionId);
                case AllowedBrowsers.Opera: return bfp.IsOperaExtensionEnabled(extensionId);
                case AllowedBrowsers.MozillaFirefox: return bfp.IsFirefoxExtensionEnabled(extensionId);
                // Browsers without an extension count as enabled.
                default: return true;
            }
        }

        /// <summary>
        /// Opens the address in the default browser.
        /// </summary>
        public void LaunchBrowserForSearch(string url)
        {
            // UseShellExecute lets the system open the address with its default handler; without
            // it, a URL would be started as if it were a program file.
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }

    public static class AllowedBrowsersExtensions
    {
        /// <summary>
        /// The PG extension's id in the browser; Internet Explorer and Edge have none.
        /// </summary>
        public static string GetExtensionID(this AllowedBrowsers browser)
        {
            switch (browser)
            {
                // Each browser with an extension maps to the ConfigKey constant named for its id.
                case AllowedBrowsers.GoogleChrome: return ConfigKey.ChromeExtensionID;
                case AllowedBrowsers.MozillaFirefox: return ConfigKey.FirefoxExtensionID;
                case AllowedBrowsers.Opera: return ConfigKey.OperaExtensionID;
                // Every other browser gets the empty string.
                default: return string.Empty;
            }
        }
    }
}
