using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using talnenia.Common;
using talnenia.Controller.SQLite;
using talnenia.EntitlementDefinitions;
using Server = EntitlementServer.EntitlementServer;

namespace talnenia.Controller
{
    /// <summary>
    /// Values of ABController.GetEntitlementState: 0 unknown, 1 trial, 2 paid, 4 revoked.
    /// </summary>
    public enum EntitlementState
    {
        NotEntitled = 0,
        Trial = 1,
        Entitled = 2,
        Revoked = 4
    }

    public enum TrialReminderState
    {
        None,
        DaysLeft,
        ExpirationCloseToDay
    }

    /// <summary>
    /// Licence state of the current application. Everything here is read from the local
    /// entitlement (AppDBController); the entitlement server is asked only for activation,
    /// refreshes, product availability and page addresses.
    /// </summary>
    public class EntitlementController
    {
        /// <summary>
        /// A trial reminder is due from this many days before the expiry date, and the
        /// close-to-expiry one from the last day on.
        /// </summary>
        private const int ReminderDays = 7;

        private static readonly Lazy<EntitlementController> lazy = new Lazy<EntitlementController>(() => new EntitlementController());

        public static EntitlementController Instance { get { return lazy.Value; } }

        private bool isLegacy;

        private static Dictionary<string, object> Stored { get { return AppDBController.Instance.Entitlement; } }

        private static string StoredText(string name)
        {
            object value;
            return Stored.TryGetValue(name, out value) ? Convert.ToString(value, CultureInfo.InvariantCulture) : string.Empty;
        }

        private static LicenseState? StoredLicenseState
        {
            get
            {
                int state;
                return int.TryParse(StoredText("LicenseState"), out state) ? (LicenseState)state : (LicenseState?)null;
            }
        }

        private static int StoredProductType
        {
            get
            {
                Guid productId;
                int type = 0;
                if (Guid.TryParse(StoredText("ProductId"), out productId))
                    ApplicationConstants.ProductType.TryGetValue(productId, out type);
                return type;
            }
        }

        /// <summary>
        /// Sets the licence type the page addresses are asked for, and reads the entitlement.
        /// </summary>
        public void Initialize(bool isLegacy)
        {
            this.isLegacy = isLegacy;
            AppDBController.Instance.ReloadEntitlement();
        }

        /// <summary>
        /// Asks the entitlement server for a newer entitlement of the stored serial number. The
        /// stored entitlement is kept when none comes.
        /// </summary>
        public void AutoUpdateEntitlement()
        {
            if (SerialNumber != string.Empty && Server.RefreshEntitlement(SerialNumber) != null)
                AppDBController.Instance.ReloadEntitlement();
        }

        /// <summary>
        /// The server's answer to an activation: an error code as text, or the activated
        /// entitlement.
        /// </summary>
        public Task<string> CheckSerialNumber(string serialNumber, string emailAddress)
        {
            return Task.Run(() => Server.CheckSerialNumber(serialNumber, emailAddress));
        }

        public bool IsProductAvailable(string productName)
        {
            return Server.IsProductAvailable(productName);
        }

        /// <summary>
        /// True when the installed version of the product is older than the version this suite
        /// ships for it (ApplicationConstants).
        /// </summary>
        public static bool IsNewVersionAvailable(string installedExeName, string uninstallGuid, string productId)
        {
            string latest = null;
            if (string.Equals(productId, ApplicationConstants.SystemMechanicProductId, StringComparison.OrdinalIgnoreCase))
                latest = ApplicationConstants.SMX_Version;
            else if (string.Equals(productId, ApplicationConstants.PrivacyGuardianProductId, StringComparison.OrdinalIgnoreCase))
                latest = ApplicationConstants.PG_Version;
            else if (string.Equals(productId, ApplicationConstants.MalwareKillerProductId, StringComparison.OrdinalIgnoreCase))
                latest = ApplicationConstants.MK_version;

            Version installed;
            return latest != null
                && Version.TryParse(CommonUtil.GetExecutableVersion(uninstallGuid, installedExeName + ".exe") ?? "", out installed)
                && installed < new Version(latest);
        }

        public string GetBPActivationURL()
        {
            return Server.GetUrl("BPActivation", isLegacy);
        }

        public static string GetUrl(string pageGuid, string parameters)
        {
            return Server.GetUrl(pageGuid + parameters, Instance.isLegacy);
        }

        public static string GetAddTimeLink(string parameters)
        {
            return Server.GetUrl("AddTime" + parameters, Instance.isLegacy);
        }

        /// <summary>
        /// Empty when the application is not activated.
        /// </summary>
        public static string SerialNumber { get { return StoredText("SerialNumber"); } }

        /// <summary>
        /// The stored expiry date as text, e.g. "2027-01-31".
        /// </summary>
        public static string ExpirationDate { get { return StoredText("ExpirationDate"); } }

        public static bool IsTrialState { get { return StoredLicenseState == LicenseState.Trial; } }

        /// <summary>
        /// The entitlement's catalog id is a trial one (ProductType 2).
        /// </summary>
        public static bool IsTrialProductType { get { return StoredProductType == 2; } }

        /// <summary>
        /// The entitlement's catalog id is a free one (ProductType 1).
        /// </summary>
        public static bool IsFreeProduct { get { return StoredProductType == 1; } }

        public static bool IsServiceExpired
        {
            get { return StoredLicenseState == LicenseState.Expired || StoredLicenseState == LicenseState.ExpiredTrial; }
        }

        /// <summary>
        /// Whole days from today to the expiry date; negative once it has passed, and when no date
        /// is stored.
        /// </summary>
        public static int TrialDaysLeft
        {
            get
            {
                DateTime expiry;
                if (!DateTime.TryParse(ExpirationDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out expiry))
                    return -1;
                return (expiry.Date - DateTime.Today).Days;
            }
        }

        public static TrialReminderState TrialReminder
        {
            get
            {
                if (!IsTrialState)
                    return TrialReminderState.None;
                int daysLeft = TrialDaysLeft;
                if (daysLeft <= 1)
                    return TrialReminderState.ExpirationCloseToDay;
                return daysLeft <= ReminderDays ? TrialReminderState.DaysLeft : TrialReminderState.None;
            }
        }

        public static bool IsPrivacyGuardian { get { return HasFeature(EntitlementFeatureType.PrivacyGuardian); } }

        public static bool IsSMFamily { get { return HasFeature(EntitlementFeatureType.SystemMechanic); } }

        public static bool IsMalwareKiller { get { return HasFeature(EntitlementFeatureType.MalwareKiller); } }

        public static bool IsSystemShield { get { return HasFeature(EntitlementFeatureType.SystemShield); } }

        private static bool HasFeature(EntitlementFeatureType feature)
        {
            return Stored.ContainsKey(feature.ToString());
        }

        /// <summary>
        /// The feature's stored value; 0 when the entitlement does not have it.
        /// </summary>
        public static int GetFeatureInt(EntitlementFeatureType feature)
        {
            int value;
            return int.TryParse(StoredText(feature.ToString()), out value) ? value : 0;
        }

        /// <summary>
        /// The catalog id of the stored entitlement of the application with that id; Guid.Empty
        /// when it has none.
        /// </summary>
        public static Guid GetAbsoluteProductId(Guid applicationId)
        {
            ApplicationInfo info = ApplicationConstants.ApplicationIdList.Values.FirstOrDefault(a => a.ApplicationId == applicationId);
            object value;
            Guid productId;
            if (info != null && AppDBController.ReadEntitlement(info.TalneniaRegistryPath).TryGetValue("ProductId", out value)
                && Guid.TryParse(Convert.ToString(value), out productId))
                return productId;
            return Guid.Empty;
        }
    }
}
