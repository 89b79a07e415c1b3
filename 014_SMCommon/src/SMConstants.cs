using System.IO;
using talnenia.Common;

namespace SMCommon
{
    public static class SMConstants
    {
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
