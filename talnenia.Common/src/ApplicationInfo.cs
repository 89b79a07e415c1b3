/*
 * Maps an executable name to a fixed ApplicationInfo record and derives the per-application paths,
 * registry keys, installer command lines and scheduled-task names from it. ApplicationInfo is a
 * bag of public fields. AppProperties is a lazily created, process-wide singleton whose
 * SetApplicationInfo looks the record up in ApplicationConstants.ApplicationIdList. Call
 * SetApplicationInfo first: until a match is found, most accessors return null and folder-based
 * values fall back to TalneniaFolderPaths.CompanyNameFolder. Paths are rebuilt on every read, so
 * they follow later changes to the record or to TalneniaFolderPaths.
 */
using System;
using System.IO;

namespace talnenia.Common
{
    /// <summary>
    /// Class to hold all application specific information about applications that consumes this library.
    /// </summary>
    public class ApplicationInfo
    {
        // Name of the executable.
        public string ExecutableName;

        // Text to be displayed in UI - can be used for branding.
        public string ApplicationDisplayName;

        // Guid for the application to take mutex lock - mainly used to identify the app.
        public Guid ApplicationId;

        // Folder where the product resides under clientsoftware folder.
        public string AppFolderName;
        
        // Registry path c:\programdata\talnenia\<AppFolderName>
        public string TalneniaRegistryPath;

        // Registyr path for uninstaller information
        public string UninstallRegPath;

        // Version of Active Sync
        public string Version;

        // Ecomm id
        public string ECommId;

        public string ProductId;

        public bool IsSDKRequired;

        #region Constructor

        // Default constructor
        public ApplicationInfo()
        {
        }

        #endregion
    }

    /// <summary>
    /// Singleton holding the properties of the current application.
    /// </summary>
    public class AppProperties
    {
        #region Singleton Implementation

        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safe mode runs CreateInstance at most once, on the
        /// first read of Instance, even when threads race.
        /// </summary>
        private static readonly Lazy<AppProperties> lazy =
            new Lazy<AppProperties>(CreateInstance);

        public static AppProperties Instance { get { return lazy.Value; } }

        private static AppProperties CreateInstance()
        {
            return new AppProperties();
        }

        #endregion

        #region Instance members

        private ApplicationInfo applicationInfo;

        private string applicationFolderName = "";

        /// <summary>
        /// The name is lowercased before lookup, so "App.EXE" and "app.exe" use the same key. An
        /// unknown name changes nothing and keeps any earlier record. A null argument throws at
        /// ToLower.
        /// </summary>
        public void SetApplicationInfo(string executableName)
        {
            executableName = executableName.ToLower();

            if (ApplicationConstants.ApplicationIdList.ContainsKey(executableName))
            {
                ApplicationInfo = ApplicationConstants.ApplicationIdList[executableName];
                // This goes through the private setter. A null AppFolderName is stored as is, and
                // the getter's fallback later replaces it.
                ApplicationFolderName = ApplicationInfo?.AppFolderName;
            }
        }

        public ApplicationInfo ApplicationInfo
        {
            get { return applicationInfo; }
            set { applicationInfo = value; }
        }

        public string ApplicationFolderName
        {
            get
            {
                // Null or empty means no record supplied a folder, so the company folder is cached
                // in its place. AppDataFolder then becomes
                // CommonApplicationData\CompanyNameFolder\CompanyNameFolder.
                if (string.IsNullOrEmpty(applicationFolderName))
                {
                    applicationFolderName = TalneniaFolderPaths.CompanyNameFolder;
                }
                return applicationFolderName;
            }
            private set
            {
                applicationFolderName = value;
            }
        }

        public string ApplicationDisplayName => ApplicationInfo?.ApplicationDisplayName;

        /// <summary>
        /// This static shortcut forces creation of the singleton. It is null until
        /// SetApplicationInfo matches.
        /// </summary>
        public static string ApplicationName => Instance.ApplicationDisplayName;

        public string ExecutableName => ApplicationInfo?.ExecutableName;

        /// <summary>
        /// Unlike its neighbours, this has no null-conditional, and neither does IsSDKRequired.
        /// Read both only after SetApplicationInfo has found a record, or the null record is
        /// dereferenced.
        /// </summary>
        public Guid ApplicationId => ApplicationInfo.ApplicationId;

        public string RegistryPath => ApplicationInfo?.TalneniaRegistryPath;

        public string UninstallRegPath => ApplicationInfo?.UninstallRegPath;

        public string Version => ApplicationInfo?.Version;

        public bool IsSDKRequired => ApplicationInfo.IsSDKRequired;

        public string AppDataFolder
            =>
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), TalneniaFolderPaths.CompanyNameFolder,
                    ApplicationFolderName);

        public string SDKProfilesFile
            => Path.Combine(TalneniaFolderPaths.SDKFolderPath, "Config", "profiles.dat");

        public string DSLinuxISOFile
            => Path.Combine(TalneniaFolderPaths.SDKFolderPath, "Common", "dsUSB.ima");

        public string LogsFolder
            =>
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), TalneniaFolderPaths.CompanyNameFolder,
                    "logs");
        
        public string AppLogFile => Path.Combine(LogsFolder, "Pheonix360-Log.txt");
        
        /// <summary>
        /// The folder name keeps updater logs of different applications apart in the shared logs
        /// folder. For example, folder "Foo" gives logs\Foo-ActiveCoreLog.txt.
        /// </summary>
        public string SmartUpdaterLogFile => Path.Combine(LogsFolder, ApplicationFolderName + "-ActiveCoreLog.txt");

        public string ActiveCoreFilesFolder
        {
            get
            {
                var path = TalneniaFolderPaths.ActiveCoreLocation;
                // An unset core location falls back to TalneniaFolderPaths.AppLocation.
                if (string.IsNullOrEmpty(path))
                {
                    path = TalneniaFolderPaths.AppLocation;
                }
                return path;
            }
        }

        public string ActiveBridgeExecutable => Path.Combine(ActiveCoreFilesFolder, "ActiveBridge.exe");

        public string ActiveSyncExecutable => Path.Combine(ActiveCoreFilesFolder, "ActiveBridge.exe");

        public string SmartUpdaterFolder
            =>
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), TalneniaFolderPaths.CompanyNameFolder,
                    "updater");

        public string DefsFolder => Path.Combine(SmartUpdaterFolder, "Defs");
        
        /// <summary>
        /// Builds Windows Installer arguments. With LogsFolder L and DefsFolder D, the result is
        /// /l*v "L\AVLog.txt" /i "D\avsdk5-2.msi" /qn /norestart: a verbose log, a silent install
        /// and no reboot. The quotes keep paths that contain spaces as single arguments.
        /// </summary>
        public string AVEngineInstallCommandLine => @"/l*v """ + LogsFolder + @"\" + CommonConstants.AVLogFile +
                                                    @""" /i """ + DefsFolder + @"\" + CommonConstants.AVEngineMSI +
                                                    @""" /qn /norestart";

        public string AVEngineUnInstallCommandLine => @"/quiet /x """ + DefsFolder + @"\" + CommonConstants.AVEngineMSI + @"""";

        /// <summary>
        /// Suffixing the folder name separates the tasks of different applications, e.g. folder
        /// "Foo" gives "ActiveSync-Foo".
        /// </summary>
        public string ActiveSyncScheduledTaskName => "ActiveSync-" + ApplicationFolderName;

        public string ActiveMessengerScheduledTaskName => "ActiveMessenger-" + ApplicationFolderName;

        public string ActiveReporterScheduledTaskName => "ActiveReporter-" + ApplicationFolderName;
        #endregion
    }
}
