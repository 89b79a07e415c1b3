/*
 * Drives a WPF panel that shows install, update, launch and progress controls for a fixed set of
 * products, and binds every control to boolean and text properties on the window itself. The
 * constructor sets up the licensing controllers and fills a LaunchableProducts list. It maps each
 * product's State to its button flags through one Set*BtnState method per product group, then
 * starts a thread that waits on three named system events. Setters may run on that thread or on
 * short-lived startup threads, so OnPropertyChanged posts every notification to the UI dispatcher.
 * Refresh signals, install completion and entitlement changes all end in UpdateProductsInfo
 * followed by UpdateBtnStates, and m_IsMonitorStarted holds refreshes back while a product is
 * being monitored.
 */
using talnenia.Common;
using talnenia.Controller;
using talnenia.Resources.Resources;
using MELBETIX.ABController;
using System;
using System.Diagnostics;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.CodeDom.Compiler;
using System.Windows.Markup;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;

namespace Phoenix360
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// These are the starting visibility flags before the first UpdateBtnStates call.
        /// installBPImageVisible and unsupportedInstallButtonVisible start true, so the install
        /// picture and the fallback button show until SetBPBtnState rewrites them for the browsers
        /// it detects.
        /// </summary>
        private bool installBPImageVisible = true;
        private bool runBPImageVisible;
        private bool chromeOnlyGridVisible;
        private bool chromeAndFirefoxGridVisible;
        private bool firefoxOnlyGridVisible;
        private bool installOnChromeVisible;
        private bool runOnChromeVisible;
        private bool installOnFirefoxVisible;
        private bool unsupportedInstallButtonVisible = true;
        private bool runOnFirefoxVisible;

        /// <summary>
        /// This property has no backing field. The getter asks AP_Utils on every read, and the
        /// setter writes through AP_Utils before raising the notification, so a bound control shows
        /// what IsAppAutoStarted reports after the write rather than the value that was assigned.
        /// </summary>
        public bool IsAutostart
        {
            get
            {
                return AP_Utils.IsAppAutoStarted();
            }
            set
            {
                AP_Utils.SetAutostartedApp(value);

                this.OnPropertyChanged("IsAutostart");
            }
        }

        /// <summary>
        /// Every flag property below follows the same pattern: store the value, then raise
        /// PropertyChanged by a literal name. The string must match the property name exactly,
        /// because bindings look the property up by that text; a mismatch leaves the control stale
        /// and raises no error.
        /// </summary>
        public bool RunBPImageVisible
        {
            get
            {
                return this.runBPImageVisible;
            }
            set
            {
                this.runBPImageVisible = value;
                this.OnPropertyChanged("RunBPImageVisible");
            }
        }
        public bool InstallBPImageVisible
        {
            get
            {
                return this.installBPImageVisible;
            }
            set
            {
                this.installBPImageVisible = value;
                this.OnPropertyChanged("InstallBPImageVisible");
            }
        }
        /// <summary>
        /// SetBPBtnState writes the three grid flags together, so at most one of them is true. When
        /// neither browser is found, all three are false.
        /// </summary>
        public bool ChromeOnlyGridVisible
        {
            get
            {
                return this.chromeOnlyGridVisible;
            }
            set
            {
                this.chromeOnlyGridVisible = value;
                this.OnPropertyChanged("ChromeOnlyGridVisible");
            }
        }
        public bool ChromeAndFirefoxGridVisible
        {
            get
            {
                return this.chromeAndFirefoxGridVisible;
            }
            set
            {
                this.chromeAndFirefoxGridVisible = value;
                this.OnPropertyChanged("ChromeAndFirefoxGridVisible");
            }
        }
        public bool FirefoxOnlyGridVisible
        {
            get
            {
                return this.firefoxOnlyGridVisible;
            }
            set
            {
                this.firefoxOnlyGridVisible = value;
                this.OnPropertyChanged("FirefoxOnlyGridVisible");
            }
        }
        /// <summary>
        /// These per-browser install and run flags are written only inside SetBPBtnState, and only
        /// in some of its states. In any other state they keep whatever the last call left.
        /// </summary>
        public bool InstallOnChromeVisible
        {
            get
            {
                return this.installOnChromeVisible;
            }
            set
            {
                this.installOnChromeVisible = value;
                this.OnPropertyChanged("InstallOnChromeVisible");
            }
        }
        public bool RunOnChromeVisible
        {
            get
            {
                return this.runOnChromeVisible;
            }
            set
            {
                this.runOnChromeVisible = value;
                this.OnPropertyChanged("RunOnChromeVisible");
            }
        }
        public bool InstallOnFirefoxVisible
        {
            get
            {
                return this.installOnFirefoxVisible;
            }
            set
            {
                this.installOnFirefoxVisible = value;
                this.OnPropertyChanged("InstallOnFirefoxVisible");
            }
        }
        /// <summary>
        /// This flag is shown in the NotInstalled state when no supported browser is detected.
        /// Clicking the button runs UnsupportedInstallButton_Click, which opens the activation URL.
        /// </summary>
        public bool UnsupportedInstallButtonVisible
        {
            get
            {
                return this.unsupportedInstallButtonVisible;
            }
            set
            {
                this.unsupportedInstallButtonVisible = value;
                this.OnPropertyChanged("UnsupportedInstallButtonVisible");
            }
        }
        public bool RunOnFirefoxVisible
        {
            get
            {
                return this.runOnFirefoxVisible;
            }
            set
            {
                this.runOnFirefoxVisible = value;
                this.OnPropertyChanged("RunOnFirefoxVisible");
            }
        }

        /// <summary>
        /// The overlay covers the panel while any product reports Installing. UpdateBtnStates
        /// recomputes it from the whole product list, and the refresh thread reads it to skip
        /// general refreshes during an install.
        /// </summary>
        private bool installingOverlayVisible;
        public bool InstallingOverlayVisible
        {
            get
            {
                return this.installingOverlayVisible;
            }
            set
            {
                this.installingOverlayVisible = value;
                this.OnPropertyChanged("InstallingOverlayVisible");
            }
        }

        /// <summary>
        /// The SM, PG and MK groups each have Launch, Installing, Install, UpdateAvailable,
        /// CommingSoon and StartingUp flags; BP has all of these except UpdateAvailable. Each
        /// group's Set*BtnState writes every flag except StartingUp, which only
        /// ProductStartUpThread touches.
        /// </summary>
        private bool sMLaunchBtn;
        public bool SMLaunchBtn
        {
            get
            {
                return this.sMLaunchBtn;
            }
            set
            {
                this.sMLaunchBtn = value;
                this.OnPropertyChanged("SMLaunchBtn");
            }
        }

        private bool sMInstallingBtn;
        public bool SMInstallingBtn
        {
            get
            {
                return this.sMInstallingBtn;
            }
            set
            {
                this.sMInstallingBtn = value;
                this.OnPropertyChanged("SMInstallingBtn");
            }
        }
        /// <summary>
        /// This is the caption on the installing overlay. Each Set*BtnState sets it from a resource
        /// string in its Installing case, so when several products are installing it holds the
        /// caption of the last group processed in UpdateBtnStates order, which is SM, MK, PG, then
        /// BP.
        /// </summary>
        private string installingProductText = String.Empty;
        public string InstallingProductText
        {
            get
            {
                return this.installingProductText;
            }
            set
            {
                this.installingProductText = value;
                this.OnPropertyChanged("InstallingProductText");
            }
        }
        /// <summary>
        /// The Install and UpdateAvailable flags start true. UpdateBtnStates overwrites them in the
        /// constructor for every state the switch lists; a product in any other state keeps these
        /// defaults.
        /// </summary>
        private bool sMInstallBtn = true;
        public bool SMInstallBtn
        {
            get
            {
                return this.sMInstallBtn;
            }
            set
            {
                this.sMInstallBtn = value;
                this.OnPropertyChanged("SMInstallBtn");
            }
        }

        private bool sMUpdateAvailableBtn = true;
        public bool SMUpdateAvailableBtn
        {
            get
            {
                return this.sMUpdateAvailableBtn;
            }
            set
            {
                this.sMUpdateAvailableBtn = value;
                this.OnPropertyChanged("SMUpdateAvailableBtn");
            }
        }

        private bool pGLaunchBtn;
        public bool PGLaunchBtn
        {
            get
            {
                return this.pGLaunchBtn;
            }
            set
            {
                this.pGLaunchBtn = value;
                this.OnPropertyChanged("PGLaunchBtn");
            }
        }

        private bool pGInstallingBtn;
        public bool PGInstallingBtn
        {
            get
            {
                return this.pGInstallingBtn;
            }
            set
            {
                this.pGInstallingBtn = value;
                this.OnPropertyChanged("PGInstallingBtn");
            }
        }

        private bool pGInstallBtn = true;
        public bool PGInstallBtn
        {
            get
            {
                return this.pGInstallBtn;
            }
            set
            {
                this.pGInstallBtn = value;
                this.OnPropertyChanged("PGInstallBtn");
            }
        }

        private bool pGUpdateAvailableBtn = true;
        public bool PGUpdateAvailableBtn
        {
            get
            {
                return this.pGUpdateAvailableBtn;
            }
            set
            {
                this.pGUpdateAvailableBtn = value;
                this.OnPropertyChanged("PGUpdateAvailableBtn");
            }
        }

        private bool mKLaunchBtn;
        public bool MKLaunchBtn
        {
            get
            {
                return this.mKLaunchBtn;
            }
            set
            {
                this.mKLaunchBtn = value;
                this.OnPropertyChanged("MKLaunchBtn");
            }
        }

        private bool mKInstallingBtn;
        public bool MKInstallingBtn
        {
            get
            {
                return this.mKInstallingBtn;
            }
            set
            {
                this.mKInstallingBtn = value;
                this.OnPropertyChanged("MKInstallingBtn");
            }
        }
        private bool mKInstallBtn = true;
        public bool MKInstallBtn
        {
            get
            {
                return this.mKInstallBtn;
            }
            set
            {
                this.mKInstallBtn = value;
                this.OnPropertyChanged("MKInstallBtn");
            }
        }

        private bool mKUpdateAvailableBtn = true;
        public bool MKUpdateAvailableBtn
        {
            get
            {
                return this.mKUpdateAvailableBtn;
            }
            set
            {
                this.mKUpdateAvailableBtn = value;
                this.OnPropertyChanged("MKUpdateAvailableBtn");
            }
        }

        private bool bPLaunchBtn;
        public bool BPLaunchBtn
        {
            get
            {
                return this.bPLaunchBtn;
            }
            set
            {
                this.bPLaunchBtn = value;
                this.OnPropertyChanged("BPLaunchBtn");
            }
        }

        private bool bPInstallingBtn;
        public bool BPInstallingBtn
        {
            get
            {
                return this.bPInstallingBtn;
            }
            set
            {
                this.bPInstallingBtn = value;
                this.OnPropertyChanged("BPInstallingBtn");
            }
        }
        private bool bPInstallBtn = true;
        public bool BPInstallBtn
        {
            get
            {
                return this.bPInstallBtn;
            }
            set
            {
                this.bPInstallBtn = value;
                this.OnPropertyChanged("BPInstallBtn");
            }
        }

        /// <summary>
        /// Each group's CommingSoon flag is set true only in the NotAvailable case of that group's
        /// switch.
        /// </summary>
        private bool sMCommingSoon;
        public bool SMCommingSoon
        {
            get
            {
                return this.sMCommingSoon;
            }
            set
            {
                this.sMCommingSoon = value;
                this.OnPropertyChanged("SMCommingSoon");
            }
        }

        private bool pGCommingSoon;
        public bool PGCommingSoon
        {
            get
            {
                return this.pGCommingSoon;
            }
            set
            {
                this.pGCommingSoon = value;
                this.OnPropertyChanged("PGCommingSoon");
            }
        }

        private bool mKCommingSoon;
        public bool MKCommingSoon
        {
            get
            {
                return this.mKCommingSoon;
            }
            set
            {
                this.mKCommingSoon = value;
                this.OnPropertyChanged("MKCommingSoon");
            }
        }

        private bool bPCommingSoon;
        public bool BPCommingSoon
        {
            get
            {
                return this.bPCommingSoon;
            }
            set
            {
                this.bPCommingSoon = value;
                this.OnPropertyChanged("BPCommingSoon");
            }
        }

        /// <summary>
        /// The StartingUp flags are raised for three seconds by ProductStartUpThread after a Run
        /// click. The Set*BtnState methods never write them.
        /// </summary>
        private bool pGStartingUp;
        public bool PGStartingUp
        {
            get
            {
                return this.pGStartingUp;
            }
            set
            {
                this.pGStartingUp = value;
                this.OnPropertyChanged("PGStartingUp");
            }
        }

        private bool mKStartingUp;
        public bool MKStartingUp
        {
            get
            {
                return this.mKStartingUp;
            }
            set
            {
                this.mKStartingUp = value;
                this.OnPropertyChanged("MKStartingUp");
            }
        }

        private bool sMStartingUp;
        public bool SMStartingUp
        {
            get
            {
                return this.sMStartingUp;
            }
            set
            {
                this.sMStartingUp = value;
                this.OnPropertyChanged("SMStartingUp");
            }
        }

        private bool bPStartingUp;
        public bool BPStartingUp
        {
            get
            {
                return this.bPStartingUp;
            }
            set
            {
                this.bPStartingUp = value;
                this.OnPropertyChanged("BPStartingUp");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is copied to a local first, so a handler removed on another thread cannot
        /// become null between the check and the call. With no subscriber, nothing is posted at
        /// all. With a subscriber, the raise is queued through BeginInvoke, so a setter called from
        /// the event thread or a startup thread never touches bound controls off the UI thread.
        /// Queued notifications run in posting order, and bindings read the getter when a
        /// notification runs, not when the setter ran.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // This runs on the UI thread. Clearing Topmost here means the topmost state
                    // chosen by CheckFirstRun lasts only until the first queued notification is
                    // processed.
                    handler(this, new PropertyChangedEventArgs(propertyName));


                    // Fix for window appearing before other windows
                    if (Topmost)
                        Topmost = false;


                }));
            }
        }

        const string HOCKEY_APP_ID = "YOUR_HOCKEYAPP_APP_ID";
        /// <summary>
        /// The event thread sets this flag when it starts monitoring a product, and
        /// M_monitor_OnStopped clears it. While it is true, general refresh signals are ignored and
        /// no second monitor is started.
        /// </summary>
        private bool m_IsMonitorStarted = false;

        /// <summary>
        /// This instance is created in Initialize. The entitlement-changed event and the
        /// activation, About and update-check buttons all go through it.
        /// </summary>
        ABController m_ABController;

        /// <summary>
        /// This holds the LaunchableProduct entries built by PopulateProductsList. Button states
        /// are derived from their State values, and install, update and launch calls are passed on
        /// to it.
        /// </summary>
        LaunchableProducts m_Products;

        //getting the error code and license state flags from the ABController
        int m_ActivationErrorCode;
        /// <summary>
        /// This is written only when the activation error code is zero.
        /// </summary>
        int m_ActivationLicenseState;

        /// <summary>
        /// Window Constructor intialise Members and links
        /// </summary>

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public MainWindow()
        {
            // The single-instance check comes first: if CommonUtil.IsAppRunning finds the panel
            // GUID in use, the process exits before any controller or product list is created.
            // After that, the order matters. Products must exist before UpdateBtnStates looks them
            // up by name, and the install-completed handler is attached before any install can be
            // started from a click.
            if (CommonUtil.IsAppRunning(CommonConstants.ActivePanelApplicationGuid))
            {
                System.Environment.Exit(0);
            }

            this.InitializeComponent();

            // Binding paths in the XAML resolve against this window, so each one names a property
            // declared in this class.
            this.DataContext = this;

            // This runs before Initialize, so the application info is already set when the
            // controllers are created.
            AppProperties.Instance.SetApplicationInfo(TalneniaFolderPaths.Phoenix360ExecutableName);

            // Initialize is async void, so it runs synchronously up to its await and then returns
            // here. The controllers therefore exist before CheckFirstRun runs. The rest of
            // Initialize continues later on the UI dispatcher, and its exceptions are caught
            // inside it.
            Initialize();

            // CheckFirstRun chooses the placement mode and Topmost before the saved coordinates
            // are applied below.
            CheckFirstRun();


            //Initialising the Product Class
            m_Products = new LaunchableProducts();
            // The handler re-reads all product info and rebuilds every button group once an
            // install started through this list completes.
            m_Products.OnInstallCompleted += M_Products_OnInstallCompleted;
            PopulateProductsList();

            // This applies the coordinates AP_Utils returns to Left and Top.
            SetWindowStartupPosition();

            // This is the first full mapping from product states to flags. Before it, the field
            // initializers decide what is visible.
            UpdateBtnStates();

            // Started once the products exist, since a refresh event already set is handled at once.
            StartEventHandlingThread();

        }
        /// <summary>
        /// Inside the try, the steps run in the order the existing notes describe: the entitlement
        /// controller, then Controller with its loggers, then ABController with its entitlement
        /// event. Any exception is logged through Controller.Log and not rethrown. If the failure
        /// comes before the assignment, m_ABController stays null, which the entitlement handler
        /// checks for.
        /// </summary>
        private async void Initialize()
        {
            try
            {
                //Before creating ABcontroller create Entitlement controller and send appropraite license type.
                //This license type is used to setup activation URLs.
                //before using Entitlement controller. make sure it is initilaized.
                EntitlementController.Instance.Initialize(isLegacy: false);

                //Controller is a helper class
                //You also need to initilize controller. refer code sample.
                var c = Controller.Instance;
                // Controller's log delegates are assigned before ABController is constructed.
                Controller.ExternalLogger = CommonUtil.ExternalLog;
                Controller.ExternalExceptionLogger = CommonUtil.ExternalExceptionLog;


                m_ABController = new ABController();
                // The handler can be raised from whichever thread the controller uses. It only
                // reads values and posts its UI work through EventReceived.
                m_ABController.OnEntlitementChanged += M_ABController_OnEntlitementChanged;


                // The await yields so the constructor can go on. DebugCheckForUpdates then runs
                // after about 10 ms on the captured UI context.
                await Task.Delay(10);

                DebugCheckForUpdates();
            }
            catch (Exception ex)
            {
                Controller.Log(CommonUtil.GetCurrentMethodName(), ex);
            }
        }

        private void DebugCheckForUpdates()
        {
        }

        /// <summary>
        /// This function is triggered if they are any changes in the state of the App Activation 
        /// </summary>
        void M_ABController_OnEntlitementChanged()
        {
            // The handler proceeds only when a controller exists and its activation error code is
            // 0; any other code leaves the license state and the buttons unchanged. For example,
            // an error code of 0 stores GetEntitlementState and queues a full refresh, while a
            // code of 5 is stored and the method returns.
            if (m_ABController == null)
                return;

            m_ActivationErrorCode = m_ABController.GetActivationErrorCode();

            if (m_ActivationErrorCode == 0)
            {
                m_ActivationLicenseState = m_ABController.GetEntitlementState();

                EventReceived();
            }
        }

        /// <summary>
        /// new Thread creates a foreground thread by default, and its loop never ends, so the
        /// process ends through System.Environment.Exit in OnClose. If the thread cannot be created
        /// or started, the failure is logged and the panel runs without refresh signals.
        /// </summary>
        private void StartEventHandlingThread()
        {
            try
            {
                Thread thread = new Thread(() => { EventHandler(); });
                thread.Start();
            }
            catch (Exception ex)
            {
                Controller.Log(CommonUtil.GetCurrentMethodName(), ex);
            }
        }
        private void EventHandler()
        {
            // This loop runs only on the worker thread started by StartEventHandlingThread and
            // waits forever on three named system-wide events. Index 0 leads to a general refresh,
            // index 1 to monitoring CommonConstants.PrivacyGuardian, and index 2 to monitoring
            // CommonConstants.ByePass.
            EventWaitHandle[] events = new EventWaitHandle[3];
            // Opened once and kept for the thread's life.
            events[0] = new EventWaitHandle(false, EventResetMode.ManualReset, CommonConstants.GLOBAL_ActivePanelRefreshEvent);
            // Each constructor opens the named event if it already exists, or creates it
            // unsignaled. ManualReset means a signal stays set until this loop resets it.
            events[1] = new EventWaitHandle(false, EventResetMode.ManualReset, CommonConstants.GLOBAL_ActivePanelPGRefreshEvent);
            events[2] = new EventWaitHandle(false, EventResetMode.ManualReset, CommonConstants.GLOBAL_ActivePanelBPRefreshEvent);

            while (true)
            {
                // WaitAny returns the lowest index among the handles that are signaled. For
                // example, if events 1 and 2 are both set, it returns 1 and the PG case runs; the
                // resets below then clear event 2 as well, so the BP case does not run for that
                // signal.
                int id = WaitHandle.WaitAny(events);

                switch (id)
                {
                    case (0):
                        {
                            // The refresh is skipped while a product is monitored or the overlay
                            // is up. The event is still reset below, so a skipped refresh is not
                            // retried later.
                            if (!m_IsMonitorStarted && !this.InstallingOverlayVisible)
                                this.EventReceived();

                            break;
                        }

                    case (1):
                        {
                            // Only one monitor runs at a time. The flag is set once MonitorProduct
                            // returns and stays set until M_monitor_OnStopped, so a PG or BP
                            // signal arriving in between only resets its event.
                            if (!m_IsMonitorStarted)
                            {
                                // This is called on the worker thread. The setters queue their
                                // notifications through the dispatcher, so the PG group switches
                                // to Installing without this thread touching any control.
                                this.SetPGBtnState(LaunchableProductState.Installing);
                                m_Products.MonitorProduct(CommonConstants.PrivacyGuardian, M_monitor_OnStopped);
                                m_IsMonitorStarted = true;
                            }
                            break;
                        }

                    case (2):
                        {
                            if (!m_IsMonitorStarted)
                            {
                                this.SetBPBtnState(LaunchableProductState.Installing);
                                m_Products.MonitorProduct(CommonConstants.ByePass, M_monitor_OnStopped);
                                m_IsMonitorStarted = true;
                            }
                            break;
                        }
                }

                // All three events are reset after every case, whichever one woke the loop. A
                // manual-reset event left signaled would make WaitAny return at once on every
                // pass.
                events[0].Reset();
                events[1].Reset();
                events[2].Reset();
            }
        }

        /// <summary>
        /// This is the callback passed to MonitorProduct. It only clears the flag, so the buttons
        /// change on the next refresh signal, entitlement change or install completion.
        /// </summary>
        void M_monitor_OnStopped(object sender, EventArgs e)
        {
            m_IsMonitorStarted = false;
        }

        /// <summary>
        /// The work is queued on the UI dispatcher, so UpdateProductsInfo and UpdateBtnStates run
        /// on the UI thread whichever thread made the call. The catch covers only the queuing
        /// itself; an exception inside the queued lambda surfaces on the dispatcher.
        /// </summary>
        private void EventReceived()
        {
            try
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    m_Products.UpdateProductsInfo();

                    UpdateBtnStates();
                }));
            }
            catch (Exception ex)
            {
                Controller.Log(CommonUtil.GetCurrentMethodName(), ex);
            }
        }
        /// <summary>
        /// CheckFirstRun treats an X of -100 from GetWindowSavedLocation as having no saved
        /// position: the window is centered and made topmost, and the first queued notification or
        /// the first drag clears Topmost. Any other X uses manual placement with the coordinates
        /// SetWindowStartupPosition applies.
        /// </summary>
        private void CheckFirstRun()
        {
            // this is for startup location
            if (AP_Utils.GetWindowSavedLocation().X == -100)
            {
                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                this.Topmost = true;
            }
            else
            {
                this.WindowStartupLocation = WindowStartupLocation.Manual;
                this.Topmost = false;
            }
        }

        /// <summary>
        /// The method looks up the four button groups by name and applies each State. The overlay
        /// is then forced off and turned back on if any product in the list is Installing,
        /// including the P360ActivePanel entry, which has no button group. For example, with SM
        /// Installing, SetSMBtnState shows the overlay, the reset hides it, and the loop finds SM
        /// and shows it again.
        /// </summary>
        private void UpdateBtnStates()
        {
            this.SetSMBtnState(this.m_Products.GetProductByName(CommonConstants.SystemMechanic).State);
            this.SetMKBtnState(this.m_Products.GetProductByName(CommonConstants.MalwareKiller).State);
            this.SetPGBtnState(this.m_Products.GetProductByName(CommonConstants.PrivacyGuardian).State);
            this.SetBPBtnState(this.m_Products.GetProductByName(CommonConstants.ByePass).State);
            this.InstallingOverlayVisible = false;
            foreach (LaunchableProduct p in this.m_Products.Products)
            {
                if (p.State == LaunchableProductState.Installing)
                {
                    this.InstallingOverlayVisible = true;
                    break;
                }
            }
        }

        private void SetSMBtnState(LaunchableProductState state)
        {
            // The shared animation is stopped on entry, and only the Installing case starts it
            // again. Each listed state writes all five flags: UpdateAvailable shows install and
            // update, NotAvailable shows install and coming-soon, NotInstalled shows install
            // alone, Installing shows only the installing indicator plus the overlay and caption,
            // and Installed shows only launch. Any other state reaches default and leaves the
            // flags as they were.
            GlobalUIEvents.FireAnimationEvent(false);
            switch (state)
            {
                case LaunchableProductState.UpdateAvailable:
                    this.SMInstallBtn = true;
                    this.SMInstallingBtn = false;
                    this.SMLaunchBtn = false;
                    this.SMUpdateAvailableBtn = true;
                    this.SMCommingSoon = false;
                    break;
                case LaunchableProductState.NotAvailable:
                    this.SMInstallBtn = true;
                    this.SMInstallingBtn = false;
                    this.SMLaunchBtn = false;
                    this.SMUpdateAvailableBtn = false;
                    this.SMCommingSoon = true;
                    break;
                case LaunchableProductState.NotInstalled:
                    this.SMInstallBtn = true;
                    this.SMInstallingBtn = false;
                    this.SMLaunchBtn = false;
                    this.SMUpdateAvailableBtn = false;
                    this.SMCommingSoon = false;
                    break;
                case LaunchableProductState.Installing:
                    GlobalUIEvents.FireAnimationEvent(true);
                    this.InstallingOverlayVisible = true;
                    this.InstallingProductText = talnenia.Resources.Resources.Resources.Installing_System_Mechanic;
                    this.SMInstallBtn = false;
                    this.SMInstallingBtn = true;
                    this.SMLaunchBtn = false;
                    this.SMUpdateAvailableBtn = false;
                    this.SMCommingSoon = false;
                    break;
                case LaunchableProductState.Installed:
                    this.SMInstallBtn = false;
                    this.SMInstallingBtn = false;
                    this.SMLaunchBtn = true;
                    this.SMUpdateAvailableBtn = false;
                    this.SMCommingSoon = false;
                    break;
                default:
                    break;
            }
        }
        private void SetMKBtnState(LaunchableProductState state)
        {
            // This uses the same state table as SetSMBtnState, applied to the MK flags and the MK
            // caption.
            GlobalUIEvents.FireAnimationEvent(false);
            switch (state)
            {

                case LaunchableProductState.UpdateAvailable:
                    this.MKInstallBtn = true;
                    this.MKInstallingBtn = false;
                    this.MKLaunchBtn = false;
                    this.MKUpdateAvailableBtn = true;
                    this.MKCommingSoon = false;
                    break;
                case LaunchableProductState.NotAvailable:
                    this.MKInstallBtn = true;
                    this.MKInstallingBtn = false;
                    this.MKLaunchBtn = false;
                    this.MKUpdateAvailableBtn = false;
                    this.MKCommingSoon = true;
                    break;
                case LaunchableProductState.NotInstalled:
                    this.MKInstallBtn = true;
                    this.MKInstallingBtn = false;
                    this.MKLaunchBtn = false;
                    this.MKUpdateAvailableBtn = false;
                    this.MKCommingSoon = false;
                    break;
                case LaunchableProductState.Installing:
                    GlobalUIEvents.FireAnimationEvent(true);
                    this.InstallingOverlayVisible = true;
                    this.InstallingProductText = talnenia.Resources.Resources.Resources.Installing_Malware_Killer;
                    this.MKInstallBtn = false;
                    this.MKInstallingBtn = true;
                    this.MKUpdateAvailableBtn = false;
                    this.MKLaunchBtn = false;
                    this.MKCommingSoon = false;
                    break;
                case LaunchableProductState.Installed:
                    this.MKInstallBtn = false;
                    this.MKInstallingBtn = false;
                    this.MKLaunchBtn = true;
                    this.MKUpdateAvailableBtn = false;
                    this.MKCommingSoon = false;
                    break;
                default:
                    break;
            }
        }

        private void SetPGBtnState(LaunchableProductState state)
        {
            // This method is also called from the event thread when a PG signal starts monitoring.
            // It only sets bound properties and fires the animation event, and it relies on
            // OnPropertyChanged to reach the UI thread.
            GlobalUIEvents.FireAnimationEvent(false);
            switch (state)
            {
                case LaunchableProductState.UpdateAvailable:
                    this.PGInstallBtn = true;
                    this.PGInstallingBtn = false;
                    this.PGLaunchBtn = false;
                    this.PGUpdateAvailableBtn = true;
                    this.PGCommingSoon = false;
                    break;

                case LaunchableProductState.NotAvailable:
                    this.PGInstallBtn = true;
                    this.PGInstallingBtn = false;
                    this.PGLaunchBtn = false;
                    this.PGUpdateAvailableBtn = false;
                    this.PGCommingSoon = true;
                    break;

                case LaunchableProductState.NotInstalled:
                    this.PGInstallBtn = true;
                    this.PGInstallingBtn = false;
                    this.PGLaunchBtn = false;
                    this.PGUpdateAvailableBtn = false;
                    this.PGCommingSoon = false;
                    break;

                case LaunchableProductState.Installing:
                    GlobalUIEvents.FireAnimationEvent(true);
                    this.InstallingOverlayVisible = true;
                    this.InstallingProductText = talnenia.Resources.Resources.Resources.Installing_Privacy_Guardian;
                    this.PGInstallBtn = false;
                    this.PGInstallingBtn = true;
                    this.PGLaunchBtn = false;
                    this.PGCommingSoon = false;
                    this.PGUpdateAvailableBtn = false;
                    break;

                case LaunchableProductState.Installed:
                    this.PGInstallBtn = false;
                    this.PGInstallingBtn = false;
                    this.PGLaunchBtn = true;
                    this.PGCommingSoon = false;
                    this.PGUpdateAvailableBtn = false;
                    break;
                default:
                    break;
            }
        }

        private void SetBPBtnState(LaunchableProductState state)
        {
            GlobalUIEvents.FireAnimationEvent(false);
            // A browser counts as present when CommonUtil.GetBrowserLocation returns a non-empty
            // location. This is checked on every call rather than cached, so a browser installed
            // or removed in the meantime shows up on the next refresh.
            LaunchableProduct bpProduct = this.m_Products.GetProductByName(CommonConstants.ByePass);
            bool chromeInstalled = !String.IsNullOrEmpty(CommonUtil.GetBrowserLocation(WebBrowsers.Chrome));
            bool firefoxInstalled = !String.IsNullOrEmpty(CommonUtil.GetBrowserLocation(WebBrowsers.FireFox));
            bool extPresentInChrome = false;
            bool extPresentInFirefox = false;

            // For example, with both browsers found, ChromeAndFirefoxGridVisible is true and the
            // two single-browser grids are false; with neither found, all three are false.
            this.ChromeOnlyGridVisible = (chromeInstalled && !firefoxInstalled);
            this.FirefoxOnlyGridVisible = (!chromeInstalled && firefoxInstalled);
            this.ChromeAndFirefoxGridVisible = (chromeInstalled && firefoxInstalled);
            
            // For updating the buttons based on Browser Extension is available for specific browsers
            foreach (WebBrowsers browser in bpProduct.AssociatedWebBrowsers)
            {
                // A browser counts as having the extension once it appears in
                // AssociatedWebBrowsers, however many times it is listed.
                if (browser == WebBrowsers.Chrome)
                {
                    extPresentInChrome = true;
                }
                if (browser == WebBrowsers.FireFox)
                {
                    extPresentInFirefox = true;
                }
            }
            switch (state)
            {
                // This case hides the per-browser buttons only for browsers that already have the
                // extension; the others keep their previous flags.
                case LaunchableProductState.NotAvailable:
                    this.BPInstallBtn = true;
                    this.BPInstallingBtn = false;
                    this.BPLaunchBtn = false;
                    this.BPCommingSoon = true;
                    if (extPresentInChrome)
                    {
                        this.InstallOnChromeVisible = false;
                        this.RunOnChromeVisible = false;
                    }
                    if (extPresentInFirefox)
                    {
                        this.InstallOnFirefoxVisible = false;
                        this.RunOnFirefoxVisible = false;
                    }
                    break;
                case LaunchableProductState.NotInstalled:
                    this.BPInstallBtn = true;
                    this.BPInstallingBtn = false;
                    this.BPLaunchBtn = false;
                    this.BPCommingSoon = false;
                    this.RunBPImageVisible = false;
                    this.InstallBPImageVisible = true;
                    // The case starts from the no-browser layout, then each detected browser hides
                    // the fallback button and picks install or run for itself. The
                    // firefoxInstalled block runs second and overwrites the shared image flags.
                    // For example, with both browsers installed, extPresentInChrome true and
                    // extPresentInFirefox false, the first block sets RunBPImageVisible true and
                    // the second sets it back to false with InstallBPImageVisible true.
                    this.UnsupportedInstallButtonVisible = true;

                    if (chromeInstalled)
                    {
                        this.UnsupportedInstallButtonVisible = false;
                        if (!extPresentInChrome)
                        {
                            this.InstallOnChromeVisible = true;
                            this.RunOnChromeVisible = false;
                            this.RunBPImageVisible = false;
                            this.InstallBPImageVisible = true;
                        }
                        else
                        {
                            this.InstallOnChromeVisible = false;
                            this.RunOnChromeVisible = true;
                            this.RunBPImageVisible = true;
                            this.InstallBPImageVisible = false;
                        }
                    }
                    if (firefoxInstalled)
                    {
                        this.UnsupportedInstallButtonVisible = false;
                        if (!extPresentInFirefox)
                        {
                            this.InstallOnFirefoxVisible = true;
                            this.RunOnFirefoxVisible = false;
                            this.RunBPImageVisible = false;
                            this.InstallBPImageVisible = true;
                        }
                        else
                        {
                            this.InstallOnFirefoxVisible = false;
                            this.RunOnFirefoxVisible = true;
                            this.RunBPImageVisible = true;
                            this.InstallBPImageVisible = false;
                        }
                    }
                    break;
                case LaunchableProductState.Installing:
                    GlobalUIEvents.FireAnimationEvent(true);
                    // This case leaves InstallBPImageVisible and the per-browser flags untouched,
                    // so the image and buttons already showing stay under the overlay.
                    this.InstallingOverlayVisible = true;
                    this.InstallingProductText = talnenia.Resources.Resources.Resources.Installing_ByePass;
                    this.BPInstallBtn = false;
                    this.BPInstallingBtn = true;
                    this.BPLaunchBtn = false;
                    this.BPCommingSoon = false;
                    this.RunBPImageVisible = false;
                    break;
                case LaunchableProductState.Installed:
                    this.BPInstallBtn = false;
                    this.BPInstallingBtn = false;
                    this.BPLaunchBtn = true;
                    this.BPCommingSoon = false;
                    this.RunBPImageVisible = true;
                    this.InstallBPImageVisible = false;

                    // The install buttons first follow browser presence, then each browser that
                    // has the extension switches from install to run. The RunOn flags are only
                    // ever set true here, so one left from an earlier call keeps its value. For
                    // example, with both browsers found and only extPresentInChrome true, the
                    // result is InstallOnChromeVisible false, RunOnChromeVisible true and
                    // InstallOnFirefoxVisible true.
                    this.InstallOnChromeVisible = chromeInstalled;
                    this.InstallOnFirefoxVisible = firefoxInstalled;
                    this.UnsupportedInstallButtonVisible = false;


                    
                    if (extPresentInChrome)
                    {
                        this.InstallOnChromeVisible = false;
                        this.RunOnChromeVisible = true;
                    }
                    if (extPresentInFirefox)
                    {
                        this.InstallOnFirefoxVisible = false;
                        this.RunOnFirefoxVisible = true;
                    }
                    break;
                // UpdateAvailable reaches this default, as does any other unlisted state. Only the
                // grid flags and the animation stop at the top of the method take effect.
                default:
                    break;
            }
        }

        private void ProductStartUpThread(string productName)
        {
            // This runs on its own worker thread, so the three-second Thread.Sleep never blocks
            // the UI; the setters queue their notifications to the dispatcher. Names are compared
            // with string.Equals, which is exact and case-sensitive, and a name that matches none
            // of the four constants does nothing.
            if (productName.Equals(CommonConstants.SystemMechanic))
            {
                GlobalUIEvents.FireAnimationEvent(true);
                this.SMStartingUp = true;
                Thread.Sleep(3000);
                this.SMStartingUp = false;
                GlobalUIEvents.FireAnimationEvent(false);
            }

            if (productName.Equals(CommonConstants.MalwareKiller))
            {
                GlobalUIEvents.FireAnimationEvent(true);
                this.MKStartingUp = true;
                Thread.Sleep(3000);
                this.MKStartingUp = false;
                GlobalUIEvents.FireAnimationEvent(false);
            }

            if (productName.Equals(CommonConstants.PrivacyGuardian))
            {
                GlobalUIEvents.FireAnimationEvent(true);
                this.PGStartingUp = true;
                Thread.Sleep(3000);
                this.PGStartingUp = false;
                GlobalUIEvents.FireAnimationEvent(false);
            }
            if (productName.Equals(CommonConstants.ByePass))
            {
                GlobalUIEvents.FireAnimationEvent(true);
                this.BPStartingUp = true;
                Thread.Sleep(3000);
                this.BPStartingUp = false;
                GlobalUIEvents.FireAnimationEvent(false);
            }
        }

        public void InitializeProductStartUp(string productName)
        {
            try
            {
                // A new thread is started on each call and the method returns at once, so the Run
                // handlers go straight on to LaunchProduct while the indicator is showing.
                Thread thread = new Thread(() => { ProductStartUpThread(productName); });
                thread.Start();
            }
            catch { }
        }
        /// <summary>
        /// Call back method whne install cpmpletes
        /// </summary>
        void M_Products_OnInstallCompleted(object sender, EventArgs e)
        {
            // The handler refreshes every product's info first, so that UpdateBtnStates maps
            // states that reflect the finished install.
            m_Products.UpdateProductsInfo();
            UpdateBtnStates();
        }

        #region Product Management Methods

        /// <summary>
        /// Populates the Product list to contaoin info about the supposed products
        /// </summary>
        private void PopulateProductsList()
        {
            // The list is built with five entries in a fixed order: SM, MK, PG, the
            // P360ActivePanel entry and BP. Each is keyed by a CommonConstants name that
            // UpdateBtnStates and the click handlers later pass back to LaunchableProducts.
            // UpdateProductsInfo then fills in each State. An exception anywhere is logged and
            // leaves only the entries added before it.
            try
            {
                //Form SM object
                LaunchableProduct SMobject = new LaunchableProduct();
                SMobject.Name = CommonConstants.SystemMechanic;
                SMobject.InstallParam = SmartUpdaterConstants.InstallSM;
                SMobject.InstallerName = SmartUpdaterConstants.SMInstallerFile;
                SMobject.InstalledExeName = CommonConstants.SystemMechanic;
                SMobject.UninstallGUID = SmartUpdaterConstants.SMUninstallGUID;
                SMobject.ProductID = ApplicationConstants.SystemMechanicProductId;
                m_Products.Products.Add(SMobject);

                //form MKobject
                LaunchableProduct MKobject = new LaunchableProduct();
                MKobject.Name = CommonConstants.MalwareKiller;
                MKobject.InstallParam = SmartUpdaterConstants.InstallMK;
                MKobject.InstalledExeName = CommonConstants.MKInstalledAppName;
                MKobject.InstallerName = SmartUpdaterConstants.MKInstallerFile;
                MKobject.UninstallGUID = SmartUpdaterConstants.MKUninstallGUID;
                MKobject.ProductID = ApplicationConstants.MalwareKillerProductId;
                m_Products.Products.Add(MKobject);


                //form PGobject
                LaunchableProduct PGobject = new LaunchableProduct();
                PGobject.Name = CommonConstants.PrivacyGuardian;
                PGobject.InstalledExeName = CommonConstants.PGInstalledAppName;
                PGobject.InstallParam = SmartUpdaterConstants.InstallPG;
                PGobject.InstallerName = SmartUpdaterConstants.PGInstallerFile;
                PGobject.UninstallGUID = CommonConstants.PrivacyGuardian;
                PGobject.ProductID = ApplicationConstants.PrivacyGuardianProductId;
                m_Products.Products.Add(PGobject);

                //form Phoenix360object
                LaunchableProduct Phoenix360object = new LaunchableProduct();
                Phoenix360object.Name = CommonConstants.P360ActivePanel;
                Phoenix360object.InstalledExeName = CommonConstants.P360ActivePanel;
                Phoenix360object.InstallParam = SmartUpdaterConstants.InstallMELBETIX;
                Phoenix360object.InstallerName = SmartUpdaterConstants.P360InstallerFile;
                Phoenix360object.ProductID = ApplicationConstants.Phoenix360ProductId;
                m_Products.Products.Add(Phoenix360object);

                //form BPobject
                LaunchableProduct BPobject = new LaunchableProduct();
                BPobject.Name = CommonConstants.ByePass;
                BPobject.InstallParam = SmartUpdaterConstants.InstallBP;
                // The BP entry gets no installed executable name, uninstall GUID or product ID.
                // Its InstallerName is the text form of the value CommonUtil.GetDefaultWebBrowser
                // returns, read once at startup.
                BPobject.InstallerName = CommonUtil.GetDefaultWebBrowser().ToString();
                m_Products.Products.Add(BPobject);

                m_Products.UpdateProductsInfo();
            }
            catch (Exception ex)
            {
                CommonUtil.Log("PopulateProductsList() Exception: " + ex.ToString(), "", "");
            }
        }

        /// <summary>
        /// Initiate a Product install
        /// </summary>
        /// <param name="ProductName">Name of the Product</param>
        /// <returns>indicates is install was successful or not</returns>
        private bool InstallProduct(string ProductName, string args = "")
        {
            // This passes straight through to LaunchableProducts. args carries the browser text
            // for BP and is empty for the others.
            return m_Products.InstallProduct(ProductName, args);
        }

        private bool UpdateProduct(string ProductName)
        {
            // Callers pass different kinds of name here: SM passes CommonConstants.SystemMechanic,
            // while PG and MK pass their InstalledAppName constants.
            return m_Products.UpdateProduct(ProductName);
        }

        /// <summary>
        /// Launches the provided product
        /// </summary>
        /// <param name="ProductName">Name of the product</param>
        private void LaunchProduct(string ProductName, string args = "")
        {
            // This runs synchronously on the UI thread. By the time it is called, the startup
            // indicator thread has already been started.
            m_Products.LaunchProduct(ProductName, args);
        }



        #endregion

        #region Utility Functions For Window
        private void SetWindowStartupPosition()
        {
            // The saved coordinates come from the same AP_Utils store that is written on every
            // drag and on close.
            Point savedLocation = AP_Utils.GetWindowSavedLocation();
            Left = savedLocation.X;
            Top = savedLocation.Y;
        }



        void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove returns only after the mouse button is released, so the Left and Top saved
            // afterward are the final drop position. A drag also clears Topmost, which ends the
            // first-run topmost state.
            this.DragMove();

            //To store the window postion the when user is moving the window.
            AP_Utils.SetWindowPosition(new Point(Left, Top));
            if (this.Topmost)
                this.Topmost = false;
        }
        #endregion

        #region Click Event Handling for the buttons

        public void PGInstallBtnClicked()
        {
            // The PG group switches to Installing right after the install starts, whatever
            // InstallProduct returned. A later refresh or the install-completed event replaces
            // this with the real State.
            this.InstallProduct(CommonConstants.PrivacyGuardian);
            this.SetPGBtnState(LaunchableProductState.Installing);
        }

        public void PGUpdateBtnClicked()
        {
            this.UpdateProduct(CommonConstants.PGInstalledAppName);
            this.SetPGBtnState(LaunchableProductState.Installing);
        }

        public void PGRunBtnClicked()
        {
            // The three-second startup indicator starts before the launch call, so it shows while
            // LaunchProduct runs.
            this.InitializeProductStartUp(CommonConstants.PrivacyGuardian);
            this.LaunchProduct(CommonConstants.PrivacyGuardian);
        }


        public void SMInstallBtnClicked()
        {
            // As with PG, the SM group switches to Installing as soon as the call returns.
            this.InstallProduct(CommonConstants.SystemMechanic);
            this.SetSMBtnState(LaunchableProductState.Installing);
        }

        public void SMUpdateBtnClicked()
        {
            // An update is shown with the same Installing layout as a fresh install.
            this.UpdateProduct(CommonConstants.SystemMechanic);
            this.SetSMBtnState(LaunchableProductState.Installing);
        }

        public void SMRunBtnClicked()
        {
            this.InitializeProductStartUp(CommonConstants.SystemMechanic);
            this.LaunchProduct(CommonConstants.SystemMechanic);
        }


        public void MKInstallBtnClicked()
        {
            // The MK group switches to Installing as soon as the install call returns.
            this.InstallProduct(CommonConstants.MalwareKiller);
            this.SetMKBtnState(LaunchableProductState.Installing);
        }

        public void MKRunBtnClicked()
        {
            // The indicator thread starts first, then the launch runs on the UI thread.
            this.InitializeProductStartUp(CommonConstants.MalwareKiller);
            this.LaunchProduct(CommonConstants.MalwareKiller);
        }

        public void MKUpdateBtnClicked()
        {
            // MKInstalledAppName is passed here rather than CommonConstants.MalwareKiller.
            this.UpdateProduct(CommonConstants.MKInstalledAppName);
            this.SetMKBtnState(LaunchableProductState.Installing);
        }

        public void BPInstallOnChromeBtnClicked()
        {
            // Unlike the other groups, BP switches to Installing only on success; a false return
            // leaves the BP buttons as they were. The text "Chrome" is passed to InstallProduct
            // unchanged.
            bool success = this.InstallProduct(CommonConstants.ByePass, "Chrome");
            if (success) SetBPBtnState(LaunchableProductState.Installing);
        }

        public void BPRunOnChromeBtnClicked()
        {
            this.InitializeProductStartUp(CommonConstants.ByePass);
            // The same browser text used for install selects the launch target, passed unchanged
            // to LaunchProduct.
            this.LaunchProduct(CommonConstants.ByePass, "Chrome");
        }

        public void BPInstallOnFFBtnClicked()
        {
            // This follows the same success-only rule as the Chrome handler, with the text
            // "Firefox".
            bool success = this.InstallProduct(CommonConstants.ByePass, "Firefox");
            if (success) SetBPBtnState(LaunchableProductState.Installing);
        }

        public void BPRunOnFFBtnClicked()
        {
            // The indicator runs under the single BP StartingUp flag, whichever browser is
            // launched.
            this.InitializeProductStartUp(CommonConstants.ByePass);
            this.LaunchProduct(CommonConstants.ByePass, "Firefox");
        }

        public void UnsupportedInstallButton_Click()
        {
            try
            {
                // Fetching the BP Activation URL from Entitlement Controller and opening in the web-browser.
                string bpActivationURL = talnenia.Controller.EntitlementController.Instance.GetBPActivationURL();
                // A null or empty URL from GetBPActivationURL does nothing. Otherwise
                // Process.Start hands the URL to the shell, and a failure in either call is logged
                // rather than shown.
                if (!string.IsNullOrEmpty(bpActivationURL))
                    Process.Start(bpActivationURL);
            }
            catch (Exception ex)
            {
                Controller.Log(CommonUtil.GetCurrentMethodName(), ex);
            }
        }
        #endregion

        private void OnClose(object sender, RoutedEventArgs e)
        {
            // The position is saved before shutting down. System.Environment.Exit after Shutdown
            // also ends the foreground refresh thread, whose loop never returns.
            AP_Utils.SetWindowPosition(new Point(Left, Top));
            Application.Current.Shutdown(0);
            System.Environment.Exit(0);
        }

        private void OnMinimize(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }
        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Any maximize is reverted to Normal as soon as the state changes, so the window never
            // stays maximized.
            if (WindowState == WindowState.Maximized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty EntitlementController.SerialNumber leads to the paid activation
            // flow; any serial shows the About UI instead. Both paths use the m_ABController that
            // Initialize creates.
            if (String.IsNullOrEmpty(EntitlementController.SerialNumber))
            {
                this.m_ABController.ActivatePaid();
            }
            else
            {
                this.m_ABController.ShowAboutUI();
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The update check is handed entirely to ABController.
            this.m_ABController.CheckForUpdate();
        }
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
