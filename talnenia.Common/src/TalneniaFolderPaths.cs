using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace talnenia.Common
{
    /// <summary>
    /// The explicit static constructor means the class is initialised on first access to any
    /// member, not earlier. All field initialisers run in textual order before the constructor
    /// body. Each Path.Combine field must stay below the fields it reads, because a null argument
    /// throws ArgumentNullException and makes the whole class unusable.
    /// </summary>
    public static class TalneniaFolderPaths
    {

        /// <summary>
        /// This runs after the field initialisers, so CompanyNameFolder is already set here.
        /// </summary>
        static TalneniaFolderPaths()
        {
            // A VendorName value already present, such as one inherited from a parent process, is
            // kept as it is.
            if (System.Environment.GetEnvironmentVariable("VendorName") == null)
            {
                // This sets the variable only in the current process. Child processes started
                // after this point inherit it.
                System.Environment.SetEnvironmentVariable("VendorName", CompanyNameFolder);
            }
        }

        /// <summary>
        /// Company name to be used. This has to get from all respective product parent folder not like hardcoding it.
        /// </summary>
       public static string CompanyNameFolder = "Phoenix360";

       /// <summary>
       /// Company name associated with Product
       /// </summary>
       public static string CompanyNameProduct = CommonConstants.SystemMechanic;

       /// <summary>
       /// Path to AppData folder
       /// </summary>
       public static string AppDataFolder = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CompanyNameFolder);

       /// <summary>
       /// Folder where the SDK stores it's data
       /// </summary>
       public static string SDKFolderPath = Path.Combine(AppDataFolder, "{97653814-8BC4-4439-BF04-07D054443D89}");

        /// <summary>
        /// Path where the app resides.
        /// This assumies the 3rd party application will be added to a folder called 3rdparty and 
        /// this dll will be placed in the current folder
        /// </summary>
        public static string AppLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// Executable name of all the applications that we will be utilizing this AC component utility.
        /// </summary>
        public static string SystemMechanicExecutableName = "systemmechanic.exe";

        /// <summary>
        /// Executable of Privacy Guardian
        /// </summary>
        public static string PrivacyGuardianExecutableName = "privacyguardianapplication.exe";

        /// <summary>
        /// Malware Killer executable 
        /// </summary>
        public static string MalwareKillerExecutableName = "zam.exe";

        /// <summary>
        /// Norton Utility executable.
        /// </summary>
        public static string NortonUtilityExecutableName = "nortonutility.exe";

        /// <summary>
        /// Active bridge executable
        /// </summary>
        public static string ActiveCommExecutableName = "activebridge.exe";

        /// <summary>
        /// This is the same file name as ActiveCommExecutableName, so a process lookup by either
        /// name finds the same executable.
        /// </summary>
        public static string ActiveSyncExecutableName = "activebridge.exe";

        /// <summary>
        /// MELBETIX Executable name used by uninstaller to monitor its process
        /// </summary>
        public static string Phoenix360ExecutableName = "phoenix360.exe";

        /// <summary>
        /// Path to TEMP Log Folder
        /// </summary>
        public static string TempLogFolderPath = Path.Combine(Path.GetTempPath(), CompanyNameFolder);

        /// <summary>
        /// This is worked out on each read. A 32-bit process on 64-bit Windows is redirected to the
        /// x86 Common Files folder, so both branches resolve to the same place there. For example,
        /// that is "C:\Program Files (x86)\Common Files\Phoenix360\ActiveCore".
        /// </summary>
        public static string ActiveCoreLocation
        {
            get
            {
                // check if process is 64 bit
                if (Environment.Is64BitProcess)
                {
                    // Path to active core location  
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), CompanyNameFolder, "ActiveCore");
                }
                else
                {
                    // Path to active core location  
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), CompanyNameFolder, "ActiveCore");
                }
            }
        }
        /// <summary>
        /// This sits under the user's temp folder, for example "%TEMP%\Phoenix360\data_backup".
        /// Only the path is built here. No folder is created.
        /// </summary>
        public static string BackupFolderPath = Path.Combine(TempLogFolderPath, "data_backup");
        /// <summary>
        /// The file lives inside BackupFolderPath, so it must stay declared below it.
        /// </summary>
        public static string LegacySettingsFile = Path.Combine(BackupFolderPath, "acsback.json");
        /// <summary>
        /// This shares the temp folder with the other logs, so each Windows user gets a separate
        /// file.
        /// </summary>
        public static string InstallLogFile = Path.Combine(TempLogFolderPath, "InstallLog.txt");
        /// <summary>
        /// The bare file name is kept apart from the full path and must be declared before
        /// FileWatcherFile, which combines it.
        /// </summary>
        public static string FileWatcherFileName = "InstallAction.txt";
        /// <summary>
        /// The result is for example "%TEMP%\Phoenix360\InstallAction.txt".
        /// </summary>
        public static string FileWatcherFile = Path.Combine(TempLogFolderPath, FileWatcherFileName);
    }
}
