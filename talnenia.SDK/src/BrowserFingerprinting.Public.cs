/*
 * Clears browsers' stored data: cookie and history tables through SQLite, and files and folders on
 * disk. It also checks which browsers are registered and whether an extension is enabled in a
 * profile. It records fingerprint changes and reads the tracking and fingerprint reports through
 * the connection ConfigKeyHelper.Open returns, and it starts or stops the network filter. Chrome
 * and Opera profile folders are fixed paths under the local and roaming application data, while
 * the Firefox profile is looked up in profiles.ini. Browser databases are opened with pooling off,
 * so no connection is held once a call returns. GoogleChrome reads Chrome's History database
 * through the same Chrome profile folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using Microsoft.Data.Sqlite;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using NetfilterInterface;
using talnenia.SDK.Helper;
using talnenia.SDK.Model;

namespace talnenia.SDK
{
    public partial class BrowserFingerprinting
    {
        /// <summary>
        /// The trailing backslash lets an executable name be appended directly, as in App
        /// Paths\chrome.exe.
        /// </summary>
        private const string AppPathsKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\";

        /// <summary>
        /// Chrome's Default profile, in the local application data.
        /// </summary>
        internal static string ChromeProfileFolder
        {
            // Only the Default profile is covered; other Chrome profiles sit in sibling folders
            // under User Data.
            get { return Path.Combine(Helper.Helper.GetLocalAppDataPath(), "Google", "Chrome", "User Data", "Default"); }
        }

        /// <summary>
        /// Opera's profile, in the roaming application data.
        /// </summary>
        internal static string OperaProfileFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Opera Software", "Opera Stable"); }
        }

        private static string FirefoxFolder
        {
            // Firefox's profiles.ini sits in this folder, and relative profile paths are resolved
            // against it.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Mozilla", "firefox"); }
        }

        /// <summary>
        /// The default Firefox profile's folder in the roaming application data; null when there
        /// is none.
        /// </summary>
        internal string FirefoxProfileFolder()
        {
            string profile = ReadFirefoxProfile();
            // profiles.ini writes relative paths with '/', so they are converted before combining.
            // An absolute Path value is returned as it is, because Path.Combine drops the first
            // part when the second is rooted.
            return profile == null ? null : Path.Combine(FirefoxFolder, profile.Replace('/', Path.DirectorySeparatorChar));
        }

        #region Clearing browsing data

        public bool ClearChromeHistoryAndStoredData(List<BrowserAttribute> attributes)
        {
            // Each of these returns true whatever the clearing step does, unless that step throws.
            ClearChromeHistory(attributes);
            return true;
        }

        public bool ClearFirefoxHistoryAndStoredData(List<BrowserAttribute> attributes)
        {
            ClearFirefoxHistory(attributes);
            return true;
        }

        public bool ClearOperaHistoryAndStoredData(List<BrowserAttribute> attributes)
        {
            ClearOperaHistory(attributes);
            return true;
        }

        /// <summary>
        /// Internet Explorer and Edge share their stores, so both clear the same way.
        /// </summary>
        public bool ClearIEHistoryAndStoredData(List<BrowserAttribute> attributes)
        {
            ClearEdgeHistory(attributes);
            return true;
        }

        public bool ClearEdgeHistoryAndStoredData(List<BrowserAttribute> attributes)
        {
            ClearEdgeHistory(attributes);
            return true;
        }

        /// <summary>
        /// Deletes a file, or the files in a folder (and its subfolders, removed too, with
        /// includeSubfolders). The folder itself stays. Items that can't be deleted are skipped.
        /// </summary>
        private void DeleteFolderAndFile(string path, bool includeSubfolders)
        {
            // Cookie and history files are deleted without touching their attributes, so a
            // read-only file here is skipped.
            DeleteEntries(path, includeSubfolders, false);
        }

        /// <summary>
        /// As DeleteFolderAndFile, for the IE and Edge cookie stores, whose files may be hidden or
        /// read-only.
        /// </summary>
        private void DeleteFolderAndFileIE(string path, bool includeSubfolders)
        {
            DeleteEntries(path, includeSubfolders, true);
        }

        /// <summary>
        /// Works in this order: a file path is deleted on its own; a missing path does nothing; for
        /// a folder, its files go first, then, only with includeSubfolders, each subfolder is
        /// emptied recursively and removed.
        /// </summary>
        private static void DeleteEntries(string path, bool includeSubfolders, bool clearAttributes)
        {
            if (string.IsNullOrEmpty(path))
                return;
            // Trimming the separator lets a file path given with a trailing slash still match
            // File.Exists.
            path = path.TrimEnd('\\', '/');
            if (File.Exists(path))
            {
                DeleteFile(path, clearAttributes);
                return;
            }
            if (!Directory.Exists(path))
                return;
            foreach (string file in Directory.GetFiles(path))
                DeleteFile(file, clearAttributes);
            if (!includeSubfolders)
                return;
            foreach (string folder in Directory.GetDirectories(path))
            {
                // Recursion always passes true, because a subfolder can only be removed once
                // everything under it is gone.
                DeleteEntries(folder, true, clearAttributes);
                try
                {
                    // Directory.Delete is not recursive, so a subfolder that still holds a skipped
                    // file throws IOException here and stays.
                    Directory.Delete(folder);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    // Failures are logged only when StringConstants.debugLogging is set; otherwise
                    // they pass silently.
                    if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => DeleteEntries");
                }
            }
        }

        private static void DeleteFile(string file, bool clearAttributes)
        {
            try
            {
                if (clearAttributes)
                    File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => DeleteFile");
            }
        }

        private void ChromeHTTPCookieClear()
        {
            // Removes every row of the cookies table in whichever Chrome cookie database
            // CookieDatabase finds.
            ExecuteOnDatabase("Data Source=" + CookieDatabase(ChromeProfileFolder), "DELETE FROM cookies");
        }

        private void OperaHTTPCookieClear()
        {
            ExecuteOnDatabase("Data Source=" + CookieDatabase(OperaProfileFolder), "DELETE FROM cookies");
        }

        /// <summary>
        /// A Chromium profile's cookie database: Network\Cookies in current versions, else Cookies.
        /// </summary>
        internal static string CookieDatabase(string profileFolder)
        {
            string network = Path.Combine(profileFolder, "Network", "Cookies");
            // When neither file exists, the older Cookies path is returned, and ExecuteOnDatabase
            // then fails to open it.
            return File.Exists(network) ? network : Path.Combine(profileFolder, "Cookies");
        }

        /// <summary>
        /// Deletes the visits and the pages that are not bookmarked.
        /// </summary>
        private void DeleteFFPlacesDB(string connectionString)
        {
            // The two statements run in one command. The fk IS NOT NULL filter matters because NOT
            // IN against a list that contains NULL matches no row, which would leave every page in
            // place.
            ExecuteOnDatabase(connectionString, "DELETE FROM moz_historyvisits; DELETE FROM moz_places WHERE id NOT IN (SELECT fk FROM moz_bookmarks WHERE fk IS NOT NULL)");
        }

        private void DeleteFFCookiesDB(string connectionString)
        {
            ExecuteOnDatabase(connectionString, "DELETE FROM moz_cookies");
        }

        /// <summary>
        /// Runs the SQL on a browser's existing database (never creating one), holding no
        /// connection afterwards.
        /// </summary>
        private static void ExecuteOnDatabase(string connectionString, string sql)
        {
            // The builder keeps the caller's Data Source. ReadWrite mode makes Open throw
            // SqliteException instead of creating a missing file, and this method does not catch
            // it. Pooling off releases the file when the connection is disposed.
            var builder = new SqliteConnectionStringBuilder(connectionString) { Mode = SqliteOpenMode.ReadWrite, Pooling = false };
            // The caller may pass a path with backslashes; they are changed to the platform's
            // separator, which leaves the path unchanged on Windows.
            builder.DataSource = builder.DataSource.Replace('\\', Path.DirectorySeparatorChar);
            using (var connection = new SqliteConnection(builder.ToString()))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The default Firefox profile's Path from profiles.ini, e.g. "Profiles/abc.default": the
        /// profile an [Install...] section names (Firefox 67 and later), else the one marked
        /// Default=1, else the first; null when there is none.
        /// </summary>
        private string ReadFirefoxProfile()
        {
            string ini = Path.Combine(FirefoxFolder, "profiles.ini");
            if (!File.Exists(ini))
                return null;
            string firstPath = null, defaultPath = null, installPath = null, currentPath = null;
            bool currentIsDefault = false, inInstall = false;
            // The extra "[" acts as a closing header, so the last section's Default=1 is still
            // noticed.
            foreach (string rawLine in File.ReadAllLines(ini).Concat(new[] { "[" }))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("["))
                {
                    // A section's Default=1 counts only once the whole section has been read, so
                    // Path= and Default=1 may appear in either order, and the first such section
                    // wins.
                    if (currentPath != null && currentIsDefault && defaultPath == null)
                        defaultPath = currentPath;
                    currentPath = null;
                    currentIsDefault = false;
                    // [Install...] sections hold Default= with a profile path rather than 1, so
                    // their lines are routed to the branch below.
                    inInstall = line.StartsWith("[Install", StringComparison.OrdinalIgnoreCase);
                }
                else if (inInstall && line.StartsWith("Default=", StringComparison.OrdinalIgnoreCase))
                {
                    // Substring(8) drops "Default=". Only the first install entry is kept. For
                    // example, with [Profile0] Path=Profiles/a, [Profile1] Path=Profiles/b and
                    // Default=1, and [InstallX] Default=Profiles/c, the result is Profiles/c;
                    // without the install section it is Profiles/b; without Default=1 as well it
                    // is Profiles/a.
                    installPath = installPath ?? line.Substring(8);
                }
                else if (line.StartsWith("Path=", StringComparison.OrdinalIgnoreCase))
                {
                    // Substring(5) drops "Path=". The first Path seen is kept as the last
                    // fallback.
                    currentPath = line.Substring(5);
                    firstPath = firstPath ?? currentPath;
                }
                else if (line.Equals("Default=1", StringComparison.OrdinalIgnoreCase))
                {
                    currentIsDefault = true;
                }
            }
            return installPath ?? defaultPath ?? firstPath;
        }

        #endregion

        #region Fingerprint protection

        public bool ObfuscateChromeFingerprint(string extensionId)
        {
            // && stops at the first false, so a change is recorded only when the browser is
            // registered and the extension is enabled; otherwise the result is false.
            return IsChromeBrowserInstalled() && IsChromeExtensionEnabled(extensionId) && RecordFingerprintChange("Chrome");
        }

        public bool ObfuscateFirefoxFingerprint(string extensionId)
        {
            return IsFirefoxBrowserInstalled() && IsFirefoxExtensionEnabled(extensionId) && RecordFingerprintChange("Firefox");
        }

        public bool ObfuscateOperaFingerprint(string extensionId)
        {
            return IsOperaBrowserInstalled() && IsOperaExtensionEnabled(extensionId) && RecordFingerprintChange("Opera");
        }

        /// <summary>
        /// Internet Explorer has no extension: it is protected through the tracking filter.
        /// </summary>
        public bool ObfuscateIEFingerprint(string extensionId)
        {
            return IsIEBrowserInstalled() && RecordFingerprintChange("IE");
        }

        public bool ObfuscateEdgeFingerprint(string extensionId)
        {
            return IsMicrosoftEdgeBrowserInstalled() && RecordFingerprintChange("Edge");
        }

        /// <summary>
        /// Adds a fingerprint change of the browser to the report.
        /// </summary>
        private static bool RecordFingerprintChange(string browser)
        {
            using (SqliteConnection connection = ConfigKeyHelper.Open())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "INSERT INTO UA_Intercept (InterceptDateTime, BrowserFor) VALUES ($time, $browser)";
                // The time is local and written with the invariant culture, so ParseTime, which
                // also uses the invariant culture, reads it back whatever the user's regional
                // settings are.
                command.Parameters.AddWithValue("$time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                command.Parameters.AddWithValue("$browser", browser);
                command.ExecuteNonQuery();
            }
            // Returns true whenever the insert does not throw.
            return true;
        }

        // The obfuscation lives in the browser's extension (or the filter for IE and Edge), so a
        // browser is back to its own fingerprint once protection is off: nothing is left to undo.
        public bool ChromeRestoreToDefault() { return true; }

        public bool FirefoxRestoreToDefault() { return true; }

        public bool OperaRestoreToDefault() { return true; }

        public bool IERestoreToDefault() { return true; }

        public bool EdgeRestoreToDefault() { return true; }

        /// <summary>
        /// Forgets the fonts folder that font obfuscation used (config Fonts_Path).
        /// </summary>
        public bool FontsRestoreToDefault()
        {
            // Stores an empty string under Fonts_Path through ConfigKeyHelper.Update.
            new ConfigKeyHelper().Update("Fonts_Path", string.Empty);
            return true;
        }

        #endregion

        #region Browsers and extensions

        public bool IsChromeBrowserInstalled() { return IsRegisteredApplication("chrome.exe"); }

        public bool IsFirefoxBrowserInstalled() { return IsRegisteredApplication("firefox.exe"); }

        public bool IsOperaBrowserInstalled() { return IsRegisteredApplication("opera.exe"); }

        public bool IsIEBrowserInstalled() { return IsRegisteredApplication("iexplore.exe"); }

        public bool IsMicrosoftEdgeBrowserInstalled()
        {
            // Edge counts as installed through either its App Paths entry or its package folder
            // under the local application data.
            return IsRegisteredApplication("msedge.exe")
                || Directory.Exists(Path.Combine(Helper.Helper.GetLocalAppDataPath(), "Packages", "Microsoft.MicrosoftEdge_8wekyb3d8bbwe"));
        }

        /// <summary>
        /// The browser's executable is registered under App Paths (for the machine or the user).
        /// </summary>
        private static bool IsRegisteredApplication(string executable)
        {
            // The machine hive is checked first, then the user's. Only the key's presence is
            // tested, not the path it holds.
            foreach (RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                using (RegistryKey key = root.OpenSubKey(AppPathsKey + executable))
                {
                    if (key != null)
                        return true;
                }
            }
            return false;
        }

        public bool IsChromeExtensionEnabled(string extensionId)
        {
            return IsEnabledInPreferences(Path.Combine(ChromeProfileFolder, "Preferences"), extensionId);
        }

        public bool IsOperaExtensionEnabled(string extensionId)
        {
            return IsEnabledInPreferences(Path.Combine(OperaProfileFolder, "Preferences"), extensionId);
        }

        /// <summary>
        /// Chromium keeps each extension under extensions.settings; state 0 means disabled.
        /// </summary>
        private static bool IsEnabledInPreferences(string preferencesFile, string extensionId)
        {
            try
            {
                // SelectToken returns null when the profile has no extensions.settings, and ?[ ]
                // then yields null instead of throwing.
                JToken extension = JObject.Parse(File.ReadAllText(preferencesFile)).SelectToken("extensions.settings")?[extensionId];
                // A missing state is read as 1, so a listed extension without a state counts as
                // enabled. A state of 0 makes this false.
                return extension != null && ((int?)extension["state"] ?? 1) != 0;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is Newtonsoft.Json.JsonException)
            {
                // A missing or locked Preferences file, or one that is not valid JSON, reads as
                // not enabled.
                return false;
            }
        }

        /// <summary>
        /// Firefox lists its add-ons in the default profile's extensions.json.
        /// </summary>
        public bool IsFirefoxExtensionEnabled(string extensionId)
        {
            string profile = FirefoxProfileFolder();
            if (profile == null)
                return false;
            try
            {
                string file = Path.Combine(profile, "extensions.json");
                JToken addons = JObject.Parse(File.ReadAllText(file))["addons"];
                // Only an entry with the exact id and active set to true counts. A missing active
                // flag counts as inactive.
                return addons != null && addons.Any(a => (string)a["id"] == extensionId && ((bool?)a["active"] ?? false));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is Newtonsoft.Json.JsonException)
            {
                // A missing extensions.json throws FileNotFoundException, an IOException, so it
                // also gives false.
                return false;
            }
        }

        #endregion

        #region Tracking filter and reports

        public bool RunTalneniaFilter()
        {
            // Returns whatever NetFilter reports.
            return NetFilter.Start();
        }

        public bool StopTalneniaFilter()
        {
            return NetFilter.Stop();
        }

        /// <summary>
        /// The latest tracking attempts, newest first, at most max.
        /// </summary>
        public List<TrackingDetails> GetPotentialTrackingAttempts(int max)
        {
            var list = new List<TrackingDetails>();
            using (SqliteConnection connection = ConfigKeyHelper.Open())
            using (SqliteCommand command = connection.CreateCommand())
            {
                // The highest Id is the newest row. SQLite treats a negative LIMIT as no limit, so
                // max = -1 returns every row, and max = 0 returns none.
                command.CommandText = "SELECT Id, Url, EntryDateTime, Category, TrackingScore, IsBlocked, BrowserFor FROM EllaLioEntries ORDER BY Id DESC LIMIT $max";
                command.Parameters.AddWithValue("$max", max);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(new TrackingDetails
                        {
                            Id = reader.GetInt64(0),
                            Url = reader.IsDBNull(1) ? null : reader.GetString(1),
                            TrackingDateTime = ParseTime(reader, 2),
                            CategoryType = reader.IsDBNull(3) ? null : reader.GetString(3),
                            TrackingScore = reader.IsDBNull(4) ? null : reader.GetString(4),
                            isBlocked = !reader.IsDBNull(5) && reader.GetInt64(5) != 0,
                            BrowserFor = reader.IsDBNull(6) ? null : reader.GetString(6)
                        });
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The latest fingerprint changes, newest first, at most max.
        /// </summary>
        public List<ObfuscationDetails> GetFingerprintChanges(int max)
        {
            var list = new List<ObfuscationDetails>();
            using (SqliteConnection connection = ConfigKeyHelper.Open())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT Id, BrowserFor, InterceptDateTime FROM UA_Intercept ORDER BY Id DESC LIMIT $max";
                command.Parameters.AddWithValue("$max", max);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(new ObfuscationDetails
                        {
                            Id = reader.GetInt64(0),
                            BrowserFor = reader.IsDBNull(1) ? null : reader.GetString(1),
                            ObfuscatedDateTime = ParseTime(reader, 2)
                        });
                    }
                }
            }
            return list;
        }

        private static DateTime ParseTime(SqliteDataReader reader, int column)
        {
            DateTime time;
            // A NULL or unparsable time becomes DateTime.MinValue rather than throwing.
            return !reader.IsDBNull(column) && DateTime.TryParse(reader.GetString(column), CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : DateTime.MinValue;
        }

        /// <summary>
        /// The operating system's name, version and architecture, e.g. "Microsoft Windows 10 Pro
        /// 10.0.19045 64-bit".
        /// </summary>
        public string GetMachineConfiguration()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT Caption, Version, OSArchitecture FROM Win32_OperatingSystem"))
                {
                    // Only the first operating-system object is used. A missing property adds
                    // nothing but its separating space.
                    foreach (ManagementBaseObject os in searcher.Get())
                        return os["Caption"] + " " + os["Version"] + " " + os["OSArchitecture"];
                }
            }
            catch (Exception ex)
            {
                // Any WMI failure is logged and falls through to the Environment-based text below.
                Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => GetMachineConfiguration");
            }
            // The fallback gives the version string plus the word size, e.g. "Microsoft Windows NT
            // 10.0.19045.0 64-bit".
            return Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit");
        }

        #endregion
    }

    /// <summary>
    /// Google Chrome's browsing history (the Default profile's History database).
    /// </summary>
    public class GoogleChrome
    {
        /// <summary>
        /// The addresses in the history, newest first; empty when there is no history.
        /// </summary>
        public List<string> GetHistory()
        {
            var urls = new List<string>();
            string file = Path.Combine(BrowserFingerprinting.ChromeProfileFolder, "History");
            if (!File.Exists(file))
                return urls;
            // ReadOnly mode leaves the History file unchanged, and pooling off releases it as soon
            // as the connection is disposed.
            var builder = new SqliteConnectionStringBuilder { DataSource = file, Mode = SqliteOpenMode.ReadOnly, Pooling = false };
            using (var connection = new SqliteConnection(builder.ToString()))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    // last_visit_time DESC puts the most recently visited address first.
                    command.CommandText = "SELECT url FROM urls ORDER BY last_visit_time DESC";
                    using (SqliteDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            urls.Add(reader.GetString(0));
                }
            }
            return urls;
        }
    }
}
