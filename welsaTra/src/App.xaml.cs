using System;
using System.Collections.ObjectModel;
using System.Threading;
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

        /// <summary>
        /// The dashboard's foreground event, held for the life of the app so a later start finds it.
        /// </summary>
        private EventWaitHandle setForeground;

        private void OnStartup(object sender, StartupEventArgs e)
        {
            // One instance: a second start brings the running one forward and ends.
            bool createdNew;
            setForeground = new EventWaitHandle(false, EventResetMode.AutoReset, "PG-GLOBAL_SetForeground", out createdNew);
            if (!createdNew)
            {
                setForeground.Set();
                Shutdown();
                return;
            }
            Args = e.Args;
            Options = InstallerLanguage();
            // Only the English texts ship; every language reads them.
            languageDictionary = new ResourceDictionary { Source = new Uri("pack://application:,,,/PrivacyGuardianApplication;component/Languages/English.xaml") };
            Constants.Dictionary.LanguageDictionary = languageDictionary;

            // An icon kept in the resources is never Loaded, so it is created here, before the
            // dashboard shows balloons; it becomes visible once the dashboard has loaded.
            var trayIcon = (Hardcodet.Wpf.TaskbarNotification.TaskbarIcon)Resources["NotifyIcon"];
            trayIcon.ForceCreate(false);
            var dashboard = new TalneniaDashboard();
            MainWindow = dashboard;
            // The window closes to the tray; a double-click on the tray icon brings it back.
            trayIcon.TrayMouseDoubleClick += (s, args) =>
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
