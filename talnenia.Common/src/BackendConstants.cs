/*
 * Collects the backend service and download endpoints and the telemetry protocol version as public
 * static fields. WebUpdate_Request_URL is a composite-format template taking three positional
 * arguments, and WebUpdate_Redirect_URL takes six. Callers fill them with string.Format in
 * placeholder order, and a missing argument throws FormatException.
 */
namespace talnenia.Common
{
    // Backend constants for URLs
    public static class BackendConstants
    {
        public static string Hints_Toaster_URL = @"http://svc.vendor.example/__svc/Hints/hintsandtips.ashx";
        public static string Email_URL = @"http://svc.vendor.example/__svc/sbv/WholeHome.ashx";
        public static string BugReport_URL = @"http://errors.vendor.example/__svc/sbv/ProductBugReport.ashx";
        public static string Telemetry_URL = @"http://203.0.113.10/__svc/SMScan/tminsert.ashx";
        public static string DS_LinuxISO_URL = @"http://download.vendor.example/ds/4/en/images/dsUSB.ima";
        public static string TUD_Upload_URL = @"http://svc.vendor.example/__svc/sbv/TUDInsert.ashx";
        public static string Install_Record_URL = @"http://svc.vendor.example/__svc/installer/record.aspx";
        public static string Uninstall_Record_URL = @"http://svc.vendor.example/__svc/sbv/Uninstall.ashx";
        public static string WebUpdate_Request_URL = @"http://svc.vendor.example/__svc/installer/getpageconfig.aspx?p={0}&b={1}&v={2}";
        public static string WebUpdate_Redirect_URL = @"http://www.vendor.example/redirect/process.aspx?pg={0}&p={1}&b={2}&locale={3}&doi=0&appver={4}&bits={5}";

        // Smart Scanner ini files
        public static string TUDFile_URL = @"http://download.vendor.example/sm/supertuds/TUD.cab";
        /// <summary>
        /// These name fixed INI and CAB files. AVEngineURL ends in a slash, so a file name can be
        /// appended directly.
        /// </summary>
        public static string TUDsIniURL = @"http://download.vendor.example/sm/supertuds/TUD.ini";
        public static string AVDefsURL = @"http://download.vendor.example/ss/v2c/control/ssdefs.ini";
        public static string AVEngineURL = @"http://download.vendor.example/ss/v2c/engine/6.2.0/";

        public static string PGInstallerSetup_URL = @"";

        // Telemetry
        public static int TelemetryProtocolVersion = 1;
    }
}
