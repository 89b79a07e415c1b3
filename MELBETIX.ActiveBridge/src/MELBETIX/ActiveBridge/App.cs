using System;
using System.Linq;
using System.Windows;
using talnenia.Common;

namespace MELBETIX.ActiveBridge
{
    /// <summary>
    /// ActiveBridge.exe. Of its modes this build holds the reporter: a start with -armode runs it,
    /// any other start ends at once.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            var app = new App();
            app.Startup += (sender, e) =>
            {
                if (e.Args.Contains(CommonConstants.ActiveReporterMode))
                    AReporterMode.RunMode(e);
                else
                    app.Shutdown();
            };
            app.Run();
        }
    }
}
