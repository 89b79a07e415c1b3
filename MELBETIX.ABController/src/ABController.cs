/*
 * Launches the activation, about and update tools as separate processes and answers entitlement
 * queries for the host application. Most public methods resolve an executable name: from
 * AppProperties, from the current process's main module, or, in the Ex variants, from an
 * application GUID. Many of them record that name with AppProperties.SetApplicationInfo, then
 * either build a command line for RunProcess or query the ABManager singleton. The constructor
 * initializes the manager and starts two threads that block on named wait handles. One loops,
 * raising OnEntlitementChanged each time the licensing event is signaled; the other raises
 * OnUpdateStart once. Most methods log and swallow exceptions, so callers get default values
 * instead.
 */
using talnenia.Common;
using talnenia.Controller;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Controller = talnenia.Controller;

namespace MELBETIX.ABController
{
    /// <summary>
    /// The main library interface.
    /// </summary>
    public sealed class ABController
    {
        /// <summary>
        /// Called when the entitlement has changed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event ActivationEventHandler OnEntlitementChanged;

        /// <summary>
        /// Called when an update is ready to install
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
        public event UpdateStartEventHandler OnUpdateStart;

        /// <summary>
        /// Wait for this event to be signaled. Handle then reset it.
        /// </summary>
        private EventWaitHandle ActivationWaitEvent;

        /// <summary>
        /// Activation & Billing Manager
        /// </summary>
        private ABManager abManager = ABManager.Instance;

        /// <summary>
        /// Creates an instance
        /// </summary>
        public ABController()
        {
            // Any failure in this sequence is logged, and the instance is still returned, possibly
            // without its worker threads running.
            try
            {
                string exeName = string.Empty;

                // A name already stored in AppProperties is reused. The process name is looked up
                // and stored only when none is present.
                if (string.IsNullOrEmpty(AppProperties.Instance.ExecutableName))
                {
                    // Returns the lowercased file name of the main module. For example,
                    // "C:\Apps\Tool.EXE" becomes "tool.exe".
                    exeName = this.GetExecutableName();
                    AppProperties.Instance.SetApplicationInfo(exeName);
                }
                else
                    exeName = AppProperties.Instance.ExecutableName;

                Controller.Controller.Log(CommonUtil.GetCurrentMethodName() + " : " + exeName,
                    LogCategory.Debug,
                    LogPriority.High);

                // The manager is initialized before the two waiter threads start, so their
                // handlers query a manager that has been set up.
                this.abManager.Initialize(AppProperties.Instance.ExecutableName);
                // The thread is created with default settings, so it is a foreground thread.
                this.StartEventHandlingThread();
                this.StartUpdateStartThread();
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }

        /// <summary>
        /// Shows the about screen of this application
        /// </summary>
        public void ShowAboutUI()
        {
            try
            {
                string exeName = AppProperties.Instance.ExecutableName;

                if (string.IsNullOrEmpty(exeName))
                    exeName = this.GetExecutableName();

                // The command line is the AppExecutableName switch, a space and the executable
                // name, for example "<switch> tool.exe".
                this.ShowActiveBridge(CommonConstants.AppExecutableName + " " + exeName);
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }

        public void ShowAboutUIFull()
        {
            try
            {
                string exeName = AppProperties.Instance.ExecutableName;

                if (string.IsNullOrEmpty(exeName))
                    exeName = this.GetExecutableName();

                // Same command line as ShowAboutUI, with ActiveBrigdeFullAboutMode appended as a
                // third token.
                this.ShowActiveBridge(CommonConstants.AppExecutableName + " " + exeName + " " + CommonConstants.ActiveBrigdeFullAboutMode);
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }
        /// <summary>
        /// Maps a GUID string to a known executable name. Only the MK and PG application ids are
        /// recognized; any other valid GUID yields an empty string.
        /// </summary>
        private string GetExecutableNameByGUID(string appGuid)
        {
            string result = string.Empty;
            try
            {
                // A malformed string makes the Guid constructor throw. The catch below logs it,
                // and the method returns the empty string.
                Guid appId = new Guid(appGuid);
                if (appId.Equals(ApplicationConstants.MK_ApplicationId))
                    result = TalneniaFolderPaths.MalwareKillerExecutableName;
                if (appId.Equals(ApplicationConstants.PG_ApplicationId))
                    result = TalneniaFolderPaths.PrivacyGuardianExecutableName;
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
            return result;
        }
        /// <summary>
        /// An empty AppID falls back to the stored or process name. A GUID is resolved through
        /// GetExecutableNameByGUID instead.
        /// </summary>
        public void ShowAboutUIEx(string AppID = "")
        {
            try
            {
                string exeName = string.Empty;

                if(string.IsNullOrEmpty(AppID))
                {
                    exeName = AppProperties.Instance.ExecutableName;
                    if (string.IsNullOrEmpty(exeName))
                        exeName = this.GetExecutableName();
                }
                else
                {
                    exeName = this.GetExecutableNameByGUID(AppID);
                }

                // The resolved name is recorded before launching, even when an unrecognized GUID
                // has produced an empty name.
                AppProperties.Instance.SetApplicationInfo(exeName);

                this.ShowActiveBridge(CommonConstants.AppExecutableName + " " + exeName);
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }



        /// <summary>
        /// Starts the activation tool in free mode
        /// </summary>
        public void ActivateFree()
        {
            try
            {
                string exeName = AppProperties.Instance.ExecutableName;

                if (string.IsNullOrEmpty(exeName))
                    exeName = this.GetExecutableName();

                // The "true" value after the IsFree switch asks the tool for free mode.
                // ActivatePaid passes "false" in the same position.
                this.ShowActiveBridge(CommonConstants.AppExecutableName + " " + exeName + " " + CommonConstants.IsFree + "  true");
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }

        /// <summary>
        /// Starts the activation tool in paid mode
        /// </summary>
        public void ActivatePaid()
        {
            try
            {
                string exeName = AppProperties.Instance.ExecutableName;

                if (string.IsNullOrEmpty(exeName))
                    exeName = this.GetExecutableName();

                this.ShowActiveBridge(CommonConstants.AppExecutableName + " " + exeName + " " + CommonConstants.IsFree + "  false");
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }

        /// <summary>
        /// Follows ShowAboutUIEx's name resolution, then launches the tool with the free-mode flag
        /// set to "true".
        /// </summary>
        public void ActivateFreeEx(string AppID = "")
        {
            try
            {
                string exeName = string.Empty;

                if(string.IsNullOrEmpty(AppID))
                {
                    exeName = AppProperties.Instance.ExecutableName;

                    if (string.IsNullOrEmpty(exeName))
                        exeName = this.GetExecutableName();
                }
                else
                {
                    exeName = GetExecutableNameByGUID(AppID);
                }

                AppProperties.Instance.SetApplicationInfo(exeName);

                this.ShowActiveBridge(CommonConstants.AppExecutableName + " " + exeName + " " + CommonConstants.IsFree + "  true");
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }

        /// <summary>
        /// Returns a product type number by looking up the manager's product id in
        /// ApplicationConstants.ProductType.
        /// </summary>
        public int GetMyInitialState()
        {
            // These steps run outside the try block, so an exception here reaches the caller
            // rather than being logged.
            string exeName = AppProperties.Instance.ExecutableName;
            if (string.IsNullOrEmpty(exeName))
                exeName = this.GetExecutableName();

            AppProperties.Instance.SetApplicationInfo(exeName);
            try
            {
                // GetProductId itself returns Guid.Empty on failure, and that value is then looked
                // up like any other id.
                Guid productIdGUID = this.abManager.GetProductId();
                int productType = 0;
                // On a missing key, TryGetValue sets productType to 0, so an unknown product
                // reports 0.
                ApplicationConstants.ProductType.TryGetValue(productIdGUID, out productType);
                Controller.Controller.Log("ABController: GetMyInitialState: =" + productType.ToString(), talnenia.Controller.LogCategory.Debug, LogPriority.High);


                return productType;
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
                return (int)EntitlementState.NotEntitled;
            }
        }
        /// <summary>
        /// Refreshes the application info, then asks the manager whether the entitlement is a
        /// trial; returns false on error.
        /// </summary>
        public bool IsTrialState()
        {
            string exeName = AppProperties.Instance.ExecutableName;
            if (string.IsNullOrEmpty(exeName))
                exeName = this.GetExecutableName();

            AppProperties.Instance.SetApplicationInfo(exeName);
            try
            {
                bool result = this.abManager.IsTrialState();
                Controller.Controller.Log("ABController: GetTrialExpirationDate: =" + result.ToString(), LogCategory.Debug, LogPriority.High);

                return result;
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
                return false;
            }
        }

        /// <summary>
        /// The manager returns an empty string unless the entitlement is a trial, so callers get ""
        /// both for non-trial and for failure.
        /// </summary>
        public string GetTrialExpirationDate()
        {
            string exeName = AppProperties.Instance.ExecutableName;
            if (string.IsNullOrEmpty(exeName))
                exeName = this.GetExecutableName();

            AppProperties.Instance.SetApplicationInfo(exeName);
            try
            {
                string result = this.abManager.GetTrialExpirationDate();
                Controller.Controller.Log("ABController: GetTrialExpirationDate: =" + result, LogCategory.Debug, LogPriority.High);

                return result;
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
                return string.Empty;
            }
        }
        /// <summary>
        /// Name resolution and SetApplicationInfo run before the query, so the manager reads state
        /// for the selected application. Only the query itself is guarded by the try block.
        /// </summary>
        public int GetEntitlementStateEx(string AppID = "")
        {
            string exeName = string.Empty;

            if(string.IsNullOrEmpty(AppID))
            {
                exeName = AppProperties.Instance.ExecutableName;

                if (string.IsNullOrEmpty(exeName))
                    exeName = this.GetExecutableName();
            }
            else
            {
                exeName = GetExecutableNameByGUID(AppID);
            }

            AppProperties.Instance.SetApplicationInfo(exeName);
            // Stays 0 if the manager throws.
            int result = 0;
            try
            {
                result = this.abManager.GetEntitlementState();
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
            return result;
        }

        /// <summary>
        /// Unlike GetEntitlementStateEx, the name resolution is inside the try block, so any
        /// failure there also yields 0.
        /// </summary>
        public int GetActivationErrorCodeEx(string AppID = "")
        {
            int result = 0;
            try
            {
                string exeName = string.Empty;
                if (string.IsNullOrEmpty(AppID))
                {
                    exeName = AppProperties.Instance.ExecutableName;

                    if (string.IsNullOrEmpty(exeName))
                        exeName = this.GetExecutableName();
                }
                else
                {
                    exeName = this.GetExecutableNameByGUID(AppID);
                }

                AppProperties.Instance.SetApplicationInfo(exeName);
                // Returns the code stored by the last ActivateKey call, not a code specific to the
                // selected application.
                result = this.abManager.GetActivationErrorCode();
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
            return result;
        }

        public void ActivatePaidEx(string AppID = "")
        {
            try
            {
                string exeName = string.Empty;

                if(string.IsNullOrEmpty(AppID))
                {
                    exeName = AppProperties.Instance.ExecutableName;

                    if (string.IsNullOrEmpty(exeName))
                        exeName = this.GetExecutableName();
                }
                else
                {
                    exeName = this.GetExecutableNameByGUID(AppID);
                }

                AppProperties.Instance.SetApplicationInfo(exeName);
                // The "false" flag after IsFree launches the tool in paid mode for the resolved
                // application.
                this.ShowActiveBridge(CommonConstants.AppExecutableName + " " + exeName + " " + CommonConstants.IsFree + "  false");
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }

        /// <summary>
        /// Returns the lowercased file name of the current process's main module, without its
        /// directory.
        /// </summary>
        private string GetExecutableName()
        {
            string path = "";

            try
            {
                // If the main module cannot be read, the exception is caught below and the empty
                // string is returned.
                path = Process.GetCurrentProcess().MainModule.FileName;

                // Strips the directory only when a backslash appears after the first character. A
                // path with no backslash is kept whole.
                if (path.IndexOf('\\') > 0)
                {
                    int lastSlash = path.LastIndexOf('\\');
                    path = path.Substring(lastSlash + 1);
                }

                // ToLower uses the current culture.
                path = path.ToLower();
            }
            catch
            {
               
            }

            return path;
        }

        /// <summary>
        /// Triggers a simple show of the about screen.
        /// Passing thru command line arguments
        /// </summary>
        private void ShowActiveBridge(String param)
        {
            // Runs the ActiveBridge executable with the given command-line arguments.
            this.RunProcess(AppProperties.Instance.ActiveBridgeExecutable, param);
        }

        /// <summary>
        /// Executes a process
        /// </summary>
        private void RunProcess(string appName, string param)
        {
            try
            {
                // UseShellExecute is false, so the executable is started directly, with its
                // working directory set to ActiveCoreFilesFolder.
                ProcessStartInfo startInfo = new ProcessStartInfo(appName, param)
                {
                    CreateNoWindow = false,
                    UseShellExecute = false,
                    WorkingDirectory = AppProperties.Instance.ActiveCoreFilesFolder,
                    WindowStyle = ProcessWindowStyle.Normal,
                    Verb = "runas",
                };

                // Returns as soon as the process starts, without waiting for it to exit. Start
                // failures, such as a missing executable, are logged.
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }

        /// <summary>
        /// Updates the version info
        /// </summary>
        public void CheckForUpdate()
        {
            // Launches the ActiveSync executable with the app-name switch, the executable name,
            // this flag and ActiveSyncMode.
            string additionalArgs = "-manualCheckForUpdate";
            try
            {
                String exeName = AppProperties.Instance.ExecutableName;

                if (String.IsNullOrEmpty(exeName))
                    exeName = this.GetExecutableName();

                string param = CommonConstants.AppExecutableName + " " + exeName + " " + additionalArgs + " " + CommonConstants.ActiveSyncMode;

                this.RunProcess(AppProperties.Instance.ActiveSyncExecutable, param);
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }

        /// <summary>
        /// Returns the activation state.
        /// </summary>
        /// <remarks>
        /// Returns 1 if the application is a trial. Returns 0 if this state is unknown, or returns 2 if this is a paid state.
        /// Also, returns 4 if the installation is revoked.
        /// </remarks>
        /// <returns>1 if trial, 0 if unknown, 2 if paid,or 4 if revoked</returns>
        public int GetEntitlementState()
        {
            // Stays 0, which the remarks above define as unknown, when the manager throws.
            int result = 0;
            try
            {
                result = this.abManager.GetEntitlementState();
                Controller.Controller.Log("ABController: GetEntitlementState: =" + result.ToString(), talnenia.Controller.LogCategory.Debug, LogPriority.High);
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
            return result;
        }

        /// <summary>
        /// Gets the last error code
        /// </summary>
        /// <returns>The error code of the last activation try</returns>
        public int GetActivationErrorCode()
        {
            // Reads the code stored by the manager's last ActivateKey call. The result is 0 if the
            // read throws.
            int result = 0;
            try
            {
                result = this.abManager.GetActivationErrorCode();
                Controller.Controller.Log("ABController: GetActivationErrorCode: =" + result.ToString(), talnenia.Controller.LogCategory.Debug, LogPriority.High);
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
            return result;
        }

        /// <summary>
        /// Opens the browser
        /// </summary>
        /// <param name="productId">Product Id</param>
        /// <param name="pageId">Page Id</param>
        public void OpenBrowser(string productId, string pageId)
        {
            try
            {
                // Delegates to the manager; exceptions raised while opening the page are logged
                // rather than thrown.
                this.abManager.OpenBrowser(productId, pageId);
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }

        /// <summary>
        /// Starts a thread which handles the event called updates started event
        /// </summary>
        private void StartUpdateStartThread()
        {
            try
            {
                // The thread runs UpdateStartedHandler once and ends after raising the event.
                Thread thread = new Thread(new ThreadStart(() => { UpdateStartedHandler(); }));
                thread.Start();
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }

        /// <summary>
        /// Waits for and handles Updates Start events
        /// </summary>
        private void UpdateStartedHandler()
        {
            // Opens the named manual-reset event, or creates it unsignaled if it does not exist
            // yet. For an existing named event, the initial state argument has no effect.
            EventWaitHandle updateStartedWaitEvent = new EventWaitHandle(false, EventResetMode.ManualReset, CommonConstants.GLOBAL_UpdateStartedEvent);
            // Blocks this worker thread until another process or thread signals the update-started
            // event.
            updateStartedWaitEvent.WaitOne();
            // The handle is closed after the first signal, so at most one update-start
            // notification is raised per controller.
            updateStartedWaitEvent.Close();


            // The event is raised on this worker thread, not on the thread that created the
            // controller.
            if (OnUpdateStart != null)
                OnUpdateStart.Invoke();
            Controller.Controller.Log("Update Install event triggered.", talnenia.Controller.LogCategory.Debug, LogPriority.High);
        }

        /// <summary>
        /// Activates the event handling thread
        /// </summary>
        private void StartEventHandlingThread()
        {
            try
            {
                // The thread runs EventHandler, which never returns.
                Thread thread = new Thread(new ThreadStart(() => { this.EventHandler(); }));
                thread.Start();
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }

        /// <summary>
        /// Handles activation events. This function blocks.
        /// </summary>
        private void EventHandler()
        {
            // Waits for the named licensing event, handles it, then resets it. The loop never
            // ends.
            while (true)
            {
                // A new handle to the same named event is opened on each pass, and the field is
                // overwritten each time.
                this.ActivationWaitEvent = new EventWaitHandle(false, EventResetMode.ManualReset, CommonConstants.GLOBAL_ActiveBridgeLicensingEvent);
                this.ActivationWaitEvent.WaitOne();
                this.EventReceived();
                // The event is manual-reset, so without this Reset, WaitOne would return
                // immediately on the next pass and the loop would repeat without waiting.
                this.ActivationWaitEvent.Reset();
            }
        }

        /// <summary>
        /// Triggers a refresh of the UI and handles event
        /// </summary>
        private void EventReceived()
        {
            // Waits one second before reading the error code and raising the event.
            Thread.Sleep(1000);

            try
            {
                // The event is raised whatever the code is. A nonzero code is only logged at debug
                // level.
                int result = this.abManager.GetActivationErrorCode();
                // Do not care about the result for now. Just call the user event.

                if (this.OnEntlitementChanged != null)
                    this.OnEntlitementChanged.Invoke();

                // log the results for any errors
                if (result != 0)
                {
                    Controller.Controller.Log(CommonUtil.GetCurrentMethodName() + " errorCode: " + result, talnenia.Controller.LogCategory.Debug, LogPriority.High);
                }
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
            }
        }
    }
}
