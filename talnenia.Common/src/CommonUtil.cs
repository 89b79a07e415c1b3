using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Win32;

namespace talnenia.Common
{
    /// <summary>
    /// Helpers shared by the suite: logging to the application's log file, processes, browsers, and
    /// the products' uninstall entries.
    /// </summary>
    public static class CommonUtil
    {
        // The browser keys and identifiers are those of Phoenix360.Constants.
        private const string DefaultWebBrowserRegPath = @"SOFTWARE\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice\";
        private const string DefaultWebBrowserRegPathWin7 = @"Software\Clients\StartMenuInternet\";
        private const string WebBrowserLocationsRegPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\";

        private static readonly object logLock = new object();

        /// <summary>
        /// Held for the life of the process once IsAppRunning has created it.
        /// </summary>
        private static Mutex appMutex;

        public static string GetCurrentMethodName([CallerMemberName] string methodName = "")
        {
            return methodName;
        }

        /// <summary>
        /// Appends a time-stamped line to AppProperties.AppLogFile. Logging never throws.
        /// </summary>
        public static void Log(string message, string source = "", string details = "")
        {
            try
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + (string.IsNullOrEmpty(source) ? "" : source + ": ") + message
                    + (string.IsNullOrEmpty(details) ? "" : " " + details);
                lock (logLock)
                {
                    Directory.CreateDirectory(AppProperties.Instance.LogsFolder);
                    File.AppendAllText(AppProperties.Instance.AppLogFile, line + Environment.NewLine);
                }
            }
            catch
            {
            }
        }

        public static void Log(string message, Exception ex)
        {
            Log(message + ": " + ex);
        }

        /// <summary>
        /// Log sink handed to the controller's ExternalLogger.
        /// </summary>
        public static void ExternalLog(string message)
        {
            Log(message);
        }

        /// <summary>
        /// Exception sink handed to the controller's ExternalExceptionLogger; the message already
        /// describes the exception.
        /// </summary>
        public static void ExternalExceptionLog(string message, Exception ex)
        {
            Log(message);
        }

        /// <summary>
        /// Creates the named mutex on the first call and keeps it. True when another process
        /// already owns it.
        /// </summary>
        public static bool IsAppRunning(string mutexName)
        {
            bool createdNew;
            appMutex = new Mutex(true, mutexName, out createdNew);
            return !createdNew;
        }

        /// <summary>
        /// The browser that handles http for the current user, from its ProgId, or from the
        /// Windows 7 StartMenuInternet key. Unknown when neither names a known browser.
        /// </summary>
        public static WebBrowsers GetDefaultWebBrowser()
        {
            string progId = ReadValue(Registry.CurrentUser, DefaultWebBrowserRegPath, "ProgId").ToLowerInvariant();
            if (progId.Contains("firefoxurl")) return WebBrowsers.FireFox;
            if (progId.Contains("chromehtml")) return WebBrowsers.Chrome;
            if (progId.Contains("operastable")) return WebBrowsers.Opera;
            if (progId.Contains("safari")) return WebBrowsers.Safari;
            if (progId.Contains("ie.http")) return WebBrowsers.IExplore;
            if (progId.Contains("appxq0fevzme2pys62n3e0fbqa7peapykr8v")) return WebBrowsers.MicrosoftEdge;

            string win7 = ReadValue(Registry.CurrentUser, DefaultWebBrowserRegPathWin7, "").ToLowerInvariant();
            if (win7 == "") win7 = ReadValue(Registry.LocalMachine, DefaultWebBrowserRegPathWin7, "").ToLowerInvariant();
            if (win7.Contains("firefox.exe")) return WebBrowsers.FireFox;
            if (win7.Contains("google chrome")) return WebBrowsers.Chrome;
            if (win7.Contains("iexplore.exe")) return WebBrowsers.IExplore;
            return WebBrowsers.Unknown;
        }

        /// <summary>
        /// The executable path registered under App Paths, or an empty string.
        /// </summary>
        public static string GetBrowserLocation(WebBrowsers browser)
        {
            string exe;
            switch (browser)
            {
                case WebBrowsers.Chrome: exe = "chrome.exe"; break;
                case WebBrowsers.FireFox: exe = "firefox.exe"; break;
                case WebBrowsers.Opera: exe = "opera.exe"; break;
                case WebBrowsers.MicrosoftEdge: exe = "msedge.exe"; break;
                case WebBrowsers.IExplore: exe = "iexplore.exe"; break;
                default: return string.Empty;
            }
            string location = ReadValue(Registry.LocalMachine, WebBrowserLocationsRegPath + exe, "");
            return location != "" ? location : ReadValue(Registry.CurrentUser, WebBrowserLocationsRegPath + exe, "");
        }

        /// <summary>
        /// Chrome: the extension folder in the local application data. Firefox: the extension file
        /// in one of the profiles of the roaming application data.
        /// </summary>
        public static bool IsByePassInstalled(WebBrowsers browser)
        {
            try
            {
                if (browser == WebBrowsers.Chrome)
                {
                    return Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CommonConstants.BP_CHROME_LOCATION));
                }
                if (browser == WebBrowsers.FireFox)
                {
                    string profiles = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), CommonConstants.BP_FF_LOCATION);
                    return Directory.Exists(profiles)
                        && Directory.GetDirectories(profiles).Any(p => Directory.GetFiles(p, CommonConstants.BP_FF_PLUGIN_NAME, SearchOption.AllDirectories).Length > 0);
                }
            }
            catch (Exception ex)
            {
                Log(GetCurrentMethodName(), ex);
            }
            return false;
        }

        /// <summary>
        /// Opens the url in the given browser when its location is known, otherwise lets the shell
        /// pick the default browser. Returns null for an empty url or when nothing started.
        /// </summary>
        public static Process StartBrowserProcess(string url, WebBrowsers browser = WebBrowsers.Default)
        {
            if (string.IsNullOrEmpty(url))
                return null;
            try
            {
                string location = GetBrowserLocation(browser);
                if (location != "")
                    return Process.Start(location, url);
                return Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Log(GetCurrentMethodName(), ex);
                return null;
            }
        }

        /// <summary>
        /// True when the product has an entry under CommonConstants.UninstallRegPath.
        /// </summary>
        public static bool IsProductInstalled(string productName, string uninstallKey)
        {
            using (RegistryKey key = OpenUninstallKey(uninstallKey))
            {
                return key != null;
            }
        }

        public static string GetInstalledProductPath(string productName, string uninstallKey)
        {
            using (RegistryKey key = OpenUninstallKey(uninstallKey))
            {
                return key?.GetValue("InstallLocation") as string ?? string.Empty;
            }
        }

        /// <summary>
        /// The DisplayVersion of the uninstall entry, or else the file version of the executable in
        /// its install location; null when neither is known.
        /// </summary>
        public static string GetExecutableVersion(string uninstallKey, string exeName)
        {
            using (RegistryKey key = OpenUninstallKey(uninstallKey))
            {
                if (key == null)
                    return null;
                string version = key.GetValue("DisplayVersion") as string;
                string exePath = Path.Combine(key.GetValue("InstallLocation") as string ?? "", exeName);
                if (string.IsNullOrEmpty(version) && File.Exists(exePath))
                    version = FileVersionInfo.GetVersionInfo(exePath).FileVersion;
                return version;
            }
        }

        /// <summary>
        /// Runs the executable and waits up to timeoutMinutes for it to end. Returns its exit code,
        /// or -1 when it could not start or did not end in time. Elevated runs go through the shell
        /// with the "runas" verb.
        /// </summary>
        public static int ExecuteProcess(string exe, string args, bool elevated, int timeoutMinutes)
        {
            try
            {
                var startInfo = new ProcessStartInfo(exe, args)
                {
                    UseShellExecute = elevated,
                    Verb = elevated ? "runas" : "",
                    WorkingDirectory = Path.GetDirectoryName(exe) ?? ""
                };
                using (Process process = Process.Start(startInfo))
                {
                    if (process == null || !process.WaitForExit(timeoutMinutes * 60 * 1000))
                        return -1;
                    return process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                Log(GetCurrentMethodName(), ex);
                return -1;
            }
        }

        /// <summary>
        /// Kills every process of that name (".exe" may be given or left out).
        /// </summary>
        public static void KillProcess(string processName)
        {
            foreach (Process process in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(processName)))
            {
                try
                {
                    process.Kill();
                }
                catch (Exception ex)
                {
                    Log(GetCurrentMethodName(), ex);
                }
            }
        }

        private static RegistryKey OpenUninstallKey(string uninstallKey)
        {
            string path = CommonConstants.UninstallRegPath + uninstallKey;
            foreach (RegistryView view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view).OpenSubKey(path);
                if (key != null)
                    return key;
            }
            return null;
        }

        private static string ReadValue(RegistryKey root, string path, string name)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(path))
                {
                    return key?.GetValue(name) as string ?? string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
