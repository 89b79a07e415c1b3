/*
 * Shared literal values for the product family: product names, named mutex and event identifiers,
 * registry roots, pipe names, command-line switches, scheduled-task settings and updater file
 * names. The three static classes hold only public static fields, initialized when each type is
 * first used. Nothing here computes anything, so correctness rests on every process and installer
 * using identical strings. Several values repeat across the classes and must change together.
 */
using System;

namespace talnenia.Common
{
    /// <summary>
    /// The product identifiers. The values in this class are immutable.
    /// </summary>
    public static class CommonConstants
    {
        #region General Constants

        public static string CompanyName = "Contoso Software, Inc.";

        public static string ApplicationName = "SystemMechanic";

        public static string SystemShield = "System Shield";

        public static string SystemMechanic = "SystemMechanic";

        public static string PrivacyGuardian = "PrivacyGuardian";

        public static string PGInstalledAppName = "PrivacyGuardianApplication";

        public static string MalwareKiller = "MalwareKiller";

        public static string SelsarexUtility = "SelsarexUtility";

        public static string MKInstalledAppName = "Zam";

        public static string ByePass = "ByePass";
        
        #endregion

        #region Constants for new services and clients

        public static string P360ActivePanel = "Phoenix360";

        public static string TaskRoot = @"\Phoenix360\";

        public static string ActivePanel = "ActivePanel";

        // Shared Global Events and Mutex 
        public static string ApplicationGuid = @"Global\{62E00C9A-F0A1-4A6E-AF91-A22FC33AA7BB}";

        /// <summary>
        /// Without the Global\ prefix, a mutex or event created under one of these names lives in
        /// the creating session's local namespace.
        /// </summary>
        public static string SSTrayAppGuid = @"{929C6857-65C1-4054-A9FA-E5100EA1D924}";

        public static string SystemShieldGuid = @"{1E5E7177-5156-4541-B8D5-B0C7E9064329}";

        public static string InstallerGuid = @"Global\{9EFB9C70-6CBC-4694-891A-3274C1401A34}";

        public static string ActiveBridgeApplicationName = "ActiveBridge";

        public static string ActiveBridgeApplicationGuid = @"Global\{1F5C6403-2AC7-4DA0-A879-1394E2A6308D}";

        public static string ActivePanelApplicationGuid = @"Global\{C40D1367-0828-4F6C-BA7D-9148D09D133C}";

        /// <summary>
        /// Every process that signals or waits on one of these events must use the identical name.
        /// </summary>
        public static string GLOBAL_ActiveBridgeLicensingEvent = "GLOBAL_ActiveBridgeLicensingEvent";

        public static string GLOBAL_UpdateStartedEvent = "GLOBAL_UpdateStartedEvent";

        public static string GLOBAL_ActivePanelRefreshEvent = "GLOBAL_ActivePanelRefreshEvent";

        public static string GLOBAL_ActivePanelPGRefreshEvent = "GLOBAL_ActivePanelPGRefreshEvent";

        public static string GLOBAL_ActivePanelBPRefreshEvent = "GLOBAL_ActivePanelBPRefreshEvent";

        /// <summary>
        /// Both paths end in a backslash so a subkey can be appended directly. For example,
        /// UninstallRegPath + SmartUpdaterConstants.P360UninstallGUID gives that product's
        /// uninstall key.
        /// </summary>
        public static string UninstallRegPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";

        public static string AutostartRegPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run\";

        // Names of Monitored apps
        public static string BP_CHROME_LOCATION = @"Google\Chrome\User Data\Default\Extensions\fogglclbbbcapemfbnfmhjhmcgjljoml";
        
        /// <summary>
        /// Like the Chrome entry above, this is a relative path with no root and needs a base
        /// folder before use.
        /// </summary>
        public static string BP_FF_LOCATION = @"Mozilla\Firefox\Profiles";

        public static string BP_FF_PLUGIN_NAME = "ed@talnenia.com.xpi";

        /// <summary>
        /// Both ends of a pipe must use exactly these names to connect.
        /// </summary>
        public static string WebPostingPipe = "SMXWebPostingPipe";

        public static string MessagingNamedPipe = "SMXMessagingPipe";

        // AntiVirus Engine related constants
        public static string AVLogFile = "AVLog.txt";

        public static string AVEngineMSI = "avsdk5-2.msi";

        /// <summary>
        /// Command-line switches compared against arguments. Most start with "-", while
        /// TaskSchedulerConstants.ActiveCareActionExecArgs uses "/".
        /// </summary>
        public static string AppExecutableName = "-appexecutable";

        public static string IsFree = "-isfree";
        
        public static int EmailValidationFailed = 11;
        
        public static int EmailMismatchErrorCode = 21;

        public static string ActiveSyncMode = "-asmode";

        public static string ActiveMessengerMode = "-ammode";

        public static string ActiveReporterMode = "-armode";

        public static string ActiveBrigdeFullAboutMode = "-abfullabout";

        public static string AutomationGuid = "{E9811111-0CF8-47B2-BCE7-F2874F23EB56}";

        #endregion
    }

    /// <summary>
    /// Repetition intervals are TimeSpans built from hours, so 20.0 gives 20:00:00.
    /// </summary>
    public static class TaskSchedulerConstants
    {
        // Update Task Scheduler
        public static string SmartUpdaterScheduledTaskDesc = "talnenia Active Sync product updater";

        public static TimeSpan SmartUpdaterScheduledTaskRepetitionInterval = TimeSpan.FromHours(20.0);

        /// <summary>
        /// These switches hold the same strings as the matching fields in SmartUpdaterConstants,
        /// and a change on one side must be mirrored on the other.
        /// </summary>
        public static string SchedulerCheckForUpdate = "-scheduler";

        public static string AppCheckForUpdate = "-appCheckForUpdate";

        public static string ManualCheckForUpdate = "-manualCheckForUpdate";

        // AntiVirus Defs Download Task Scheduler
        public static string AVDefsDownloadScheduledTaskName = @"talneniaAVDefsDownloader";

        public static string AVDefsDownloadScheduledTaskDesc = "talnenia SMX AntiVirus Definition downloader";

        public static TimeSpan AVDefsDownloadScheduledTaskRepetitionInterval = TimeSpan.FromHours(3.0);

        public static string AVDefs = "-avdefs";

        // TUDs Download Task Scheduler
        public static string TUDsDownloadScheduledTaskName = @"talneniaTUDsDownloader";

        public static string TUDsDownloadScheduledTaskDesc = "talnenia SMX Startup Optimizer Definition downloader";

        public static TimeSpan TUDsDownloadScheduledTaskRepetitionInterval = TimeSpan.FromHours(19.0);

        public static string TUDs = "-tuds";

        // ActiveCare Download Task Scheduler
        public static string ActiveCareScheduledTaskName = @"talneniaActiveCare";

        public static string ActiveCareScheduledTaskDesc = "talnenia SMX ActiveCare";

        public static string ActiveCareActionExecArgs = "/ActiveCare";

        public static TimeSpan ActiveCareScheduledTaskRepetitionInterval = TimeSpan.FromHours(2.0);

        public static TimeSpan ActiveCareIdleDuration = TimeSpan.FromHours(2.0);

        // Toaster Task Scheduler
        public static string ToasterScheduledTaskDesc = "Active Messenger";

        public static string ReporterScheduledTaskDesc = "Active Reporter";

        /// <summary>
        /// This is the same executable name that AppProperties.ActiveBridgeExecutable combines with
        /// the core files folder.
        /// </summary>
        public static string ToasterActionExecutableName = "ActiveBridge.exe";

        public static TimeSpan ToasterScheduledTaskRepetitionInterval = TimeSpan.FromHours(21.0);

        // SS Tray Task Scheduler
        public static string SSScheduledTaskName = @"talneniaSystemShield";

        public static string SSScheduledTaskDesc = "talnenia System Shield";

        public static string SSActionExecutableName = "SSTray.exe";

        /// <summary>
        /// FromHours(0.0) yields TimeSpan.Zero.
        /// </summary>
        public static TimeSpan SSScheduledTaskRepetitionInterval = TimeSpan.FromHours(0.0);
        
        // Governor Task Scheduler,
        public static string GovernorScheduledTaskName = @"talnenia Process Governor";
    }

    /// <summary>
    /// Holds the file names, uninstall keys, switches and mutex names that the update and install
    /// paths share.
    /// </summary>
    public static class SmartUpdaterConstants
    {
        // Updater Files
        public static string talneniaUpdaterFile = "Update.exe";

        public static string talneniaUpdaterAppFile = "SMUpdater.exe";

        public static string PGInstallerFile = "PGInstallerSetup.exe";

        public static string MKInstallerFile = "MKInstallerSetup.exe";

        public static string SMInstallerFile = "SMInstallerSetup.exe";

        public static string P360InstallerFile = "P360InstallerSetup.exe";

        // GUID to check applications are installed or not
        public static string MKUninstallGUID = @"{8F0CD7D1-42F3-4195-95CD-833578D45057}_is1";

        public static string SMUninstallGUID = @"{95129D61-FF52-4FA8-A403-3E31FC5D9696}";

        /// <summary>
        /// This holds the same GUID as SMUninstallGUID, so both checks read one uninstall key.
        /// </summary>
        public static string NUUninstallGUID = @"{95129D61-FF52-4FA8-A403-3E31FC5D9696}";

        public static string P360UninstallGUID = @"{AE251E8F-2A54-49D8-84CC-914D86A0A207}";

        // Batch Script to Update
        public static string InstallUpdateBatchScript = "InstallUpdate.bat";

        public static string ForceInstallUpdateBatchScript = "ForceInstallUpdate.bat";

        public static string SchedulerCheckForUpdate = "-scheduler";

        public static string AppCheckForUpdate = "-appCheckForUpdate";

        public static string ManualCheckForUpdate = "-manualCheckForUpdate";

        public static string TUDs = "-tuds";

        public static string PostUrlRequest = "-postUrlRequest";

        public static string Uninstall = "-uninstall";

        public static string InstallPG = "-installpg";

        public static string InstallMK = "-installmk";

        public static string InstallSM = "-installsm";

        public static string InstallBP = "-installbp";

        public static string InstallMELBETIX = "-installp360";

        // Values
        public static string PGInstalled = "PGInstalled";

        public static string MKInstalled = "MKInstalled";

        public static string SMInstalled = "SMInstalled";

        /// <summary>
        /// This is the same Global\ name as CommonConstants.ApplicationGuid, so both constants
        /// refer to one kernel object.
        /// </summary>
        public static string SMAppGuid = @"Global\{62E00C9A-F0A1-4A6E-AF91-A22FC33AA7BB}";

        public static string SmartUpdaterGuid = @"Global\{F64F9C3F-2C14-4693-9CBF-61932B6ABC68}";

        public static double UpdateWaitTime = 600000;
    }
}
