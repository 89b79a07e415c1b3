/*
 * Holds the dashboard's bindable state. Each public property stores into a backing field through
 * Set, which raises PropertyChanged under the caller's member name so bound controls refresh. Most
 * setters only store and notify, but several also write the new value to the settings through
 * configKeyHelper, and a few start further work: the tracking-detection switch recomputes the
 * privacy score and status, the start-up switch applies the boot setting, and the edition name
 * updates the application-wide license. Set never compares old and new values, so every
 * assignment, even of an unchanged value, notifies and repeats these writes and side effects.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;
using Hardcodet.Wpf.TaskbarNotification;
using Microsoft.Win32;
using talnenia.SDK.Helper;
using talnenia.SDK.Model;
using welsaTra.ModelHelper;
using welsaTra.Models;
using static welsaTra.ModelHelper.Constants;
using static welsaTra.ModelHelper.EnumHelper;

namespace welsaTra
{
    /// <summary>
    /// The dashboard's state for its layout and dialogs, and the handlers its layout wires.
    /// </summary>
    public partial class TalneniaDashboard
    {
        /// <summary>
        /// Raised by every property setter here through Set. Binding targets listen to it and
        /// re-read the named property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name, so a setter never
        /// spells out its own name. By the INotifyPropertyChanged convention, a null or empty name
        /// means all properties changed.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call skips raising when nothing has subscribed yet, for example
            // before any binding is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Takes the field by ref so the caller's own backing field is changed, then notifies under
        /// the caller's name. There is no equality check, so setting IsMinimizedAtStart to its
        /// current value still notifies and still writes the setting.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The field is assigned before notifying so a listener that reads the property sees
            // the new value.
            field = value;
            OnPropertyChanged(propertyName);
        }

        #region Fields

        public MELBETIX.ABController.ABController ABControllerInstance { get; set; }

        int MyInitialState;

        /// <summary>
        /// The dashboard's dispatcher, for work started on other threads.
        /// </summary>
        public static Dispatcher CustDispatcher;

        public static TaskbarIcon notifyIcon;

        /// <summary>
        /// Starts as Unlicensed, the same default that _talneniaVersion holds as text.
        /// </summary>
        EnumHelper.TalneniaVersion olderLicenseState = EnumHelper.TalneniaVersion.Unlicensed;

        string machineConfig = string.Empty;

        bool IsWindowsTen;

        Storyboard board;

        Process vpnCtrlProcess;

        IPMHelper ipmHelper;

        Talnenia_WelcomeScreen winTrialScreen1;

        string lastUpdated, thisVersion, nextVersion;

        /// <summary>
        /// The browser whose protection is being turned off.
        /// </summary>
        AllowedBrowsers browser;

        /// <summary>
        /// Backing field of LastShownTrackingActivityID. Assign through the property so the stored
        /// setting stays in step.
        /// </summary>
        int _lastShownTrackingActivityID;

        /// <summary>
        /// Backing fields for the settings-backed switches below. Writing them directly skips both
        /// the notification and the settings write.
        /// </summary>
        bool _isTrackingDetectionEnabled, _isMinimizedAtStart, _isFingerprintNotify, _isTrackingNotify, _isStartAppAtSysteBoot;

        #endregion

        #region Properties

        public TalneniaLanguages Options { get { return _options; } set { Set(ref _options, value); } }

        public string ClearCookiesInterval { get { return _clearCookiesInterval; } set { Set(ref _clearCookiesInterval, value); } }

        public bool IsBrowserEnabled { get { return _isBrowserEnabled; } set { Set(ref _isBrowserEnabled, value); } }

        public bool IsUnProtectedBrowserAvailable { get { return _isUnProtectedBrowserAvailable; } set { Set(ref _isUnProtectedBrowserAvailable, value); } }

        private string _unProtectedBrowserList;
        public string UnProtectedBrowserList { get { return _unProtectedBrowserList; } set { Set(ref _unProtectedBrowserList, value); } }

        private ObservableCollection<TrackingDetails> _trackingActivityReport;
        public ObservableCollection<TrackingDetails> TrackingActivityReport { get { return _trackingActivityReport; } set { Set(ref _trackingActivityReport, value); } }

        private ObservableCollection<ObfuscationDetails> _fingurePrintChangesReport;
        public ObservableCollection<ObfuscationDetails> FingurePrintChangesReport { get { return _fingurePrintChangesReport; } set { Set(ref _fingurePrintChangesReport, value); } }

        /// <summary>
        /// Holds the edition as its enum member name, so it starts as the text of Unlicensed.
        /// </summary>
        private string _talneniaVersion = EnumHelper.TalneniaVersion.Unlicensed.ToString();
        /// <summary>
        /// The licence edition's name; it also gates the in-product messages.
        /// </summary>
        public string TalneniaVersion
        {
            get { return _talneniaVersion; }
            set
            {
                // Notification comes first, so bindings see the new text even when it is not an
                // edition name.
                Set(ref _talneniaVersion, value);
                EnumHelper.TalneniaVersion license;
                // Only a string that parses as an edition updates ApplicationConst.License; for
                // any other text the global license keeps its previous value. Enum.TryParse also
                // accepts a numeric string such as "2", which parses even when no edition has that
                // value.
                if (Enum.TryParse(value, out license))
                    ApplicationConst.License = license;
            }
        }

        private string _applicationVersion;
        public string ApplicationVersion { get { return _applicationVersion; } set { Set(ref _applicationVersion, value); } }

        private string _cookiesLastCleared;
        public string CookiesLastCleared { get { return _cookiesLastCleared; } set { Set(ref _cookiesLastCleared, value); } }

        private int? _totalCookieCleared;
        public int? TotalCookieCleared { get { return _totalCookieCleared; } set { Set(ref _totalCookieCleared, value); } }

        private int _chromeCookieCount, _ieCookieCount, _operaCookieCount, _firefoxCookieCount, _edgeCookieCount;
        public int ChromeCookieCount { get { return _chromeCookieCount; } set { Set(ref _chromeCookieCount, value); } }
        public int IECookieCount { get { return _ieCookieCount; } set { Set(ref _ieCookieCount, value); } }
        public int OperaCookieCount { get { return _operaCookieCount; } set { Set(ref _operaCookieCount, value); } }
        public int FirefoxCookieCount { get { return _firefoxCookieCount; } set { Set(ref _firefoxCookieCount, value); } }
        public int EdgeCookieCount { get { return _edgeCookieCount; } set { Set(ref _edgeCookieCount, value); } }

        private string _totalCookies;
        public string TotalCookies { get { return _totalCookies; } set { Set(ref _totalCookies, value); } }

        private int _privacyScoreValue;
        public int PrivacyScoreValue { get { return _privacyScoreValue; } set { Set(ref _privacyScoreValue, value); } }

        /// <summary>
        /// The newest tracking attempt announced; kept in the settings, where the tracking timer
        /// reads it.
        /// </summary>
        public int LastShownTrackingActivityID
        {
            get { return _lastShownTrackingActivityID; }
            set
            {
                Set(ref _lastShownTrackingActivityID, value);
                // Stored as the number's text, for example 42 becomes "42". The setting is written
                // on every assignment, after the notification.
                configKeyHelper.Update(ConfigKey.LastShownTrackingActivityID, value.ToString());
            }
        }

        private bool _isVPNConnected, _isVPNConnectionInProgress;
        public bool IsVPNConnected { get { return _isVPNConnected; } set { Set(ref _isVPNConnected, value); } }
        public bool IsVPNConnectionInProgress { get { return _isVPNConnectionInProgress; } set { Set(ref _isVPNConnectionInProgress, value); } }

        private int _cookieWhiteListCount;
        public int CookieWhiteListCount { get { return _cookieWhiteListCount; } set { Set(ref _cookieWhiteListCount, value); } }

        private string _totalTrackingAttempt, _trackingAttemptsBlockedYear, _trackingAttemptsBlockedMonth, _trackingAttemptsBlockedWeek, _trackingAttemptsBlockedToday;
        public string TotalTrackingAttempt { get { return _totalTrackingAttempt; } set { Set(ref _totalTrackingAttempt, value); } }
        public string TrackingAttemptsBlockedYear { get { return _trackingAttemptsBlockedYear; } set { Set(ref _trackingAttemptsBlockedYear, value); } }
        public string TrackingAttemptsBlockedMonth { get { return _trackingAttemptsBlockedMonth; } set { Set(ref _trackingAttemptsBlockedMonth, value); } }
        public string TrackingAttemptsBlockedWeek { get { return _trackingAttemptsBlockedWeek; } set { Set(ref _trackingAttemptsBlockedWeek, value); } }
        public string TrackingAttemptsBlockedToday { get { return _trackingAttemptsBlockedToday; } set { Set(ref _trackingAttemptsBlockedToday, value); } }

        /// <summary>
        /// Tracking detection (the network filter); a change starts or stops it.
        /// </summary>
        public bool IsTrackingDetectionEnabled
        {
            get { return _isTrackingDetectionEnabled; }
            set
            {
                Set(ref _isTrackingDetectionEnabled, value);
                // Persisted as lower-case "true" or "false", not bool.ToString(), which would give
                // "True" or "False".
                configKeyHelper.Update(ConfigKey.GlobalFGChangesNetFilter, value ? "true" : "false");
                // Passes the new value on to recompute the privacy score and detection status.
                // This runs on every assignment, including one that repeats the current value.
                UpdatePrivacyScoreAndTrackingDetectionStatus(value);
            }
        }

        public bool IsMinimizedAtStart
        {
            get { return _isMinimizedAtStart; }
            set
            {
                Set(ref _isMinimizedAtStart, value);
                // Uses the same lower-case text form as the other settings-backed switches.
                configKeyHelper.Update(ConfigKey.MinimizedAtStart, value ? "true" : "false");
            }
        }

        public bool IsFingerprintNotify
        {
            get { return _isFingerprintNotify; }
            set
            {
                Set(ref _isFingerprintNotify, value);
                // Written to its own key on every assignment, after the notification.
                configKeyHelper.Update(ConfigKey.IsFingerprintNotify, value ? "true" : "false");
            }
        }

        public bool IsTrackingNotify
        {
            get { return _isTrackingNotify; }
            set
            {
                Set(ref _isTrackingNotify, value);
                // Like the fingerprint switch, this writes its key each time it is set, whether or
                // not the value changed.
                configKeyHelper.Update(ConfigKey.IsTrackingNotify, value ? "true" : "false");
            }
        }

        /// <summary>
        /// PG starts with Windows; a change updates the start-up entry.
        /// </summary>
        public bool IsStartAppAtSystemBoot
        {
            get { return _isStartAppAtSysteBoot; }
            set
            {
                Set(ref _isStartAppAtSysteBoot, value);
                // Unlike the other switches, this one writes no setting key itself. The new value
                // goes to ExecuteAppStartAtSystemBootSettingFunctionality, which applies the
                // start-up entry.
                ExecuteAppStartAtSystemBootSettingFunctionality(value);
            }
        }

        /// <summary>
        /// Per-browser flags that only store and notify; none of them writes a setting here.
        /// </summary>
        private bool _isChromeBrowserEnabled, _isFireFoxBrowserEnabled, _isOperaBrowserEnabled, _isIEBrowserEnabled, _isEdgeBrowserEnabled;
        public bool IsChromeBrowserEnabled { get { return _isChromeBrowserEnabled; } set { Set(ref _isChromeBrowserEnabled, value); } }
        public bool IsFireFoxBrowserEnabled { get { return _isFireFoxBrowserEnabled; } set { Set(ref _isFireFoxBrowserEnabled, value); } }
        public bool IsOperaBrowserEnabled { get { return _isOperaBrowserEnabled; } set { Set(ref _isOperaBrowserEnabled, value); } }
        public bool IsIEBrowserEnabled { get { return _isIEBrowserEnabled; } set { Set(ref _isIEBrowserEnabled, value); } }
        public bool IsEdgeBrowserEnabled { get { return _isEdgeBrowserEnabled; } set { Set(ref _isEdgeBrowserEnabled, value); } }

        /// <summary>
        /// A separate set of per-browser flags, independent of the ones above. Setting one never
        /// changes its counterpart.
        /// </summary>
        private bool _isChromeBrowserSectionEnabled, _isFireFoxBrowserSectionEnabled, _isOperaBrowserSectionEnabled, _isIEBrowserSectionEnabled, _isEdgeBrowserSectionEnabled;
        public bool IsChromeBrowserSectionEnabled { get { return _isChromeBrowserSectionEnabled; } set { Set(ref _isChromeBrowserSectionEnabled, value); } }
        public bool IsFireFoxBrowserSectionEnabled { get { return _isFireFoxBrowserSectionEnabled; } set { Set(ref _isFireFoxBrowserSectionEnabled, value); } }
        public bool IsOperaBrowserSectionEnabled { get { return _isOperaBrowserSectionEnabled; } set { Set(ref _isOperaBrowserSectionEnabled, value); } }
        public bool IsIEBrowserSectionEnabled { get { return _isIEBrowserSectionEnabled; } set { Set(ref _isIEBrowserSectionEnabled, value); } }
        public bool IsEdgeBrowserSectionEnabled { get { return _isEdgeBrowserSectionEnabled; } set { Set(ref _isEdgeBrowserSectionEnabled, value); } }

        /// <summary>
        /// Defaults to EveryTenAttempts until a value is assigned; the default is not written to
        /// the settings.
        /// </summary>
        private TrackingAttemptFrequency _trackingAttemptInterval = TrackingAttemptFrequency.EveryTenAttempts;
        public TrackingAttemptFrequency TrackingAttemptInterval
        {
            get { return _trackingAttemptInterval; }
            set
            {
                Set(ref _trackingAttemptInterval, value);
                // Stored by enum member name, so the saved text is for example "EveryTenAttempts"
                // rather than a number.
                configKeyHelper.Update(ConfigKey.TrackingAttemptInterval, value.ToString());
            }
        }

        /// <summary>
        /// Start values of 1000 wide and 660 high. They hold until the properties are assigned, and
        /// each assignment notifies like the other properties.
        /// </summary>
        private double _appWindowWidth = 1000, _appWindowHeight = 660;
        public double AppWindowWidth { get { return _appWindowWidth; } set { Set(ref _appWindowWidth, value); } }
        public double AppWindowHeight { get { return _appWindowHeight; } set { Set(ref _appWindowHeight, value); } }

        #endregion
    }
}
