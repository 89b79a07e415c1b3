/*
 * Exposes the controller to COM clients through IABInterface: each method creates an ABController
 * on demand if none exists and forwards the call to it, returning a fixed value (empty string, -1
 * or 0) when no controller is available. The constructor calls Init, which builds the controller
 * and subscribes to its entitlement-changed and update-start events. The handlers re-raise those
 * events as this class's own events. IABEvents declares only OnEntlitementChanged, so that is the
 * one event offered to COM event sinks through the source interface. Each new controller starts
 * its own pair of background waiting threads.
 */
using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;

using talnenia.Common;

namespace MELBETIX.ABController
{
    /// <summary>
    /// COM interface, Use this in your applications for Managed code.
    /// </summary>
    [Guid("1898CAC2-D9D7-4318-9187-AA9CC2721A4C"), ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IABEvents))]
    public class ABCOMServer : ServicedComponent, IABInterface
    {
        /// <summary>
        /// ComVisible(false) keeps this delegate type out of the COM type library; only the event
        /// built on it is exposed.
        /// </summary>
        [ComVisible(false)]
        public delegate void OnEntlitementChangedDel();
        
        [ComVisible(false)]
        public delegate void OnUpdateStartedDel();

        /// <summary>
        /// Its name matches the IABEvents method, which is how the COM source interface maps it to
        /// sinks.
        /// </summary>
        public event OnEntlitementChangedDel OnEntlitementChanged;
        /// <summary>
        /// IABEvents has no matching method, so only managed subscribers can receive this event.
        /// </summary>
        public event OnUpdateStartedDel OnUpdateStarted;

        /// <summary>
        /// Created by Init. Every interface method checks it for null before forwarding a call.
        /// </summary>
        private ABController AB;

        public ABCOMServer()
        {
            this.Init();
        }

        private void Init()
        {
            this.AB = new ABController();
            // The controller raises these events on its own worker threads, so both forwarding
            // handlers run on those threads.
            this.AB.OnEntlitementChanged += new ActivationEventHandler(this.AB_OnEntlitementChanged);
            this.AB.OnUpdateStart += new UpdateStartEventHandler(this.AB_OnUpdateStarted);
        }

        private void AB_OnEntlitementChanged()
        {
            // An event with no subscribers is null, so it is raised only when something has
            // subscribed.
            if (this.OnEntlitementChanged != null)
                this.OnEntlitementChanged();
        }

        private void AB_OnUpdateStarted()
        {
            if (this.OnUpdateStarted != null)
                this.OnUpdateStarted();
        }

        #region IABInterface Members

        /// <summary>
        /// Starts the activation tool in free mode.
        /// </summary>
        public void ActivateFree()
        {
            // Builds the controller on demand if it is missing; every interface method below
            // repeats this pattern.
            if (this.AB == null)
                this.Init();

            if (this.AB != null)
                this.AB.ActivateFree();
        }
        public void ActivateFreeEx(string AppID = "")
        {
            if (this.AB == null)
                this.Init();

            if (this.AB != null)
                this.AB.ActivateFreeEx(AppID);
        }
        public void ActivatePaidEx(string AppID = "")
        {
            if (this.AB == null)
                this.Init();

            if (this.AB != null)
                this.AB.ActivatePaidEx(AppID);
        }

        public void ActivatePaid()
        {
            if (this.AB == null)
                this.Init();

            if (this.AB != null)
                this.AB.ActivatePaid();
        }

        public string GetTrialExpirationDate()
        {
            if (this.AB == null)
                this.Init();

            // When there is no controller, the empty string is the "no date" result.
            if (this.AB != null)
                return this.AB.GetTrialExpirationDate();
            else
                return String.Empty;
        }

        /// <summary>
        /// Gets the error code of the last error
        /// </summary>
        public Int32 GetActivationErrorCode()
        {
            if (this.AB == null)
                this.Init();

            // Returns -1 as the fallback, which cannot be confused with the controller's own 0
            // default on error.
            if (this.AB != null)
                return this.AB.GetActivationErrorCode();
            else
                return -1;
        }

        /// <summary>
        /// Gets the entitlement state
        /// </summary>
        public Int32 GetEntitlementState()
        {
            if (this.AB == null)
                this.Init();

            // Returns 0 as the fallback, the same value the controller returns when it catches an
            // exception.
            if (this.AB != null)
                return this.AB.GetEntitlementState();
            else
                return 0;
        }

        /// <summary>
        /// The AppID is passed through unchanged; an empty AppID makes the controller use the
        /// host's own executable name.
        /// </summary>
        public Int32 GetActivationErrorCodeEx(string AppID = "")
        {
            if (this.AB == null)
                this.Init();

            if (this.AB != null)
                return this.AB.GetActivationErrorCodeEx(AppID);
            else
                return -1;
        }
        public Int32 GetEntitlementStateEx(string AppID = "")
        {
            if (this.AB == null)
                this.Init();

            if (this.AB != null)
                return this.AB.GetEntitlementStateEx(AppID);
            else
                return 0;
        }

        /// <summary>
        /// Opens the browser and navigates to the specified page.
        /// </summary>
        /// <param name="productGuid">The product GUID</param>
        /// <param name="pageGuid">The page GUID</param>
        public void OpenBrowser(string productGuid, string pageGuid)
        {
            // Both GUID strings are forwarded as given; the controller logs any failure instead of
            // throwing.
            if (this.AB == null)
                this.Init();

            if (this.AB != null)
                this.AB.OpenBrowser(productGuid, pageGuid);
        }

        /// <summary>
        /// Shows the about window for this application
        /// </summary>
        public void ShowAboutUI()
        {
            if (this.AB == null)
                this.Init();

            if (this.AB != null)
                this.AB.ShowAboutUI();
        }
        /// <summary>
        /// A non-empty AppID selects the application whose about screen is shown.
        /// </summary>
        public void ShowAboutUIEx(string AppID = "")
        {
            if (this.AB == null)
                this.Init();

            if (this.AB != null)
                this.AB.ShowAboutUIEx(AppID);
        }

        #endregion
    }
}
