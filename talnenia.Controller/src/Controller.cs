using System;
using System.Diagnostics;
using talnenia.Common;

namespace talnenia.Controller
{
    public enum LogCategory
    {
        Debug,
        Exception,
        Critical
    }

    public enum LogPriority
    {
        High,
        Medium,
        Low
    }

    /// <summary>
    /// The suite's central controller: logging through the hooks its host sets, and starting the
    /// products and the smart installer.
    /// </summary>
    public class Controller
    {
        private static readonly Lazy<Controller> lazy = new Lazy<Controller>(() => new Controller());

        public static Controller Instance { get { return lazy.Value; } }

        /// <summary>
        /// Receives every log line; nothing is logged until it is set.
        /// </summary>
        public static Action<string> ExternalLogger { get; set; }

        /// <summary>
        /// Receives the line and the exception of every exception logged.
        /// </summary>
        public static Action<string, Exception> ExternalExceptionLogger { get; set; }

        public static void Log(string message, LogCategory category, LogPriority priority)
        {
            ExternalLogger?.Invoke("[" + category + "][" + priority + "] " + message);
        }

        /// <summary>
        /// Logs the exception's message, or its full text with the stack trace when
        /// includeStackTrace is set.
        /// </summary>
        public static void Log(string method, Exception ex, LogCategory category = LogCategory.Exception, LogPriority priority = LogPriority.Medium, bool includeStackTrace = false)
        {
            ExternalExceptionLogger?.Invoke("[" + category + "][" + priority + "] " + method + ": " + (includeStackTrace ? ex.ToString() : ex.Message), ex);
        }

        /// <summary>
        /// Makes the named application the current one.
        /// </summary>
        public void Initialize(string applicationName)
        {
            AppProperties.Instance.SetApplicationInfo(applicationName);
        }

        /// <summary>
        /// Starts an application; with runAsAdmin the shell asks for elevation. Null when it could
        /// not start.
        /// </summary>
        public Process StartAnApp(string exePath, string args, bool runAsAdmin)
        {
            try
            {
                return Process.Start(new ProcessStartInfo(exePath, args)
                {
                    UseShellExecute = runAsAdmin,
                    Verb = runAsAdmin ? "runas" : "",
                    WorkingDirectory = System.IO.Path.GetDirectoryName(exePath) ?? ""
                });
            }
            catch (Exception ex)
            {
                Log(CommonUtil.GetCurrentMethodName(), ex);
                return null;
            }
        }

        /// <summary>
        /// Runs ActiveSync (ActiveBridge.exe) for the current application with the installer
        /// switches, e.g. "-installsm -asmode".
        /// </summary>
        public Process StartSmartInstaller(string args)
        {
            return StartAnApp(AppProperties.Instance.ActiveSyncExecutable,
                CommonConstants.AppExecutableName + " " + AppProperties.Instance.ExecutableName + " " + args, false);
        }
    }
}
