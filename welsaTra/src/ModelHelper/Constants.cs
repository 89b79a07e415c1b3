/*
 * Central static store for the app: fixed registry paths, value and setting names, browser
 * identifiers and schedule timings, alongside a few writable fields that hold run-time state such
 * as the licence tier, app-data folders, an open registry key and the loaded language dictionary.
 * IPMHelper uses several groups together: it seeds IPMConfig.IPMRule, gates messages on
 * ApplicationConst.License and IPMConfig.ALlowedLanguages, reads and writes the IPMConfig value
 * names under RegistryPath.UninstallTalneniaTimeVersionPath, and pulls message text from
 * Dictionary.LanguageDictionary. Fields that are not readonly can be reassigned anywhere, so their
 * values depend on what ran first.
 */
using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows;
using static welsaTra.ModelHelper.EnumHelper;

namespace welsaTra.ModelHelper
{
    public static class Constants
    {
        /// <summary>
        /// Not readonly, so it can be switched at run time; it starts false.
        /// </summary>
        public static bool debugLogging = false;

        public static class IPMConfig
        {
            /// <summary>
            /// Shared, ordered list of in-product messages, null until IPMHelper's constructor
            /// fills it; the stored freemiumIPMSeen count is used as an index into it, so list
            /// order, not each model's ID, decides which message comes next.
            /// </summary>
            public static List<IPMModel> IPMRule;

            /// <summary>
            /// Windows locale IDs compared with the InstallerLanguage registry value. Each one
            /// matches an TalneniaLanguages member.
            /// </summary>
            public static readonly List<int> ALlowedLanguages = new List<int> { 1033, 1031, 1036, 1041 }; // English, German, French, Japanese
            /// <summary>
            /// SyncIPMTimer uses this delay when epochForNextIPM is missing or already past, so an
            /// overdue message fires one minute after syncing rather than at once.
            /// </summary>
            public static readonly int AfterWait = 60; // 60 seconds (1 minute)
            /// <summary>
            /// Same value as SecondsForNext on the first rule that IPMHelper seeds (ID 2).
            /// </summary>
            public static readonly int FirstIPMWait = 64800; // 64800 = 18 hours
            /// <summary>
            /// Retry delay that IpmExecute's catch passes to UpdateTimer after a failed tick.
            /// </summary>
            public static readonly int ExceptionWait = 300; // 300 seconds (5 minutes)
            /// <summary>
            /// UpdateTimer compares ExceptionTry with this using &lt;=, so the timer keeps being
            /// re-armed for counts 0 to 5 and is stopped once the count reaches 6.
            /// </summary>
            public static readonly int MaxTryOnException = 5;
            public static readonly int FreeScanFirstIPMWait = 410400; // 114 hours

            /// <summary>
            /// Value names under UninstallTalneniaTimeVersionPath in HKCU. freemiumIPMSeen counts the
            /// messages shown, and epochForNextIPM and epochAtLastIPM hold Unix seconds.
            /// </summary>
            public static readonly string freemiumIPMSeen = "freemiumIPMSeen";
            public static readonly string epochAtInstall = "epochAtInstall";
            public static readonly string epochAtTrialActivate = "epochAtTrialActivate";
            public static readonly string epochForNextIPM = "epochForNextIPM";
            public static readonly string epochAtLastIPM = "epochAtLastIPM";
        }

        public static class LocalAppDataFolder
        {
            /// <summary>
            /// Both start empty and are writable; code reading them before they are assigned gets
            /// an empty string.
            /// </summary>
            public static string LocalAppDataTalneniaPath = "";
            public static string LocalAppDataPath = "";

            /// <summary>
            /// These begin with a backslash, so when joined by plain string concatenation the base
            /// folder must not end in a separator, or the result holds a double backslash.
            /// </summary>
            public static string CookieWhitelistPath = @"\PrivacyGuardianFiles\CookieWhitelist.txt";
            public static string DefaultCookieWhitelistPath = @"\PrivacyGuardianFiles\DefaultCookieWhitelist.txt";
        }

        public static class RegistryPath
        {
            /// <summary>
            /// Each Wow64 variant is the same key under the 32-bit view; IPMHelper tries
            /// UninstallTalneniaPath first and falls back to UninstallTalneniaPathWow64 only when
            /// the first open returns null.
            /// </summary>
            public static readonly string TALNENIAPhoenix360 = @"SOFTWARE\Phoenix360";
            public static readonly string TALNENIAPhoenix360Wow64 = @"SOFTWARE\WOW6432Node\Phoenix360";
            /// <summary>
            /// UninstallPath and UninstallPathWow64 end with a backslash so a subkey name can be
            /// appended directly.
            /// </summary>
            public static readonly string UninstallPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
            /// <summary>
            /// WOW6432Node above and Wow6432Node here differ only in case; registry key names are
            /// case-insensitive, so both spellings open the same key.
            /// </summary>
            public static readonly string UninstallPathWow64 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\";
            public static readonly string UninstallTalneniaPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PrivacyGuardian";
            public static readonly string UninstallTalneniaPathWow64 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\PrivacyGuardian";
            /// <summary>
            /// Opened under HKCU, not HKLM, and writable by IPMHelper, which stores the IPMConfig
            /// schedule values here; the key must already exist, because OpenSubKey returns null
            /// for a missing key rather than creating it.
            /// </summary>
            public static readonly string UninstallTalneniaTimeVersionPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\PGTimenVersion";
            /// <summary>
            /// A value name, not a path: IPMHelper reads it from the HKLM uninstall key and parses
            /// it as a numeric locale ID to compare with IPMConfig.ALlowedLanguages.
            /// </summary>
            public static readonly string InstallerLanguage = @"InstallerLanguage";

            /// <summary>
            /// These paths carry no hive; the hive is chosen by whatever code opens them.
            /// </summary>
            public static readonly string DefaultBrowserPath = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice";
            public static readonly string DefaultSoundNotificationPath = @"AppEvents\Schemes\Apps\.Default\Notification.Default";
        }

        public static class ActiveBridge
        {
            public static readonly string ProductID = "YOUR_ACTIVEBRIDGE_PRODUCT_ID";
            public static readonly string ActiveBridgePath = "ActiveBridgePath";

            public static readonly string PageID_Help = "YOUR_HELP_PAGE_ID";
            public static readonly string PageID_Support = "YOUR_SUPPORT_PAGE_ID";
            public static readonly string PageID_ExtensionFAQ = "YOUR_EXTENSION_FAQ_PAGE_ID";
            public static readonly string PageID_DigitalFingerprint = "YOUR_DIGITAL_FINGERPRINT_PAGE_ID";
            public static readonly string PageID_UnlockFullVersion = "YOUR_UNLOCK_FULL_VERSION_PAGE_ID";
        }

        public static class BrowserKeys
        {
            /// <summary>
            /// Matched as exact strings; the Edge entry is an opaque identifier and must be kept
            /// character for character.
            /// </summary>
            public static readonly string Google = "ChromeHTML"; // (Chrome & Chromium)
            public static readonly string Firefox = "FirefoxURL";
            public static readonly string Edge = "AppXq0fevzme2pys62n3e0fbqa7peapykr8v"; // (Edge)
            public static readonly string IE = "IE.HTTP";
            public static readonly string Opera = "OperaStable"; // (Opera)
        }

        public static class ApplicationConst
        {
            /// <summary>
            /// Unlike most groups these fields are not readonly, so any code can overwrite them;
            /// True is the lowercase text "true", not a bool.
            /// </summary>
            public static string FingerprintChanged = "FingerprintChanged";
            public static string FingerprintRestored = "FingerprintRestored";
            public static string TrackingActivity = "TrackingActivity";
            public static string BrowserAlreadyOpen = "BrowserAlreadyOpen";
            public static string PrivacyAtRisk = "PrivacyAtRisk";
            public static string True = "true";

            /// <summary>
            /// Current licence tier for the whole process, starting at Unlicensed; IPMHelper shows
            /// messages only while it is Free or Trial, so it must be set before timer ticks run
            /// for messages to appear.
            /// </summary>
            public static TalneniaVersion License = TalneniaVersion.Unlicensed;
        }

        public static class BrowsersStatic
        {
            public static readonly string Chrome = @"Google Chrome"; //(Chrome & Chromium)
            public static readonly string Firefox = @"Mozilla Firefox";
            public static readonly string Opera = @"Opera"; //(Opera)
            public static readonly string IE = @"Internet Explorer";
            public static readonly string Edge = @"Microsoft Edge";
        }              

        /// <summary>
        /// Names of stored settings. Member names and strings differ in places, as with
        /// StartTalneniaAtBoot, and the string is the name that gets stored.
        /// </summary>
        public static class ConfigKey
        {
            public static readonly string FreeCalloutSuccess = "FreeCalloutSuccess";
            public static readonly string BasicCalloutSuccess = "BasicCalloutSuccess";
            public static readonly string EliteCalloutSuccess = "EliteCalloutSuccess";

            public static readonly string GlobalFGChangesNetFilter = "GlobalFGChangesNetFilter";

            public static readonly string VpnNetworkState = "VpnNetworkState";

            public static readonly string EnabledSchedCookieClearing = "EnabledSchedCookieClearing";
            public static readonly string ClearCookiesInterval = "ClearCookiesInterval";

            /// <summary>
            /// These three hold extension identifiers rather than setting names, and
            /// ChromeExtensionPath below is a web store address that embeds the ChromeExtensionID
            /// value, so changing one means changing the other.
            /// </summary>
            public static readonly string ChromeExtensionID = "YOUR_CHROME_EXTENSION_ID";
            public static readonly string OperaExtensionID = "YOUR_OPERA_EXTENSION_ID";
            public static readonly string FirefoxExtensionID = "YOUR_FIREFOX_EXTENSION_ID";

            public static readonly string IsFingerprintNotify = "IsFingerprintNotify";
            public static readonly string IsTrackingNotify = "IsTrackingNotify";

            public static readonly string StartTalneniaAtBoot = "startEllaLioAtBoot";
            public static readonly string IsVPNToConsider = "IsVPNToConsider";

            public static readonly string ActivationKey = "ActivationKey";
            public static readonly string MinimizedAtStart = "MinimizedAtStart";
            /// <summary>
            /// Stored as hasSuccessfulExit with a lowercase first letter; any case-sensitive lookup
            /// must use this constant rather than the member name.
            /// </summary>
            public static readonly string HasSuccessfulExit = "hasSuccessfulExit";
            public static readonly string UserEmail = "UserEmail";
            public static readonly string ChromeExtensionPath = "https://chrome.google.com/webstore/detail/YOUR_CHROME_EXTENSION_ID/";
            public static readonly string HasSeenHowTo = "HasSeenHowTo";

            public static readonly string FontPath = "Fonts_Path";
            public static readonly string FFPluginPath = "FF_PluginPath";

            /// <summary>
            /// The _Total member stores under the bare name TrackingAttemptsBlocked, with no
            /// suffix, unlike the Year, Month, Week and Today keys.
            /// </summary>
            public static readonly string TrackingAttemptsBlocked_Total = "TrackingAttemptsBlocked";
            public static readonly string TrackingAttemptsBlocked_Year = "TrackingAttemptsBlocked_Year";
            public static readonly string TrackingAttemptsBlocked_Month = "TrackingAttemptsBlocked_Month";
            public static readonly string TrackingAttemptsBlocked_Week = "TrackingAttemptsBlocked_Week";
            public static readonly string TrackingAttemptsBlocked_Today = "TrackingAttemptsBlocked_Today";

            /// <summary>
            /// This group has no counterpart to TrackingAttemptsBlocked_Total.
            /// </summary>
            public static readonly string TrackingAttemptsCleared_Year = "TrackingAttemptsCleared_Year";
            public static readonly string TrackingAttemptsCleared_Month = "TrackingAttemptsCleared_Month";
            public static readonly string TrackingAttemptsCleared_Week = "TrackingAttemptsCleared_Week";
            public static readonly string TrackingAttemptsCleared_Today = "TrackingAttemptsCleared_Today";
                        
            public static readonly string CookiesLastCleared = "CookiesLastCleared";
            public static readonly string TotalCookiesCleared = "TotalCookiesCleared";

            public static readonly string ScheduleClearCookiesIE = "ScheduleClearCookiesIE";
            public static readonly string ScheduleClearCookiesCH = "ScheduleClearCookiesCH";
            public static readonly string ScheduleClearCookiesFF = "ScheduleClearCookiesFF";
            public static readonly string ScheduleClearCookiesEdge = "ScheduleClearCookiesEdge";
            public static readonly string ScheduleClearCookiesOpera = "ScheduleClearCookiesOpera";

            public static readonly string GlobalFGChangesCH = "GlobalFGChangesCH";
            public static readonly string GlobalFGChangesFF = "GlobalFGChangesFF";
            public static readonly string GlobalFGChangesOPERA = "GlobalFGChangesOPERA";
            public static readonly string GlobalFGChangesEDGE = "GlobalFGChangesEDGE";
            public static readonly string GlobalFGChangesIE = "GlobalFGChangesIE";

            public static readonly string TempResultTopFiveTrackingWebSites = "TempResultTopFiveTrackingWebSites";
            public static readonly string TempResultTrackingAttempt = "TempResultTrackingAttempt";
            public static readonly string TempResultBrowsingDataCleared = "TempResultBrowsingDataCleared";
            public static readonly string TempResultPrivacyScore = "TempResultPrivacyScore";
            public static readonly string TempResultBrowserCookieCount = "TempResultBrowserCookieCount";
            public static readonly string TempResultWeeklyCookiesCleared = "TempResultWeeklyCookiesCleared";

            public static readonly string TrackingAttemptInterval = "TrackingAttemptInterval";
            public static readonly string LastShownTrackingActivityID = "LastShownTrackingActivityID";
        }

        public static class EllaLioRegistryKey
        {
            /// <summary>
            /// Starts null and is writable, so readers must check for null before use.
            /// </summary>
            public static RegistryKey TimenVersion = null;
        }

        public static class Dictionary
        {
            /// <summary>
            /// Unassigned until set at run time; IPMHelper looks message text up in it by key when
            /// first seeding IPMRule, and if it is still null then every title, paragraph and
            /// button text comes back as an empty string.
            /// </summary>
            public static ResourceDictionary LanguageDictionary;
        }
    }

    /// <summary>
    /// Serves only as a container for enums; Constants imports it with using static, so members
    /// such as TalneniaVersion are used without the EnumHelper prefix.
    /// </summary>
    public class EnumHelper
    {
        /// <summary>
        /// ABController.GetMyInitialState values (ApplicationConstants.ProductType): 1 is a free
        /// catalog id, 2 a trial one.
        /// </summary>
        public enum AppInitialState
        {
            FreeLicense = 1
        }

        /// <summary>
        /// Index of the next in-product message (freemiumIPMSeen); a first free licence starts at
        /// the first message.
        /// </summary>
        public enum FreemiumIPMSeen
        {
            FirstTimeFreeLicense = 0
        }

        public enum TalneniaLanguages
        {
            /// <summary>
            /// Values are Windows locale IDs and Description holds a display label. Only English,
            /// German, French and Japanese also appear in IPMConfig.ALlowedLanguages, so the other
            /// languages never get in-product messages. ChineseTraditional (1028) is declared last,
            /// so declaration order is not numeric order.
            /// </summary>
            [System.ComponentModel.Description("German")]
            German = 1031,

            [System.ComponentModel.Description("English")]
            English = 1033,

            [System.ComponentModel.Description("Spanish")]
            Spanish = 1034,

            [System.ComponentModel.Description("French")]
            French = 1036,

            [System.ComponentModel.Description("Italian")]
            Italian = 1040,

            [System.ComponentModel.Description("Japanese")]
            Japanese = 1041,

            [System.ComponentModel.Description("Dutch")]
            Dutch = 1043,

            [System.ComponentModel.Description("Russian")]
            Russian = 1049,

            [System.ComponentModel.Description("Chinese")]
            Chinese = 2052,

            [System.ComponentModel.Description("ChineseTraditional")]
            ChineseTraditional = 1028
        }

        /// <summary>
        /// Unlicensed is 0, so it is also default(TalneniaVersion). Trial is 4 and comes after the
        /// paid tiers, so numeric order is not tier order.
        /// </summary>
        public enum TalneniaVersion
        {
            /// <summary>
            /// Each Description matches its member name, so reading the attribute gives the same
            /// text as ToString().
            /// </summary>
            [System.ComponentModel.Description("Unlicensed")]
            Unlicensed = 0,

            [System.ComponentModel.Description("Free")]
            Free = 1,

            [System.ComponentModel.Description("Basic")]
            Basic = 2,

            [System.ComponentModel.Description("Elite")]
            Elite = 3,

            [System.ComponentModel.Description("Trial")]
            Trial = 4
        }

        /// <summary>
        /// Numeric values rise from Low to High, so comparing the enum values orders them Low &lt;
        /// Medium &lt; High.
        /// </summary>
        public enum PrivacyScore
        {
            [System.ComponentModel.Description("Low")]
            Low = 0,

            [System.ComponentModel.Description("Medium")]
            Medium = 1,

            [System.ComponentModel.Description("High")]
            High = 2
        }
    }
}
