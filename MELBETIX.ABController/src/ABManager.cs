/*
 * Implements the entitlement logic behind ABController as a lazily created singleton. ABController
 * calls Initialize from its constructor, passing the executable name. Each query reloads the
 * entitlement data and runs AutoUpdateEntitlement before reading any state. GetEntitlementState
 * maps feature values to an EntitlementState integer, based on which product family the
 * entitlement covers and which application id AppProperties currently holds. ActivateKey checks a
 * serial number and e-mail address, stores an error code in AppData.ActivationErrorCode for
 * GetActivationErrorCode to return, and signals the named licensing event that ABController's
 * worker thread waits on.
 */
using System;
using System.Threading;
using talnenia.Controller.SQLite;

using talnenia.Controller;
using talnenia.Common;
using talnenia.Common.Settings;
using talnenia.EntitlementDefinitions;
using Controller = talnenia.Controller;


namespace MELBETIX.ABController
{
    /// <summary>
    /// Values stored as the activation error code; ActivateKey stores 0 on success.
    /// </summary>
    public enum EntitlementErrorCode
    {
        NoKeyForEmail = 1,
        NoKeyExistsForProduct = 2,
        InstallCountExceeded = 3,
        InvalidRequest = 4,
        InternetOff = 5,
        ExpiredKey = 6,
        ServiceDown = 7,
        KeyProductMismatch = 8,
        EmailNotFound = 9,
        ActivationKeyInvalid = 10,
        EmailValidationFailed = 11,
        GenericError = 1000,
    }

    /// <summary>
    /// Business logic for the ABController class
    /// </summary>
    /// <remarks>
    /// This class is a singleton
    /// </remarks>
    public class ABManager
    {
        /// <summary>
        /// Lazy loader.
        /// </summary>
        private static readonly Lazy<ABManager> lazy = new Lazy<ABManager>(CreateInstance);

        /// <summary>
        /// Fetches a singleton instance.
        /// </summary>
        public static ABManager Instance { get { return lazy.Value; } }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ABManager()
        {
           
        }

        /// <summary>
        /// Used for creating the singleton instance.
        /// </summary>
        /// <returns>A new ABManager</returns>
        private static ABManager CreateInstance()
        {
            // Called once by the Lazy field on first access to Instance.
            return new ABManager();
        }

        /// <summary>
        /// Initializes this instance of the ABManager
        /// </summary>
        /// <param name="applicationName">The name of the application</param>
        public void Initialize(string applicationName)
        {
            // The external logger delegates are assigned before Controller.Instance.Initialize
            // runs.
            Controller.Controller.ExternalLogger = CommonUtil.ExternalLog;
            Controller.Controller.ExternalExceptionLogger = CommonUtil.ExternalExceptionLog;

            Controller.Controller.Instance.Initialize(applicationName);
        }
        public bool IsTrialState()
        {
            try
            {
                // Entitlement data is reloaded and auto-updated before every read, so each query
                // reflects the stored state at the time of the call.
                AppDBController.Instance.ReloadEntitlement();
                EntitlementController.Instance.AutoUpdateEntitlement();

                bool result = EntitlementController.IsTrialState;
                return result;
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
                return false;
            }
        }
        public string GetTrialExpirationDate()
        {
            try
            {
                string result = string.Empty;
                AppDBController.Instance.ReloadEntitlement();
                EntitlementController.Instance.AutoUpdateEntitlement();

                // An expiration date is returned only in the trial state; otherwise the result
                // stays empty.
                if (EntitlementController.IsTrialState)
                    result = EntitlementController.ExpirationDate;
                return result;
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the entitlement state
        /// </summary>
        /// <returns>An EntitlementState value represented by an integer</returns>
        public int GetEntitlementState()
        {
            try
            {
                AppDBController.Instance.ReloadEntitlement();
                EntitlementController.Instance.AutoUpdateEntitlement();

                // The result stays NotEntitled when no family branch below sets it.
                int result = (int)EntitlementState.NotEntitled;

                // The PG mapping applies only when the entitlement is PG and the current
                // application id is PG. Otherwise control falls through to the SMX and MK checks.
                if (EntitlementController.IsPrivacyGuardian)
                {
                    if (AppProperties.Instance.ApplicationId.Equals(ApplicationConstants.PG_ApplicationId))
                    {
                        result = EntitlementController.GetFeatureInt(EntitlementFeatureType.PrivacyGuardian);
                        PGFlavor flavor = (PGFlavor)EntitlementController.GetFeatureInt(EntitlementFeatureType.PGFlavor);
                        // Example: Success with Firewall gives Trial. Success with a flavor not
                        // listed leaves the switch, fails both checks below, and ends at
                        // NotEntitled.
                        if (result == (int)ProductResult.Success)
                        {
                            switch (flavor)
                            {
                                case PGFlavor.Browser: return (int)EntitlementState.NotEntitled;
                                case PGFlavor.Firewall: return (int)EntitlementState.Trial;
                                case PGFlavor.Native: 
                                case PGFlavor.Classic: return (int)EntitlementState.Entitled;
                            }
                        }
                        // An expired PG entitlement is reported as Trial, not NotEntitled.
                        if (result == (int)ProductResult.Expired)
                            return (int)EntitlementState.Trial;

                        if (result == (int)ProductResult.InstallCountExceeded ||
                           result == (int)ProductResult.InvalidInstallation)
                            return (int)EntitlementState.Revoked;

                        return (int)EntitlementState.NotEntitled;
                    }
                }
                if (EntitlementController.IsSMFamily)
                {
                    if (AppProperties.Instance.ApplicationId.Equals(ApplicationConstants.SMX_ApplicationId))
                    {
                        // The SMX branch returns the raw feature value with no mapping.
                        result = EntitlementController.GetFeatureInt(EntitlementFeatureType.PrivacyGuardian);
                        return result;
                    }
                }
                if (EntitlementController.IsMalwareKiller)
                {
                    if (AppProperties.Instance.ApplicationId.Equals(ApplicationConstants.MK_ApplicationId))
                    {
                        // The raw MK feature value is kept and returned at the end of the method.
                        result = EntitlementController.GetFeatureInt(EntitlementFeatureType.MalwareKiller);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
                return (int)EntitlementState.NotEntitled;
            }
        }

        /// <summary>
        /// Takes the latest activation key and tries the activation
        /// </summary>
        /// <returns>True on success, false otherwise. Call GetActivationErrorCode for details on failure</returns>
        public bool ActivateKey(string serialNumber, string emailAddress)
        {
            try
            {
                // Opens or creates the licensing event by name. If the event already exists, its
                // existing reset mode applies.
                EventWaitHandle ActivationWaitEvent = new EventWaitHandle(false, EventResetMode.AutoReset, CommonConstants.GLOBAL_ActiveBridgeLicensingEvent);

                // Activate the key on the backend
                string errorMessage = EntitlementController.Instance.CheckSerialNumber(serialNumber, emailAddress).Result;

                bool result = true;
                int errorCode = 0;
                // A reply counts as failure when it parses to a positive integer or is shorter
                // than 10 characters. For example, "3" gives code 3. "failed" and "0" both give
                // code 0, which becomes 2. "-5" is stored as -5. A reply of 10 or more non-numeric
                // characters is treated as success.
                if ((Int32.TryParse(errorMessage, out errorCode) && errorCode > 0) || errorMessage.Length < 10)
                {
                    Controller.Controller.Log(CommonUtil.GetCurrentMethodName() + " ErrorCode : " + errorMessage,
                    LogCategory.Debug,
                    LogPriority.High);
                    if (errorCode == 0)
                        errorCode = (int)EntitlementErrorCode.NoKeyExistsForProduct;
                    // there was no success here. An error has occured.
                    result = false;
                }

                // On success, the code is cleared and the entitlement is refreshed before the code
                // is stored.
                if (result)
                {
                    errorCode = 0;
                    EntitlementController.Instance.AutoUpdateEntitlement();
                }

                // The code is stored before the event is set, so the waiter thread in ABController
                // reads the new value.
                AppData.ActivationErrorCode = errorCode;

                // Setting the event wakes the waiter thread in ABController.EventHandler, which
                // waits on the same name.
                ActivationWaitEvent.Set();

                return result;
            }

            catch (Exception ex)
            {
                // If this path throws, for example on a null reply, the code is not updated and
                // the event is not signaled.
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
                return false;
            }
        }

        /// <summary>
        /// Fetches the last activation error code
        /// </summary>
        /// <returns>The error code</returns>
        public int GetActivationErrorCode()
        {
            // Returns whatever value is currently stored, including 0 when no activation has been
            // tried.
            return AppData.ActivationErrorCode;
        }
        public System.Guid GetProductId()
        {
            try
            {
                // Resolves the product id for the application id currently stored in
                // AppProperties. Returns Guid.Empty on error.
                Guid productIdGUID = EntitlementController.GetAbsoluteProductId(AppProperties.Instance.ApplicationId);
                return productIdGUID;
            }
            catch (Exception ex)
            {
                Controller.Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.High);
                return System.Guid.Empty;
            }
        }

        /// <summary>
        /// Opens the browser to the specified page
        /// </summary>
        /// <param name="pageGuid">The page GUID</param>
        public void OpenBrowser(string productGuid, string pageGuid)
        {

            // The address is built from pageGuid alone, and the page opens in the default browser.
            string pageAddress = EntitlementController.GetUrl(pageGuid, "");
            Controller.Controller.Log("ABController: OpenBrowser: =" + pageAddress, talnenia.Controller.LogCategory.Debug, LogPriority.High);
            CommonUtil.StartBrowserProcess(pageAddress, WebBrowsers.Default);

        }
  
    }
}
