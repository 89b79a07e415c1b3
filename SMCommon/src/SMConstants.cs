using System.IO;
using talnenia.Common;

namespace SMCommon
{
    public static class SMConstants
    {
        public static string AppLocation = TalneniaFolderPaths.AppLocation;

        /// <summary>
        /// The engine's set-up tool beside the application, run with InstallAVEngine or
        /// UnInstallAVEngine.
        /// </summary>
        public static string SystemShieldDefsExecutableName = "SSDefs.exe";

        public static string InstallAVEngine = "/installengine";

        public static string UnInstallAVEngine = "/uninstallengine";

        public static string SSTrayAppProcessName = Path.GetFileNameWithoutExtension(TaskSchedulerConstants.SSActionExecutableName);

        /// <summary>
        /// The tool service, beside the application.
        /// </summary>
        public static string TalneniaToolServiceExe = Path.Combine(TalneniaFolderPaths.AppLocation, "TalneniaToolService.exe");

        /// <summary>
        /// Started as a COM local server.
        /// </summary>
        public static string TalneniaToolServiceArgs = "-Embedding";
    }
}
