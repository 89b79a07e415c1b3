using System;
using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.Win32;
using welsaTra;
using welsaTra.ModelHelper;
using static welsaTra.ModelHelper.EnumHelper;

namespace talnenia
{
    /// <summary>
    /// The PG application: loads the language dictionary and opens the dashboard as the main
    /// window (hidden in the tray with -minimizedBoot).
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The application's style dictionaries, gathered by the dashboard.
        /// </summary>
        public static Collection<ResourceDictionary> styleResources = new Collection<ResourceDictionary>();

        public TalneniaLanguages Options { get; private set; } = TalneniaLanguages.English;

        public ResourceDictionary languageDictionary { get; private set; }

        public string[] Args { get; private set; }

        private void OnStartup(object sender, StartupEventArgs e)
        {
            Args = e.Args;
            Options = InstallerLanguage();
            // Only the English texts ship; every language reads them.
            languageDictionary = new ResourceDictionary { Source = new Uri("pack://application:,,,/PrivacyGuardianApplication;component/Languages/English.xaml") };
            Constants.Dictionary.LanguageDictionary = languageDictionary;

            var dashboard = new TalneniaDashboard();
            MainWindow = dashboard;
            // The window closes to the tray; a double-click on the tray icon brings it back.
            ((Hardcodet.Wpf.TaskbarNotification.TaskbarIcon)Resources["NotifyIcon"]).TrayMouseDoubleClick += (s, args) =>
            {
                dashboard.Show();
                dashboard.WindowState = WindowState.Normal;
                dashboard.Activate();
            };
            ShutdownMode = ShutdownMode.OnExplicitShutdown;
            if (!dashboard.IsMinimizedAtStart && Array.IndexOf(Args, "-minimizedBoot") < 0)
                dashboard.Show();
        }

        /// <summary>
        /// The language the installer recorded (a Windows locale id), English when none or unknown.
        /// </summary>
        private static TalneniaLanguages InstallerLanguage()
        {
            foreach (string path in new[] { Constants.RegistryPath.UninstallTalneniaPath, Constants.RegistryPath.UninstallTalneniaPathWow64 })
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
                {
                    int language;
                    if (key != null && int.TryParse(Convert.ToString(key.GetValue(Constants.RegistryPath.InstallerLanguage)), out language)
                        && Enum.IsDefined(typeof(TalneniaLanguages), language))
                        return (TalneniaLanguages)language;
                }
            }
            return TalneniaLanguages.English;
        }
    }
}
