/*
 * Starts reporter mode from the start-up arguments: routes controller logging to shared helpers,
 * exits unless two or more arguments arrive, and, when the first names the application executable,
 * records the second and sets the UI culture before showing the reporter window.
 */
using System;
using talnenia.Controller;
using System.Windows;

using talnenia.Common;
using System.Globalization;

namespace MELBETIX.ActiveBridge
{
    public class AReporterMode
    {
        public static void RunMode(StartupEventArgs e)
        {
            talnenia.Controller.Controller.ExternalLogger = CommonUtil.ExternalLog;
            talnenia.Controller.Controller.ExternalExceptionLogger = CommonUtil.ExternalExceptionLog;

            // With zero or one argument the process ends here with exit code 0, so e.Args[1] below
            // is always present.
            if (e.Args.Length <= 1)
            {
                Environment.Exit(0);
            }

            bool isExeStart = e.Args[0].Equals(CommonConstants.AppExecutableName, StringComparison.CurrentCultureIgnoreCase);
            string appExecutable = "";
            if (isExeStart)
            {
                appExecutable = e.Args[1].Trim();
            }

            // A non-matching first argument leaves this empty, skipping culture setup, though the
            // window still opens.
            if (!string.IsNullOrEmpty(appExecutable))
            {
                AppProperties.Instance.SetApplicationInfo(appExecutable);

                string strLang = talnenia.Common.Settings.AppData.Language;
                // An unset saved language falls back to English.
                if (string.IsNullOrEmpty(strLang))
                {
                    CultureManager.UICulture = new CultureInfo("en");
                }
                else
                {
                    CultureManager.UICulture = new CultureInfo(strLang);
                }
            }

            var controller = talnenia.Controller.Controller.Instance;
            var userDBController = talnenia.Controller.SQLite.UserDBController.Instance;
            var entitlementController = talnenia.Controller.EntitlementController.Instance;

            AReporterMainWindow mainWindow = new AReporterMainWindow();
            mainWindow.Show();
        }
    }
}
