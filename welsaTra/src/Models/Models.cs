using System.Collections.Generic;

namespace welsaTra.Models
{
    public enum AllowedBrowsers
    {
        GoogleChrome,
        MozillaFirefox,
        Opera,
        InternetExplorer,
        MicrosoftEdge
    }

    public enum NotificationsType
    {
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// How often a balloon announces new tracking attempts; Never announces none.
    /// </summary>
    public enum TrackingAttemptFrequency
    {
        EveryOneAttempt,
        EveryTenAttempts,
        EveryTwentyAttempts,
        EveryThirtyAttempts,
        EveryFiftyAttempts,
        EveryHundredAttempts,
        Never
    }

    /// <summary>
    /// The privacy-score shortcuts and activation prompts.
    /// </summary>
    public enum Indicator
    {
        ActivateProducts,
        ActivateVisitor,
        VPN
    }

    public enum AlertDialogOperationType
    {
        CopyErrorCode
    }

    public enum AlertDialogResult
    {
        None,
        CloseClicked,
        PrimaryButtonClicked,
        SecondaryButtonClicked
    }

    public class AlertDialogRequest
    {
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The name of the registry value that holds the purchase address.
        /// </summary>
        public string PurchaseURL { get; set; }
        public bool CloseVisible { get; set; }
        public string PrimaryBtnContent { get; set; }
        public bool PrimaryBtnVisible { get; set; }
        public string SecondaryBtnContent { get; set; }
        public bool SecondaryBtnVisible { get; set; }
        public string ErrorCode { get; set; }
        /// <summary>
        /// Null: the primary button only closes the dialog.
        /// </summary>
        public AlertDialogOperationType? Operation { get; set; }
    }

    /// <summary>
    /// A flag per browser (installed, protected, extension missing …, by use).
    /// </summary>
    public class BrowserStatus
    {
        public bool Chrome { get; set; }
        public bool Firefox { get; set; }
        public bool Opera { get; set; }
        public bool IE { get; set; }
        public bool Edge { get; set; }
    }

    public class TalneniaDashboardModel
    {
        public List<TopTrackingWebsites> TopFiveTrackingSites { get; set; }
        public TrackingAttempt TrackingAttemptCount { get; set; }
        public BrowsingDataCleared BrowsingDataCleared { get; set; }
        public int PrivacyScore { get; set; }
        public BrowserCookieCount BrowserCookieCount { get; set; }
        public int? WeeklyCookiesCleared { get; set; }
    }

    public class TopTrackingWebsites
    {
        public string WebsiteName { get; set; }
        public int TrackingCount { get; set; }
        /// <summary>
        /// The width of the site's bar, 76 to 152.
        /// </summary>
        public double SiteWeightage { get; set; }
    }

    /// <summary>
    /// Blocked tracking attempts, in all and this year, month, week and day.
    /// </summary>
    public class TrackingAttempt
    {
        public int TrackingAttemptsBlocked_Total { get; set; }
        public int TrackingAttemptsBlocked_Year { get; set; }
        public int TrackingAttemptsBlocked_Month { get; set; }
        public int TrackingAttemptsBlocked_Week { get; set; }
        public int TrackingAttemptsBlocked_Today { get; set; }
    }

    public class BrowsingDataCleared
    {
        public string CookiesLastCleared { get; set; }
        public int? TotalCookieCleared { get; set; }
    }

    public class BrowserCookieCount
    {
        public int GoogleChrome { get; set; }
        public int InternetExplorer { get; set; }
        public int Opera { get; set; }
        public int MozillaFirefox { get; set; }
        public int MicrosoftEdge { get; set; }
        public int TotalCookies { get; set; }
    }

    /// <summary>
    /// The scheduled cookie clearing: whether it is on, per browser, and every how many hours.
    /// </summary>
    public class CookieClearScheduler
    {
        public bool IsChromeSchedulerEnabled { get; set; }
        public bool IsOperaSchedulerEnabled { get; set; }
        public bool IsFirefoxSchedulerEnabled { get; set; }
        public bool IsIESchedulerEnabled { get; set; }
        public bool IsEdgeSchedulerEnabled { get; set; }
        public bool IsSchedulerOn { get; set; }
        public string SchedulerString { get; set; }
    }

    public class AppDimension
    {
        public double Width { get; set; }
        public double Height { get; set; }
    }

    /// <summary>
    /// A VPN server location and its address.
    /// </summary>
    public class VPNLocation
    {
        public string location { get; set; }
        public string ip { get; set; }
    }
}
