/*
 * Main dashboard window: its constructor builds the whole startup state, and the other methods
 * listen for cross-process signals and record browser fingerprint changes. The constructor first
 * checks that the app is installed (registry uninstall keys) and that the local data folder
 * exists; only then does it add database columns, read the license, load settings and start
 * background work. The UI is built after that either way. Fingerprint work runs on a thread-pool
 * task, and a continuation on the UI context saves the result through configKeyHelper, may show a
 * balloon and refreshes bound properties. configKeyHelper, talneniaHelper, languageDictionary and
 * bfp are shared by all these paths.
 */
namespace welsaTra
{
    #region USING DIRECTIVES

    using talnenia.SDK;
    using talnenia.SDK.Helper;
    using talnenia.SDK.Model;
    using welsaTra.ModelHelper;
    using welsaTra.Models;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using MELBETIX.ABController;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;
    using System.ComponentModel;
    using Tasks = System.Threading.Tasks;
    using Threads = System.Threading;
    using Hardcodet.Wpf.TaskbarNotification;
    using System.Windows.Controls;
    using System.Collections.ObjectModel;
    using static ModelHelper.EnumHelper;

    #endregion


    public partial class TalneniaDashboard : Window, INotifyPropertyChanged
    {
        #region CLASS LEVEL VARIABLE DEFINETIONS

        /// <summary>
        /// To Get and Set To fingerprint methods
        /// </summary>
        BrowserFingerprinting bfp = new BrowserFingerprinting();

        /// <summary>
        /// Set through the out parameter of GetLocalAppDataEllaLioPath in the constructor. Together
        /// with IsRegistryKeyExists it decides whether the main setup block runs.
        /// </summary>
        bool isLocalAppDataPathFound = true;

        /// <summary>
        /// To Check the PG Update State
        /// </summary>
        public bool IsUptoDate = true;

        public bool trialExpiredInitiated = false;

        /// <summary>
        /// To check if any overlay should be shown while application restart
        /// </summary>
        public Boolean isOverlayToMaintain = false;

        /// <summary>
        /// To Check the Initial Load
        /// </summary>
        public bool IsApplicationLaunch = true;

        /// <summary>
        /// True when either the 64-bit or the 32-bit uninstall key exists under HKLM. When false,
        /// the constructor skips database, license and settings setup but still builds the UI.
        /// </summary>
        private bool IsRegistryKeyExists = true;

        #endregion

        #region PUBLIC PROPERTIES

        #region welsaTra.MainWindow Members

        /// <summary>
        /// Resource dictionary for language drop-down
        /// </summary>
        ResourceDictionary languageDictionary = new ResourceDictionary();

        Collection<ResourceDictionary> styleResources = new Collection<ResourceDictionary>();

        /// <summary>
        /// Timer to Save Application Settings
        /// </summary>
        DispatcherTimer dTSettings = new DispatcherTimer();

        DispatcherTimer dTSettingsNF = new DispatcherTimer();

        /// <summary>
        /// Reads and writes application config values by key, and adds missing database columns.
        /// The constructor uses it, and so do the UI-thread continuations of the fingerprint tasks.
        /// </summary>
        ConfigKeyHelper configKeyHelper = new ConfigKeyHelper();

        /// <summary>
        /// Timer to do clear cookie
        /// </summary>
        DispatcherTimer dTClearCookieSchedule = new DispatcherTimer();

        DispatcherTimer dTExpiredBalloonPop = new DispatcherTimer();

        DispatcherTimer dTTrialExp = new DispatcherTimer();

        /// <summary>
        /// Timer to check the license periodically
        /// </summary>
        DispatcherTimer dtLicenseCheck = new DispatcherTimer();

        /// <summary>
        /// Shared helper for paths, browser status, privacy score and version lookups. Both
        /// constructor steps and background tasks call it.
        /// </summary>
        TalneniaHelper talneniaHelper = new TalneniaHelper();

        /// <summary>
        /// Gets or sets the latitude and longitude of VPN Locations.
        /// </summary>
        /// <value>
        /// The latitude and longitude of VPN Locations.
        /// </value>
        List<VPNLocation> vpnClusterLocations = new List<VPNLocation>();

        talneniaEntriesHelper talneniaEntriesHelper = new talneniaEntriesHelper();

        Threads.Thread certVPNThread = null;

        Threads.Thread tailVPNThread = null;

        /// <summary>
        /// Timer to check new tracking attempts
        /// </summary>
        public DispatcherTimer dTTrackingAttempt = new DispatcherTimer();

        /// <summary>
        /// TO Check if Model is Launched
        /// </summary>
        public bool IsModelLaunch = true;

        /// <summary>
        /// Backing value for Options. The constructor replaces this English default with the
        /// language held by the running App.
        /// </summary>
        private TalneniaLanguages _options = TalneniaLanguages.English;

        /// <summary>
        /// Kept as text because it is loaded straight from the config store. The constructor
        /// overwrites this "0" with the stored ClearCookiesInterval value.
        /// </summary>
        private string _clearCookiesInterval = "0";

        private bool _isBrowserEnabled = true;

        private bool _isUnProtectedBrowserAvailable = true;

        #endregion

        #endregion
        /// <summary>
        /// Runs startup in a fixed order: resources and language, controller, install checks, gated
        /// data and license setup, then InitializeComponent and dashboard loading, then the
        /// optional hidden start.
        /// </summary>
        public TalneniaDashboard()
        {
            // Any exception here is logged and ends the constructor at that step, so every step
            // after the failing one is skipped.
            try
            {
                // Copies each merged dictionary of the application resources into the App's shared
                // style list. The null-conditional calls skip this when there are no resources.
                Application.Current.Resources?.MergedDictionaries
                    ?.ToList().ForEach(x => { talnenia.App.styleResources?.Add(x); });
                this.Options = ((talnenia.App)Application.Current).Options;
                try
                {
                    // Created in its own try, so a failure leaves ABControllerInstance null
                    // instead of stopping startup. Later steps test for null before using it.
                    ABControllerInstance = new MELBETIX.ABController.ABController();
                }
                catch (Exception e)
                {
                    Helper.WriteLogEntries(e, "TalneniaDashboard => ABControllerInstance");
                }
                // Falls back to 0 when the controller could not be created.
                MyInitialState = ABControllerInstance?.GetMyInitialState() ?? 0;
                // Keeps the UI dispatcher so work started on other threads can be marshalled back
                // to this window.
                CustDispatcher = this.Dispatcher;
                SetPGFirstTimeStamp();
                GetSystemConfiguration();
                // The out flag records whether the folder was found. It is used only in the gate
                // below.
                Constants.LocalAppDataFolder.LocalAppDataTalneniaPath = talneniaHelper.GetLocalAppDataEllaLioPath(out isLocalAppDataPathFound);
                RegistryKey check64Reg = Registry.LocalMachine.OpenSubKey(Constants.RegistryPath.UninstallTalneniaPathWow64);
                RegistryKey check32Reg = Registry.LocalMachine.OpenSubKey(Constants.RegistryPath.UninstallTalneniaPath);
                // Either registry view is enough, so both 32-bit and 64-bit installs pass.
                IsRegistryKeyExists = (check64Reg != null) || (check32Reg != null);
                // Both handles are closed as soon as the existence test is done. The
                // null-conditional covers a key that was not found.
                check64Reg?.Close();
                check32Reg?.Close();
                // Everything up to InitializeComponent needs both the install key and the local
                // data folder.
                if (IsRegistryKeyExists && isLocalAppDataPathFound)
                {
                    // Each wait blocks its thread-pool thread until another process signals the
                    // named event.
                    Tasks.Task.Factory.StartNew(() => { CloseEventWait(); });
                    Tasks.Task.Factory.StartNew(() => { ShowWindowToForegroundEventWait(); });
                    if (ABControllerInstance != null)
                    {
                        try
                        {
                            // License changes and update starts raised by the controller are
                            // routed to these handlers. A failure to subscribe is logged and
                            // startup goes on.
                            ABControllerInstance.OnEntlitementChanged += new MELBETIX.ABController.ActivationEventHandler(PG_OnEntlitementChanged);
                            ABControllerInstance.OnUpdateStart += new MELBETIX.ABController.UpdateStartEventHandler(PG_OnUpdateRaised);
                        }
                        catch (Exception e)
                        {
                            Helper.WriteLogEntries(e, "TalneniaDashboard => ABControllerInstance");
                        }
                    }

                    // The tray icon comes from the window's resources, so FindResource throws if
                    // the key is missing.
                    notifyIcon = (TaskbarIcon)FindResource("NotifyIcon");
                    // Arguments are table, column, SQL type, a flag and a default expression
                    // (Category gets the quoted literal 'generic', IsBlocked gets 1). The columns
                    // are added before EnsureDBEntries and the later reads that need them.
                    configKeyHelper.CreateFieldIfNotExists("UA_Intercept", "BrowserFor", "NVARCHAR(32)", true, null);
                    configKeyHelper.CreateFieldIfNotExists("EllaLioEntries", "Category", "NVARCHAR(64)", false, "'generic'");
                    configKeyHelper.CreateFieldIfNotExists("EllaLioEntries", "TrackingScore", "NVARCHAR(32)", true, string.Empty);
                    configKeyHelper.CreateFieldIfNotExists("EllaLioEntries", "IsBlocked", "BIT", false, "1");
                    configKeyHelper.CreateFieldIfNotExists("EllaLioEntries", "BrowserFor", "NVARCHAR(32)", true, string.Empty);
                    talneniaHelper.EnsureDBEntries();
                    Constants.LocalAppDataFolder.LocalAppDataPath = talneniaHelper.GetLocalAppDataPath();
                    languageDictionary = ((talnenia.App)Application.Current).languageDictionary;

                    this.ClearCookiesInterval = configKeyHelper.GetAppValue(Constants.ConfigKey.ClearCookiesInterval);
                    // Both collections are created before DataContext is set, so the first binding
                    // pass already sees non-null lists.
                    TrackingActivityReport = new ObservableCollection<TrackingDetails>();
                    FingurePrintChangesReport = new ObservableCollection<ObfuscationDetails>();
                    // XAML bindings resolve against this window's own properties.
                    DataContext = this;

                    try
                    {
                        if (ABControllerInstance != null)
                        {
                            // The controller's entitlement value is cast straight to the enum. A
                            // failure here, or on any later step of this block, falls to the
                            // Unlicensed catch below.
                            TalneniaVersion loVersion = (TalneniaVersion)ABControllerInstance.GetEntitlementState();
                            #region Check License for every 24hrs
                            // Re-reads the license every 24 hours. Tick is attached after Start,
                            // which is harmless because the first tick comes a full interval
                            // later.
                            dtLicenseCheck = new DispatcherTimer() { IsEnabled = true, Interval = new TimeSpan(24, 0, 0) };
                            dtLicenseCheck.Start();
                            dtLicenseCheck.Tick += new EventHandler(dtLicenseCheck_Tick);

                            // Only states other than Basic and Elite go through the trial check,
                            // which may return a different state.
                            if (loVersion != EnumHelper.TalneniaVersion.Basic && loVersion != EnumHelper.TalneniaVersion.Elite)
                            {
                                loVersion = CheckLicenseStateForTrial(loVersion);
                            }
                            #endregion
                            TalneniaVersion = Convert.ToString(loVersion);
                            // The VPN is considered only for Elite. Every other state stores
                            // "false".
                            configKeyHelper.Update(Constants.ConfigKey.IsVPNToConsider, (loVersion == EnumHelper.TalneniaVersion.Elite) ? "true" : "false");
                            // The state read at startup is kept in olderLicenseState.
                            this.olderLicenseState = loVersion;
                        }

                    }
                    catch (Exception e)
                    {
                        // Any error while reading the license leaves the dashboard and
                        // olderLicenseState as Unlicensed.
                        TalneniaVersion = Convert.ToString(EnumHelper.TalneniaVersion.Unlicensed);
                        this.olderLicenseState = EnumHelper.TalneniaVersion.Unlicensed;
                        Helper.WriteLogEntries(e, "TalneniaDashboard => ABControllerInstance");
                    }

                    // A missing key or value gives an empty string, TryParse fails, and
                    // debugLogging ends up false. Only an exact boolean string such as "true"
                    // turns it on.
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(Constants.RegistryPath.UninstallTalneniaTimeVersionPath, true);
                    bool.TryParse(Convert.ToString(rk?.GetValue("debugLogging")), out Constants.debugLogging);
                    rk?.Close();
                    // The same flag is mirrored into StringConstants so code reading either copy
                    // agrees.
                    StringConstants.debugLogging = Constants.debugLogging;
                    // The version string is parsed back into the enum for this call. For example,
                    // "Elite" becomes TalneniaVersion.Elite.
                    CheckCalloutSuccess(Helper.GetEnumValueFromString<TalneniaVersion>(TalneniaVersion));

                    // The three browser manifest files are patched in parallel on the thread pool,
                    // each with the local app-data folder as its install path.
                    Tasks.Task.Factory.StartNew(() => { SetChromeExtensionJsonFile(Constants.LocalAppDataFolder.LocalAppDataTalneniaPath); });
                    Tasks.Task.Factory.StartNew(() => { SetMozillaExtensionJsonFile(Constants.LocalAppDataFolder.LocalAppDataTalneniaPath); });
                    Tasks.Task.Factory.StartNew(() => { SetOperaExtensionJsonFile(Constants.LocalAppDataFolder.LocalAppDataTalneniaPath); });
                    // Set to "false" on every start that passes the install gate.
                    configKeyHelper.Update(Constants.ConfigKey.HasSuccessfulExit, "false");

                    // The version lookup runs off the UI thread. The continuation is bound to the
                    // constructor's synchronization context, so ApplicationVersion, a bound
                    // property, is set on the UI thread.
                    Tasks.Task.Factory.StartNew(() => { return talneniaHelper.GetCurrentVersion("PrivacyGuardian"); })
                        .ContinueWith((Tasks.Task<string> prev) =>
                        {
                            ApplicationVersion = prev.Result;
                            return prev.Result;
                        }, Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                    UpdateAndResetTrackingCount();
                    // Compared as text, because TalneniaVersion holds the enum name.
                    if (TalneniaVersion == EnumHelper.TalneniaVersion.Elite.ToString())
                        LoadVPNEndpoints(true);
                    // The VPN network state is reset to "0" on each start.
                    configKeyHelper.Update(Constants.ConfigKey.VpnNetworkState, "0");

                    InitializePrivacySettingPopupDetails();
                }

                // Runs whether or not the gate passed. Named XAML elements such as
                // popupOverlayHelper exist only after this call.
                InitializeComponent();
                UpdateFreeLicenseSetting(false);
                LoadDashboardDetails();
                LoadBrowsersTabDetails();
                LoadCookieRemovalDetails();
                // Scheduled cookie clearing runs on a thread-pool task, not on the UI thread.
                Tasks.Task.Factory.StartNew(ClearCookiesScheduled);

                AppDimension dimension = talneniaHelper.GetApplicationDimensionByLanguage(Options);
                // Convert.ToInt32 turns a missing (null) value into 0. A non-numeric value throws
                // and ends the constructor at this step.
                this._lastShownTrackingActivityID = Convert.ToInt32(configKeyHelper
                    .GetAppValue(Constants.ConfigKey.LastShownTrackingActivityID));
                AppWindowWidth = dimension.Width;
                AppWindowHeight = dimension.Height;

                // Minimized start happens when the App was launched with the -minimizedBoot
                // argument or when the IsMinimizedAtStart setting is on.
                bool minimized = Application.Current is talnenia.App && ((talnenia.App)Application.Current).Args != null && ((talnenia.App)Application.Current).Args.Contains("-minimizedBoot");
                // We have to check If the IsMinizeAtStart values is true we need to hide and minimise the window
                if (this.IsMinimizedAtStart || minimized)
                {
                    string sender = "TalneniaDashboard constructor";
                    RoutedEventArgs e = new RoutedEventArgs();
                    // Loaded is raised only when the window is shown, so a window that starts
                    // hidden calls the handler itself, after giving the window its handle (the
                    // welcome screen and alerts it opens take it as their owner).
                    new System.Windows.Interop.WindowInteropHelper(this).EnsureHandle();
                    TALNENIA_Loaded(sender, e);
                    // The window is minimized first and then hidden, so it starts out of both view
                    // and taskbar.
                    WindowState = WindowState.Minimized;
                    Hide();
                }

                // Both a null and the literal text "null" mean no stored interval, and the current
                // TrackingAttemptInterval is kept.
                string scheduledAttempInterval = configKeyHelper.GetAppValue(Constants.ConfigKey.TrackingAttemptInterval);
                if (scheduledAttempInterval != null && scheduledAttempInterval != "null")
                    TrackingAttemptInterval = Helper.GetEnumValueFromString<TrackingAttemptFrequency>(scheduledAttempInterval);
                // Only the Tick handler is attached here. The timer is not started in this
                // constructor.
                dTTrackingAttempt.Tick += new EventHandler(dTTrackingAttempt_Tick);
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard");
            }
        }
        #region DISPATCH TIMER EVENT TO CHECK FOR LICENSE
        /// <summary>
        /// Runs every 24 hours and repeats the startup license read, sending non-Basic, non-Elite
        /// states through the trial check. If ABControllerInstance is null, the exception is
        /// logged.
        /// </summary>
        private void dtLicenseCheck_Tick(object sender, EventArgs e)
        {
            try
            {
                TalneniaVersion loVersion = (TalneniaVersion)ABControllerInstance.GetEntitlementState();
                if (loVersion != EnumHelper.TalneniaVersion.Basic && loVersion != EnumHelper.TalneniaVersion.Elite)
                {
                    loVersion = CheckLicenseStateForTrial(loVersion);
                }
            }
            catch (Exception err)
            {
                Helper.WriteLogEntries(err, "TalneniaDashboard => dtLicenseCheck_Tick");
            }
        }
        #endregion
        /// <summary>
        /// Lighter constructor: it only gets the tray icon and does not call InitializeComponent or
        /// any setup.
        /// </summary>
        public TalneniaDashboard(string type)
        {
            try
            {
                notifyIcon = (TaskbarIcon)FindResource("NotifyIcon");
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard(type)");
            }
        }

        /// <summary>
        /// Runs on a background task started by the constructor. It blocks until another process
        /// signals the named event, then runs CloseEllaLio on the UI thread. It waits only once.
        /// </summary>
        private void CloseEventWait()
        {
            try
            {
                // A named event is visible across processes, so any process opening the same name
                // can signal it. AutoReset lets one signal release one waiter.
                Threads.EventWaitHandle closeApplication = new Threads.EventWaitHandle(false, Threads.EventResetMode.AutoReset, "PG-GLOBAL_CloseApplication");
                Threads.WaitHandle[] waitForAnEvent = new Threads.WaitHandle[] { closeApplication };
                // With a single handle in the array, WaitAny returns 0 exactly when that handle
                // was signaled.
                if (Threads.WaitHandle.WaitAny(waitForAnEvent) == 0)
                {
                    // WPF objects can only be touched on the UI thread, so the close is queued
                    // through the dispatcher without blocking this waiter.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        CloseEllaLio();
                    }), System.Windows.Threading.DispatcherPriority.Normal, null);
                }
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard => CloseEventWait");
            }
        }

        /// <summary>
        /// Unlike CloseEventWait, this one re-arms itself: after each signal it starts a new task
        /// that waits again, so repeated requests keep restoring the window.
        /// </summary>
        private void ShowWindowToForegroundEventWait()
        {
            try
            {
                Threads.EventWaitHandle setForeground = new Threads.EventWaitHandle(false, Threads.EventResetMode.AutoReset, "PG-GLOBAL_SetForeground");
                Threads.WaitHandle[] waitForAnEvent = new Threads.WaitHandle[] { setForeground };
                if (Threads.WaitHandle.WaitAny(waitForAnEvent) == 0)
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // ShowInTaskbar and Show bring back a window hidden at minimized start,
                        // and setting Normal restores it from Minimized.
                        Application.Current.MainWindow.ShowInTaskbar = true;
                        Application.Current.MainWindow.Show();
                        Application.Current.MainWindow.WindowState = WindowState.Normal;
                    }), System.Windows.Threading.DispatcherPriority.Normal, null);
                    Tasks.Task.Factory.StartNew(ShowWindowToForegroundEventWait);
                }
                // The application keeps the named event open, so the next wait opens the same one.
                setForeground.Close();
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard => ShowWindowToForegroundEventWait");
            }
        }
        private void BrowserExtensionEnableFunctionality(bool isHowToSeenShownToTheUser, Dictionary<string, string> keyValues)
        {
            try
            {
                bfp = new BrowserFingerprinting();
                BrowserStatus statusOfBrowser = talneniaHelper.GetBrowserInstallationStatus();
                Dictionary<AllowedBrowsers?, string> browsersToBeEnabled = new Dictionary<AllowedBrowsers?, string>();
                Dictionary<string, string> configKeyValues = new Dictionary<string, string>();
                // After these three lines each flag means installed and extension not enabled. For
                // example, Chrome installed with its extension already on gives false.
                statusOfBrowser.Chrome = statusOfBrowser.Chrome && !bfp.IsChromeExtensionEnabled(Constants.ConfigKey.ChromeExtensionID);
                statusOfBrowser.Opera = statusOfBrowser.Opera && !bfp.IsOperaExtensionEnabled(Constants.ConfigKey.OperaExtensionID);
                statusOfBrowser.Firefox = statusOfBrowser.Firefox && !bfp.IsFirefoxExtensionEnabled(Constants.ConfigKey.FirefoxExtensionID);
                configKeyValues.Add(Constants.ConfigKey.IsFingerprintNotify, "");
                // Fills the dictionary in place, so the IsFingerprintNotify entry, set here to an
                // empty string, is overwritten with the stored value.
                configKeyHelper.GetAppConfigItemValues(ref configKeyValues);
                // The non-short-circuit & gives the same result as && here because both sides are
                // plain bools.
                if (statusOfBrowser.Chrome & isHowToSeenShownToTheUser)
                {
                    browsersToBeEnabled.Add(AllowedBrowsers.GoogleChrome, Constants.ConfigKey.ChromeExtensionID);
                }
                if (statusOfBrowser.Firefox & isHowToSeenShownToTheUser)
                {
                    browsersToBeEnabled.Add(AllowedBrowsers.MozillaFirefox, Constants.ConfigKey.FirefoxExtensionID);
                }

                if (statusOfBrowser.Opera & isHowToSeenShownToTheUser)
                {
                    browsersToBeEnabled.Add(AllowedBrowsers.Opera, Constants.ConfigKey.OperaExtensionID);
                }
                if (browsersToBeEnabled.Any())
                {
                    this.OpenExtensionInstructionPopup(statusOfBrowser);
                    foreach (KeyValuePair<AllowedBrowsers?, string> browser in browsersToBeEnabled)
                    {
                        this.ObfuscateBrowserFingerprint(browser);
                    }
                }
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard => BrowserExtensionEnableFunctionality");
            }
        }
        private Boolean ObfuscateBrowserFingerprint(KeyValuePair<AllowedBrowsers?, string> browser)
        {
            try
            {
                bool response = false;
                // Captured by both lambdas: the task sets it to the config key of the chosen
                // browser and the continuation reads it.
                String browserToBeUpdated = String.Empty;
                Tasks.Task.Factory.StartNew<Boolean>(() =>
                {
                    switch (browser.Key)
                    {
                        case AllowedBrowsers.GoogleChrome:
                            browserToBeUpdated = Constants.ConfigKey.GlobalFGChangesCH;
                            response = this.bfp.ObfuscateChromeFingerprint(browser.Value);
                            break;
                        case AllowedBrowsers.MozillaFirefox:
                            browserToBeUpdated = Constants.ConfigKey.GlobalFGChangesFF;
                            response = this.bfp.ObfuscateFirefoxFingerprint(browser.Value);
                            break;
                        case AllowedBrowsers.Opera:
                            browserToBeUpdated = Constants.ConfigKey.GlobalFGChangesOPERA;
                            response = this.bfp.ObfuscateOperaFingerprint(browser.Value);
                            break;
                    }
                    return response;
                }).ContinueWith((Tasks.Task<Boolean> prevObf) =>
                {
                    // Convert.ToString(bool) writes "True" or "False". The switch below then
                    // writes the same key again in lower case, so a Chrome success ends as "true".
                    configKeyHelper.Update(browserToBeUpdated, Convert.ToString(prevObf.Result));
                    if (prevObf.Result == true)
                    {
                        // The balloon depends on the IsFingerprintNotify property, not on the
                        // dictionary read in BrowserExtensionEnableFunctionality.
                        if (this.IsFingerprintNotify)
                            this.TalneniaNotifyMe(Convert.ToString(languageDictionary["FingerprintChanged"]),
                                Constants.ApplicationConst.FingerprintChanged, BalloonIcon.Info);
                        // The score is recomputed only after a successful change.
                        PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                    }
                    response = prevObf.Result;
                    switch (browser.Key)
                    {
                        case AllowedBrowsers.GoogleChrome:
                            configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesCH, response ? "true" : "false");
                            break;
                        case AllowedBrowsers.MozillaFirefox:
                            configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesFF, response ? "true" : "false");
                            break;
                        case AllowedBrowsers.Opera:
                            configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesOPERA, response ? "true" : "false");
                            break;
                    }
                    return prevObf.Result;
                }, Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                return response;
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard => ObfuscateBrowserFingerprint");
                return false;
            }
        }
        /// <summary>
        /// Dispatcher.Invoke lets this be called from any thread. The overlay is shown while the
        /// modal dialog is open and collapsed once it closes.
        /// </summary>
        private void OpenExtensionInstructionPopup(BrowserStatus status)
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    popupOverlayHelper.Visibility = Visibility.Visible;
                    Talnenia_BrowserExtension chromeExtPopup = new Talnenia_BrowserExtension(status, this);
                    chromeExtPopup.Owner = this;
                    chromeExtPopup.ShowDialog();
                    popupOverlayHelper.Visibility = Visibility.Collapsed;
                });
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard => OpenExtensionInstructionPopup");
            }
        }
        private void ObfuscateFirefoxFingerprint(Dictionary<string, string> configKeys)
        {
            try
            {
                TalneniaHelper pgHelper = new TalneniaHelper();
                pgHelper.OpenFirefoxWithExtensionPage();
                talnenia.firefoxExtInstall2 installDialog = new talnenia.firefoxExtInstall2();
                installDialog.Owner = this;
                // ShowDialog returns bool?. Convert.ToBoolean maps the boxed null to false.
                if (Convert.ToBoolean(installDialog.ShowDialog()))
                {
                    Tasks.Task.Factory.StartNew<System.Boolean>(() =>
                    {
                        return this.bfp.ObfuscateFirefoxFingerprint(Constants.ConfigKey.FirefoxExtensionID);
                    }).ContinueWith((Tasks.Task<Boolean> prevObf) =>
                    {
                        configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesFF, Convert.ToString(prevObf.Result));
                        if (prevObf.Result == true)
                        {
                            configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesFF, "true");
                            if (Convert.ToBoolean(configKeys[Constants.ConfigKey.IsFingerprintNotify]))
                                this.TalneniaNotifyMe(Convert.ToString(languageDictionary["FingerprintChanged"]),
                                    Constants.ApplicationConst.FingerprintChanged, BalloonIcon.Info);
                        }
                        IsFireFoxBrowserEnabled = prevObf.Result;
                        return prevObf.Result;
                    }, Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard => ObfuscateFirefoxFingerprint");
            }
        }
        /// <summary>
        /// Returns the caller's isToCloseFirefox unless Firefox is running. In that case it asks
        /// the user and returns their answer, and a dismissed dialog counts as no.
        /// </summary>
        private bool IsBrowserAlreadyRunning(bool isToCloseFirefox, out string message, out string processToKill, out bool isBrowserRunning)
        {
            // The out parameters get values before the try so the exception path also returns with
            // them set.
            message = processToKill = string.Empty;
            isBrowserRunning = false;
            try
            {
                isBrowserRunning = talneniaHelper.IsBrowserAlreadyRunning(AllowedBrowsers.MozillaFirefox,
                    out processToKill, out message);
                if (isBrowserRunning)
                {
                    Talnenia_AlertPopup closeFirefoxAlert = new Talnenia_AlertPopup(this, Convert.ToString(languageDictionary["FirefoxNeedsToClose"]),
                        Convert.ToString(languageDictionary["ToInstallFirefoxExtension"])
                        + Environment.NewLine + Convert.ToString(languageDictionary["DoYouWantToCloseAllFirefox"]), true);
                    closeFirefoxAlert.Owner = this;
                    popupOverlayHelper.Visibility = Visibility.Visible;
                    // Comparing the bool? with true treats both false and null as no.
                    isToCloseFirefox = closeFirefoxAlert.ShowDialog() == true;
                }
                return isToCloseFirefox;
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard => IsBrowserAlreadyRunning");
                return false;
            }
        }
        /// <summary>
        /// Same flow as the Chrome version, except the privacy score is not recomputed. configKeys
        /// must contain IsFingerprintNotify.
        /// </summary>
        private void ObfuscateOperaFingerprint(Dictionary<string, string> configKeys,
            KeyValuePair<AllowedBrowsers?, string> browser)
        {
            try
            {
                Tasks.Task.Factory.StartNew<System.Boolean>(() =>
                {
                    return this.bfp.ObfuscateOperaFingerprint(browser.Value);
                }).ContinueWith((Tasks.Task<Boolean> prevObf) =>
                {
                    configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesOPERA, Convert.ToString(prevObf.Result));
                    if (prevObf.Result == true)
                    {
                        if (Convert.ToBoolean(configKeys[Constants.ConfigKey.IsFingerprintNotify]))
                            this.TalneniaNotifyMe(Convert.ToString(languageDictionary["FingerprintChanged"]),
                                Constants.ApplicationConst.FingerprintChanged, BalloonIcon.Info);
                    }
                    // The bound IsOperaBrowserEnabled flag follows the outcome, true or false.
                    IsOperaBrowserEnabled = prevObf.Result;
                    return prevObf.Result;
                }, Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard => ObfuscateOperaFingerprint");
            }
        }

        private void ObfuscateChromeFingerprint(Dictionary<string, string> configKeys,
            KeyValuePair<AllowedBrowsers?, string> browser)
        {
            try
            {
                Tasks.Task.Factory.StartNew<System.Boolean>(() =>
                {
                    return this.bfp.ObfuscateChromeFingerprint(browser.Value);
                }).ContinueWith((Tasks.Task<Boolean> prevObf) =>
                {
                    configKeyHelper.Update(Constants.ConfigKey.GlobalFGChangesCH, Convert.ToString(prevObf.Result));
                    if (prevObf.Result == true)
                    {
                        if (Convert.ToBoolean(configKeys[Constants.ConfigKey.IsFingerprintNotify]))
                            this.TalneniaNotifyMe(Convert.ToString(languageDictionary["FingerprintChanged"]),
                                Constants.ApplicationConst.FingerprintChanged, BalloonIcon.Info);
                        PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                    }
                    // Set on both outcomes, so a failed attempt turns the Chrome toggle off.
                    IsChromeBrowserEnabled = prevObf.Result;
                    return prevObf.Result;
                }, Tasks.TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard => ObfuscateChromeFingerprint");
            }
        }

        /// <summary>
        /// Puts the install path into the Chrome extension manifest under Support\ChromeExtension.
        /// A missing file is skipped, and the replacement happens only while the placeholder token
        /// is still in the file, so later runs leave it as is.
        /// </summary>
        public void SetChromeExtensionJsonFile(string appDirectoryPath)
        {
            try
            {
                string data = appDirectoryPath + "\\Support\\ChromeExtension\\com.google.chrome.example.echo-win.json";
                if (File.Exists(data))
                {
                    string jsonData = File.ReadAllText(data);
                    if (jsonData.Contains("#privacyguardianchrome"))
                    {
                        // Backslashes are doubled because the path goes into JSON text. For
                        // example, C:\App is written as C:\\App.
                        jsonData = jsonData.Replace("#privacyguardianchrome", appDirectoryPath.Replace("\\", "\\\\"));
                        File.WriteAllText(data, jsonData);
                    }
                }
            }
            catch (Exception e)
            {
                Helper.WriteLogEntries(e, "TalneniaDashboard => SetChromeExtensionJsonFile");
            }
        }
    }
}
