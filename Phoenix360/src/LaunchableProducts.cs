using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using talnenia.Common;

namespace Phoenix360
{
    /// <summary>
    /// Holds the product list and works out each product's state. One InstallerMonitor is shared by
    /// the install and update paths.
    /// </summary>
    public class LaunchableProducts
    {
        private InstallerMonitor m_monitor;
        private List<LaunchableProduct> m_products;
        public List<LaunchableProduct> Products
        {
            get
            {
                return m_products;
            }
            set
            {
                m_products = value;
            }
        }
       

        public event EventHandler OnInstallCompleted;

        protected virtual void DoOnInstallCompleted(EventArgs e)
        {
            OnInstallCompleted?.Invoke(this, e);
        }


        /// <summary>
        /// Each call resets and recomputes every state. Installed applies only while no installer
        /// runs. NotAvailable is final. A pending update overrides both Installed and NotInstalled,
        /// and Installing is set only when there is none.
        /// </summary>
        public void UpdateProductsInfo()
        {
            for (int i = 0; i < Products.Count; i++)
            {
                // Temporarily set to not available until we can determine if it actually is available.
                Products[i].State = LaunchableProductState.NotInstalled;

                bool isAvailable = false;
                bool isInstalled = false;
                bool isInstallerRunning = false;
                bool isNewVersionAvailable = false;

                if (Products[i].Name.Equals(CommonConstants.ByePass))
                {
                    //Check with installed browser
                    Products[i].AssociatedWebBrowsers.Clear();
                    if (CommonUtil.IsByePassInstalled(WebBrowsers.Chrome))
                    {
                        Products[i].AssociatedWebBrowsers.Add(WebBrowsers.Chrome);
                    }
                    if (CommonUtil.IsByePassInstalled(WebBrowsers.FireFox))
                    {
                        Products[i].AssociatedWebBrowsers.Add(WebBrowsers.FireFox);
                    }

                    isInstalled = (Products[i].AssociatedWebBrowsers.Count > 0);
                    // ByePass is always available and is never checked for a newer version.
                    isAvailable = true;
                }
                else if (Products[i].Name.Equals(CommonConstants.SystemMechanic))
                {
                    isInstalled = CommonUtil.IsProductInstalled(Products[i].Name, Products[i].UninstallGUID);
                    if (isInstalled)
                    {
                        string minimumVersion = "17.5.0.0";
                        bool isSMAllowed = IsVersionAllowed(SmartUpdaterConstants.SMUninstallGUID, TalneniaFolderPaths.SystemMechanicExecutableName, minimumVersion);
                        isInstalled = isInstalled && isSMAllowed;
                    }
                    isAvailable = Products[i].IsAvailable();
                    isNewVersionAvailable = Products[i].IsNewVersionAvailable;
                }
                else if (Products[i].Name.Equals(CommonConstants.PrivacyGuardian))
                {
                    isInstalled = CommonUtil.IsProductInstalled(Products[i].Name, Products[i].UninstallGUID);
                    if (isInstalled)
                    {
                        bool isPGAllowed = IsVersionAllowed(CommonConstants.PrivacyGuardian, TalneniaFolderPaths.PrivacyGuardianExecutableName, ApplicationConstants.PG_Version);
                        isInstalled = isInstalled && isPGAllowed;
                    }
                    isAvailable = Products[i].IsAvailable();
                    isNewVersionAvailable = Products[i].IsNewVersionAvailable;
                }
                else
                {
                    isInstalled = CommonUtil.IsProductInstalled(Products[i].Name, Products[i].UninstallGUID);
                    isAvailable = Products[i].IsAvailable();
                    isNewVersionAvailable = Products[i].IsNewVersionAvailable;
                }

                //Check if any product installation is going on.
                isInstallerRunning = InstallerMonitor.IsProcessRunning(Products[i].InstallerName);

                // An installed product counts as Installed only while its installer is not
                // running. Otherwise it falls through to the availability and Installing checks.
                if (isInstalled && !isInstallerRunning)
                {
                    Products[i].State = LaunchableProductState.Installed;
                }
                else
                {
                    // If the product is not available according to the validation service, then we don't need to do any further checks for it.
                    if (!isAvailable)
                    {
                        Products[i].State = LaunchableProductState.NotAvailable;
                        // NotAvailable skips the update check and the path lookup.
                        continue;
                    }
                }

                // This overrides Installed or NotInstalled. In that case the Installing state and
                // ProductPath are not touched.
                if (isNewVersionAvailable)
                {
                    Products[i].State = LaunchableProductState.UpdateAvailable;
                }
                else
                {
                    //Update current state if different product is in the state of  installing or downloading
                    if (!isInstalled && isInstallerRunning)
                    {
                        if (Products[i].Name.Equals(CommonConstants.ByePass))
                        {
                            // ByePass stays NotInstalled and is not monitored, even while a
                            // process with its installer name runs.
                            continue;
                        }
                        Products[i].State = LaunchableProductState.Installing;
                        // Only one monitor exists. If it already runs, this product shows
                        // Installing but its installer is not watched separately.
                        if (!m_monitor.IsRunning)
                        {
                            m_monitor.StartMonitoring(Products[i].InstallerName);
                        }
                    }
                    if (Products[i].State == LaunchableProductState.Installed)
                    {
                        // The ByePass path is set only when Chrome is the default browser;
                        // otherwise the earlier value is kept.
                        if (Products[i].Name.Equals(CommonConstants.ByePass))
                        {
                            //for bypass product path from local app data since  exe from windows apps does  not run 
                            WebBrowsers browser = CommonUtil.GetDefaultWebBrowser();
                            if (browser == WebBrowsers.Chrome)
                            {
                                Products[i].ProductPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CommonConstants.BP_CHROME_LOCATION) ;
                                
                            }
                        }
                        else
                        {
                            Products[i].ProductPath = CommonUtil.GetInstalledProductPath(Products[i].Name, Products[i].UninstallGUID);
                        }
                    }
                } //end of else
            }
        }

        /// <summary>
        /// Any failure reading or parsing a version returns false, so the product is treated as not
        /// installed.
        /// </summary>
        private bool IsVersionAllowed(string regGuidKey, string executableName, string supportedVersion)
        {
            try
            {
                Version installedVersion = new Version(CommonUtil.GetExecutableVersion(regGuidKey, executableName));
                Version minimumVersion   = new Version(supportedVersion);
                if (installedVersion.CompareTo(minimumVersion) >= 0)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Substring and case-sensitive match: Name is tried first, then InstalledExeName. The
        /// first hit wins, and -1 means no match.
        /// </summary>
        private int GetProductIdByName(string ProductName)
        {
            for (int i = 0; i < Products.Count; i++)
            {
                if (Products[i].Name.Contains(ProductName))
                {
                    return i;
                }
            }
            for (int i = 0; i < Products.Count; i++)
            {
                if (Products[i].InstalledExeName.Contains(ProductName))
                {
                    return i;
                }
            }
            return -1;
        }

        public LaunchableProduct GetProductByName(string ProductName)
        {
            LaunchableProduct product = null;
            int id                    = GetProductIdByName(ProductName);
            if (id != -1)
            {
                product = Products[id];
            }
            return product;
        }

        public void LaunchProduct(string ProductName, string args = "")
        {
            // An unmatched name gives index -1, which makes the list indexer throw
            // ArgumentOutOfRangeException.
            Products[GetProductIdByName(ProductName)].Launch(args);
        }

        public bool UpdateProduct(string ProductName)
        {
            // The product name is lowercased before ".exe" is appended, e.g. "Foo" becomes
            // "foo.exe".
            string param = CommonConstants.AppExecutableName + " " + ProductName.ToLower() + ".exe -manualCheckForUpdate " + CommonConstants.ActiveSyncMode;//appName should be in lower case
            int exitCode = CommonUtil.ExecuteProcess(AppProperties.Instance.ActiveSyncExecutable, param, false, 5);
            // Exit code 0 means the update was handed to ActiveSync. Any other code leaves the
            // state unchanged.
            var result = (exitCode == 0);
            if (result)
            {
                if (!m_monitor.IsRunning)
                {
                    // Update monitoring watches the updater and ActiveSync, not a product
                    // installer.
                    m_monitor.StartMonitoringUpdate();
                }

                // The process successfully passed over to the ActiveSync and is running upgrade. The Progress UI should shown.
                Products[GetProductIdByName(ProductName)].State = LaunchableProductState.Installing;
            }
            return result;

        }

        public bool InstallProduct(string ProductName, string args = "")
        {
            int i = GetProductIdByName(ProductName);
            bool installStarted = Products[i].Install(args);
            if (installStarted)
            {
                if (ProductName.Equals(CommonConstants.ByePass))
                {
                    // For ByePass the installer name becomes the args text, so monitoring looks
                    // for a process of that name.
                    Products[i].InstallerName = args ;
                }

                MonitorProduct(ProductName, null);
            }
            return installStarted; 
        }

        public void MonitorProduct(string ProductName, EventHandler monitor_OnStopped = null)
        {
            // Does nothing while the monitor runs. Handlers are added on each call that starts it
            // and never removed, so they accumulate across calls.
            if (m_monitor != null  && ! m_monitor.IsRunning)
            {
                if (monitor_OnStopped != null)
                {
                    m_monitor.OnStopped += monitor_OnStopped;
                }
                m_monitor.StartMonitoring(Products[GetProductIdByName(ProductName)].InstallerName);
            }
        }

        public LaunchableProducts()
        {
            Products  = new List<LaunchableProduct>();
            m_monitor = new InstallerMonitor();
            m_monitor.OnStarted += M_monitor_OnStarted;
            m_monitor.OnFinished += M_monitor_OnFinished;
        }

        //A bug in the Sequence warrants to handle the ch3/ap interactions sequentially
        private void M_monitor_OnFinished(object sender, EventArgs e)
        {
            /*In the sequence where SP is installed before CH3, to try
             refreshing the ch3 active panel one more time after the SP
             installation is complete. This will allow ch3 active panel
             to render SP installation button.*/
            var refreshEvent = new EventWaitHandle(
                          false, EventResetMode.ManualReset,
                          CommonConstants.GLOBAL_ActivePanelRefreshEvent);
            //signal ch3 to refersh/reload using named event.
            refreshEvent.Set();
            refreshEvent.Close();

            // Aborting the thread here stops the repeated Finished events from the give-up path.
            if (m_monitor != null)
            {
                m_monitor.StopMonitoring();
            }

            // Monitor events arrive through the dispatcher, so this pauses the UI thread for one
            // second before InstallCompleted is raised.
            System.Threading.Thread.Sleep(1000);

            // Raise the event once the installation ends.
            DoOnInstallCompleted(EventArgs.Empty);


        }
        private void M_monitor_OnStarted(object sender, EventArgs e)
        {
        }
    }
}
