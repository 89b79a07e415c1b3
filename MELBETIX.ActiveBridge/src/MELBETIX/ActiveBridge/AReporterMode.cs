using System;
using talnenia.Controller;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using talnenia.Common;
using talnenia.Resources;
using System.Globalization;

using talnenia.Controller.SQLite;

namespace MELBETIX.ActiveBridge
{
    public class AReporterMode
    {
        public static void RunMode(StartupEventArgs e)
        {
            talnenia.Controller.Controller.ExternalLogger = CommonUtil.ExternalLog;
            talnenia.Controller.Controller.ExternalExceptionLogger = CommonUtil.ExternalExceptionLog;

            // Exits with code zero unless at least two arguments arrive, which also keeps the
            // later read of Args[1] in range.
            if (e.Args.Length <= 1)
            {
                Environment.Exit(0);
            }

            string cmdStr = "";
            for (int i = 0; i < e.Args.Length; i++)
            {
                cmdStr += e.Args[i] + ", ";
            }

            // Compared case-insensitively under the current culture.
            bool IsExeStart = (e.Args[0].Equals(CommonConstants.AppExecutableName, StringComparison.CurrentCultureIgnoreCase));
            string landingPage = "";
            if (IsExeStart)
            {
                landingPage = e.Args[1].Trim();
            }

            // Empty when the first argument is not the executable name or the second is blank; the
            // UI culture is then left unchanged.
            if (!string.IsNullOrEmpty(landingPage))
            {
                AppProperties.Instance.SetApplicationInfo(landingPage);

                string strLang = talnenia.Common.Settings.AppData.Language;
                // No stored language falls back to English.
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
