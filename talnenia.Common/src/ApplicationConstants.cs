using System.Collections.Generic;

namespace talnenia.Common
{
    /// <summary>
    /// Every static field here is set once, in textual order, when the class is first used. Each
    /// field must stay below the fields it reads. If ProductType moved above the catalog Guids, its
    /// keys would hold default values. If ApplicationIdList moved above EntitlementRootPath or
    /// MELBETIX_Version, those entries would get null.
    /// </summary>
    public static class ApplicationConstants
    {
        /// <summary>
        /// Default Absolute URL End Point to interact with Entitlement, ECOM Response, Mifi Auth.
        /// </summary>
        public static string EntitlementServiceHost = "svc.entitlements.example/__svc/EntitlementService";

        /// <summary>
        /// Window position key name.
        /// </summary>
        public static string APWindowPosition = "APWindowPosition";

        /// <summary>
        /// This product id is generated from Active.com product catalog for Phonenix 360
        /// </summary>
        public static System.Guid MELBETIX_ApplicationId = new System.Guid("F6EC5BC3-D8EC-45E3-8218-BB63E9B36D6C");

        /// <summary>
        /// This product id is generated from Active.com product catalog for System Mechanic
        /// </summary>
        public static System.Guid SMX_ApplicationId = new System.Guid("6B79DA8B-3832-4591-A523-F958682D26EB");

        /// <summary>
        /// This product id is generated from Active.com product catalog for Privacy Guardian
        /// </summary>
        public static System.Guid PG_ApplicationId = new System.Guid("BF87F2E4-E140-42ED-B9F0-4FA2C2E6683F");

        /// <summary>
        /// This product id is generated from Active.com product catalog for Malware Killer
        /// </summary>
        public static System.Guid MK_ApplicationId = new System.Guid("8F8941C3-2A41-4220-99C7-8555990A09C2");

        /// <summary>
        /// This product id is generated from Active.com product catalog for Norton Utility
        /// </summary>
        public static System.Guid NU_ApplicationId = new System.Guid("BF5F12A5-6C7E-4DF6-947A-466224844C40");
        /// <summary>
        /// Uniquely identifies Phoenix360 Application Product
        /// </summary>
        public static string Phoenix360ProductId = "a50de83f-efec-48d0-b4dc-3e98620fc509";

        /// <summary>
        /// Uniquely identifies SMX Application Product
        /// </summary>
        public static string SystemMechanicProductId = "88A8C50E-B46F-4067-B6D0-771DC3CCD0BE";

        /// <summary>
        /// Uniquely identifies Malware Killer Application Product
        /// </summary>
        public static string MalwareKillerProductId = "58737E36-3C4D-4F79-A3E6-A7934B903EED";

        /// <summary>
        /// Uniquely identifies Privacy Guardian Application Product
        /// </summary>
        public static string PrivacyGuardianProductId = "63CC3745-CAE3-4D1B-BCF3-9996753617B6";

        /// <summary>
        /// Uniquely identifies the e-commerce account of the Application Products
        /// </summary>
        public static string talneniaECommId = "11A12794-499E-4FA0-A281-A9A9AA8B2685";

        /// <summary>
        /// Version of System Mechanic
        /// </summary>
        public static string SMX_Version = "18.5.1.0";

        /// <summary>
        /// Version of Privacy Guardian
        /// </summary>
        public static string PG_Version = "1.0.7.0";

        /// <summary>
        /// Version of Malware Killer
        /// </summary>
        public static string MK_version = "1.0.0.0";

        /// <summary>
        /// Version of Norton Utility
        /// </summary>
        public static string NU_version = "1.0.0.0";

        /// <summary>
        /// Version of Phoenix 360
        /// </summary>
        static string MELBETIX_Version = "2.2.0.0";

        /// <summary>
        /// This registry root path will be used as subkey for multiple product. Instead of hardcoding for all products new tone is the answer
        /// </summary>
        public static string AppRegistryRootPath = @"Software\" + TalneniaFolderPaths.CompanyNameFolder;
        /// <summary>
        /// The trailing backslash lets a product folder be appended directly, giving for example
        /// "Software\Phoenix360\entinf\" + CommonConstants.PrivacyGuardian. The Phoenix 360 entry
        /// appends nothing, so its registry path is this root with the backslash kept. These paths
        /// have no hive, so callers pick the registry hive.
        /// </summary>
        public static string EntitlementRootPath = @"Software\" + TalneniaFolderPaths.CompanyNameFolder + @"\entinf\";

        /// <summary>
        /// Privacy Guardian Trial disable for single device catalog id
        /// </summary>
        public static System.Guid PTPrivacyGuardian = new System.Guid("1E38E75F-AC2C-4B27-ADA5-C0EA08862383");
        /// <summary>
        /// Privacy Guardian Trial catalog id
        /// </summary>
        public static System.Guid PTPrivacyGuardianTrial = new System.Guid("591E922D-410E-4702-89BD-9A97EF970D18");
        
        /// <summary>
        /// Privacy Guadian Free catalog id
        /// In some places it considered as Privacy Guadian so retaining this catalog id.
        /// </summary>
        public static System.Guid PTPrivacyGuardianFree = new System.Guid("63CC3745-CAE3-4D1B-BCF3-9996753617B6");
        /// <summary>
        /// Privacy Guardian Elite subscription id
        /// </summary>
        public static System.Guid PTPrivacyGuardianElite = new System.Guid("B9C52EC8-8186-4582-8ED8-447797339D66");

        /// <summary>
        /// SM Pro Trial subscription id
        /// </summary>
        public static System.Guid PTSMProTrial = new System.Guid("D9762817-3BB7-4CA8-8716-1AF8E7EC2929");

        /// <summary>
        /// SM Standard Trial subscription id
        /// </summary>
        public static System.Guid PTSMStdTrial = new System.Guid("3434AE99-1861-4E45-9288-BE1940919498");

        /// <summary>
        /// Dictionary for retrieving Purchase Type of Privacy Guardian
        /// Valid Trial (ProductCatId) is 2 (PGTrial)
        /// Valid Free is 1 (PGFree)
        /// </summary>
        public static Dictionary<System.Guid, int> ProductType = new Dictionary<System.Guid, int>()
        {
            {PTPrivacyGuardianFree, 1},
            {PTPrivacyGuardianTrial, 2},
            //SMX catalog id
            {PTSMProTrial, 2},
            {PTSMStdTrial, 2} 
        };

        /// <summary>
        /// Dictionary to get Application Details
        /// </summary>
        public static Dictionary<string, ApplicationInfo> ApplicationIdList = new Dictionary<string, ApplicationInfo>()
        {
            { TalneniaFolderPaths.Phoenix360ExecutableName,  new ApplicationInfo()
                                                            {
                                                                ExecutableName = TalneniaFolderPaths.Phoenix360ExecutableName,
                                                                ApplicationDisplayName = "Phoenix 360",
                                                                ApplicationId = MELBETIX_ApplicationId,
                                                                AppFolderName = CommonConstants.P360ActivePanel,
                                                                TalneniaRegistryPath = EntitlementRootPath +"",
                                                                UninstallRegPath = SmartUpdaterConstants.P360UninstallGUID ,
                                                                Version=MELBETIX_Version,
                                                                IsSDKRequired = false,
                                                                ECommId = talneniaECommId.ToUpper(),
                                                                ProductId = Phoenix360ProductId.ToUpper()
                                                            }
            },

            { TalneniaFolderPaths.SystemMechanicExecutableName,  new ApplicationInfo()
                                                             {
                                                                ExecutableName = TalneniaFolderPaths.SystemMechanicExecutableName,
                                                                ApplicationDisplayName = "System Mechanic",
                                                                ApplicationId = SMX_ApplicationId,
                                                                AppFolderName = CommonConstants.SystemMechanic,
                                                                TalneniaRegistryPath = EntitlementRootPath+CommonConstants.SystemMechanic,
                                                                UninstallRegPath = SmartUpdaterConstants.SMUninstallGUID,
                                                                Version=SMX_Version,
                                                                IsSDKRequired = true,
                                                                ECommId = talneniaECommId.ToUpper(),
                                                                ProductId = SystemMechanicProductId.ToUpper()
                                                              }
            },

            { TalneniaFolderPaths.PrivacyGuardianExecutableName,new ApplicationInfo()
                                                             {
                                                                 ApplicationDisplayName = "Privacy Guardian",
                                                                 ExecutableName = TalneniaFolderPaths.PrivacyGuardianExecutableName,
                                                                 ApplicationId = PG_ApplicationId,
                                                                 ProductId = PrivacyGuardianProductId.ToUpper(),
                                                                 ECommId = talneniaECommId.ToUpper(),
                                                                 AppFolderName = CommonConstants.PrivacyGuardian,
                                                                 TalneniaRegistryPath =EntitlementRootPath+CommonConstants.PrivacyGuardian,
                                                                 UninstallRegPath = CommonConstants.PrivacyGuardian,
                                                                 Version=PG_Version,
                                                                 IsSDKRequired = false
                                                             }
            },

            { TalneniaFolderPaths.MalwareKillerExecutableName,  new ApplicationInfo()
                                                             {
                                                                ExecutableName = TalneniaFolderPaths.MalwareKillerExecutableName,
                                                                ApplicationDisplayName = "Malware Killer",
                                                                ApplicationId = MK_ApplicationId,
                                                                AppFolderName = CommonConstants.MalwareKiller,
                                                                TalneniaRegistryPath = EntitlementRootPath+CommonConstants.MalwareKiller,
                                                                UninstallRegPath = SmartUpdaterConstants.MKUninstallGUID,
                                                                Version=MK_version,
                                                                IsSDKRequired = false,
                                                                ECommId = talneniaECommId.ToUpper(),
                                                                ProductId = MalwareKillerProductId.ToUpper()
                                                              }
            }
        };
    }
}
