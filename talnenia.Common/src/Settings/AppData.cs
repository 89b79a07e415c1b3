using Microsoft.Win32;

namespace talnenia.Common.Settings
{
    /// <summary>
    /// Application settings shared by the processes of one application (the launcher and
    /// ActiveBridge, for example), kept in the current user's registry under the application's
    /// folder name. The key is worked out on each access, after SetApplicationInfo.
    /// </summary>
    public static class AppData
    {
        public static int ActivationErrorCode
        {
            get { return (int)(SettingsStore.Read("AppData", "ActivationErrorCode") ?? 0); }
            set { SettingsStore.Write("AppData", "ActivationErrorCode", value); }
        }

        /// <summary>
        /// The UI language name, such as "en"; empty when none is stored.
        /// </summary>
        public static string Language
        {
            get { return (string)SettingsStore.Read("AppData", "Language") ?? string.Empty; }
        }
    }

    internal static class SettingsStore
    {
        private static string KeyPath(string section)
        {
            return ApplicationConstants.AppRegistryRootPath + @"\" + AppProperties.Instance.ApplicationFolderName + @"\" + section;
        }

        public static object Read(string section, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath(section)))
            {
                return key?.GetValue(name);
            }
        }

        public static void Write(string section, string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath(section)))
            {
                key.SetValue(name, value);
            }
        }
    }
}
