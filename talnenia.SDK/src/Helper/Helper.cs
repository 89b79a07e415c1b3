using System;
using System.IO;
using Microsoft.Win32;

namespace talnenia.SDK.Helper
{
    public class Helper
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// The user's local application data folder, with no trailing separator.
        /// </summary>
        public static string GetLocalAppDataPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).TrimEnd(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// The PG folder in the local application data: the settings store and the log.
        /// </summary>
        internal static string GetAppDataFolder()
        {
            return Path.Combine(GetLocalAppDataPath(), "PrivacyGuardian");
        }

        public static void WriteLogEntries(Exception ex, string where)
        {
            WriteLogEntries(ex.ToString(), where);
        }

        /// <summary>
        /// Appends a time-stamped line to the PG log; logging never throws.
        /// </summary>
        public static void WriteLogEntries(string message, string where)
        {
            try
            {
                string folder = Path.Combine(GetAppDataFolder(), "Log");
                lock (logLock)
                {
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, "PrivacyGuardian.log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + where + ": " + message + Environment.NewLine);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A value the installer stored in PG's uninstall key (HKLM, either registry view); null
        /// when absent.
        /// </summary>
        public static string ReadRegistryKey(string valueName)
        {
            foreach (RegistryView view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view).OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PrivacyGuardian"))
                {
                    object value = key?.GetValue(valueName);
                    if (value != null)
                        return Convert.ToString(value);
                }
            }
            return null;
        }

        /// <summary>
        /// The enum member of that name, ignoring case; throws for an unknown name.
        /// </summary>
        public static T GetEnumValueFromString<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }
    }

    public static class StringConstants
    {
        /// <summary>
        /// Logs the per-item failures of the browser clean-up; the app sets it from its own
        /// setting.
        /// </summary>
        public static bool debugLogging;

        public static class RegistryPath
        {
            public static readonly string UninstallTalneniaTimeVersionPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\PGTimenVersion";
        }
    }
}
