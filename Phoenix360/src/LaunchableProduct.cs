using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;

using talnenia.Common;
using talnenia.Controller;
using System;
using System.IO;
using System.Diagnostics;

namespace Phoenix360
{
    /// <summary>
    /// This class represents all the operations that can be done  on a product.
    /// </summary>
    public class LaunchableProduct
    {
        private string m_name                = string.Empty;
        private string m_installed_exe_name  = string.Empty;
        private string m_product_path        = string.Empty;
        private string m_installParam        = string.Empty;
        private string m_installerName       = string.Empty;
        private string m_uninstall_GUID      = string.Empty;
        private string m_productID           = string.Empty;
        /// <summary>
        /// Starts with every WebBrowsers value, but the constructor replaces it with an empty list.
        /// </summary>
        private List<WebBrowsers> m_WebBrowsers = Enum.GetValues(typeof(WebBrowsers)).Cast<WebBrowsers>().ToList();
        private LaunchableProductState m_state  = LaunchableProductState.NotInstalled;

        public LaunchableProduct()
        {
            AssociatedWebBrowsers = new List<WebBrowsers>();
        }
        public LaunchableProductState State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        public string  Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string InstalledExeName
        {
            get { return m_installed_exe_name; }
            set { m_installed_exe_name = value; }
        }

        public string ProductID
        {
            get { return m_productID; }
            set { m_productID = value; }
        }

        public string UninstallGUID
        {
            get { return m_uninstall_GUID; }
            set { m_uninstall_GUID = value; }
        }

        public string ProductPath
        {
            get { return m_product_path; }
            set { m_product_path = value; }
        }


        public string InstallParam
        {
            get { return m_installParam; }
            set { m_installParam = value; }
        }

        public string InstallerName
        {
            get { return m_installerName; }
            set { m_installerName = value; }
        }

        public List<WebBrowsers> AssociatedWebBrowsers { get => m_WebBrowsers; set => m_WebBrowsers = value; }

        public bool IsAvailable()
        {
            return EntitlementController.Instance.IsProductAvailable(Name);
        }

        public bool IsNewVersionAvailable
        {
            get
            {
                return EntitlementController.IsNewVersionAvailable(m_installed_exe_name, m_uninstall_GUID,m_productID);
            }
        }

        /// <summary>
        /// ByePass opens a browser page instead of an executable. Other products run ProductPath
        /// joined with InstalledExeName plus ".exe", e.g. "C:\P" and "app" give "C:\P\app.exe".
        /// Exceptions are logged and not rethrown.
        /// </summary>
        public void Launch(string args = "")
        {
            try
            {
                if (Name.Equals(CommonConstants.ByePass))
                {
                    WebBrowsers browser = CommonUtil.GetDefaultWebBrowser();
                    // "Chrome" or "Firefox" (any case) overrides the default browser. Any other
                    // args value keeps the default.
                    if (args.Equals("Chrome", StringComparison.InvariantCultureIgnoreCase))
                    {
                        browser = WebBrowsers.Chrome;
                    }
                    if (args.Equals("Firefox", StringComparison.InvariantCultureIgnoreCase))
                    {
                        browser = WebBrowsers.FireFox;
                    }

                    // Installation is checked only for the chosen browser. Without it, the
                    // activation URL is opened whatever the browser.
                    bool isBPInstalled = CommonUtil.IsByePassInstalled(browser);
                    if (browser == WebBrowsers.Chrome && isBPInstalled)
                    {
                        CommonUtil.StartBrowserProcess(Constants.ByePassChromeLandingPage, WebBrowsers.Chrome);
                    }
                    else if (browser == WebBrowsers.FireFox && isBPInstalled)
                    {
                        CommonUtil.StartBrowserProcess(Constants.ByePassFFLandingPage, WebBrowsers.FireFox);
                    }
                    else //if default browser is unknown InternetExplorer
                    {
                        // When installed for a browser other than Chrome or Firefox, the Chrome
                        // landing page is opened with an Unknown browser.
                        if (isBPInstalled)
                        {
                            CommonUtil.StartBrowserProcess(Constants.ByePassChromeLandingPage, WebBrowsers.Unknown);
                        }
                        else
                        {
                           CommonUtil.StartBrowserProcess(EntitlementController.Instance.GetBPActivationURL(), WebBrowsers.Unknown);
                        }
                    }
                   
                    return;
                }

                Controller.Instance.StartAnApp(Path.Combine(ProductPath, InstalledExeName) + ".exe", "", false);
            }
            catch (Exception ex)
            {
                Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Critical, LogPriority.Medium, true);
            }
        }

        /// <summary>
        /// Returns true on every path, including after an exception. Only ByePass and the three
        /// named products start anything; other names do nothing.
        /// </summary>
        public bool Install(string args = "")
        {
            bool startInstaller = false;
            try
            {
                if (Name.Equals(CommonConstants.ByePass))
                {
                    WebBrowsers browser = WebBrowsers.Unknown;
                    if (args.Equals("Chrome", StringComparison.InvariantCultureIgnoreCase))
                    {
                        browser = WebBrowsers.Chrome;
                    }
                    if (args.Equals("Firefox", StringComparison.InvariantCultureIgnoreCase))
                    {
                        browser = WebBrowsers.FireFox;
                    }

                    // For ByePass, install means opening the activation URL, with Unknown when
                    // args names neither Chrome nor Firefox. No installer process is watched.
                    CommonUtil.StartBrowserProcess(EntitlementController.Instance.GetBPActivationURL(), browser);
                    return true;
                }

                // Running instances of the product are closed before the installer starts.
                if (Name.Equals(CommonConstants.SystemMechanic))
                {
                    startInstaller = true;
                    CloseRunningInstances(TalneniaFolderPaths.SystemMechanicExecutableName);
                }
                if (Name.Equals(CommonConstants.PrivacyGuardian))
                {
                    startInstaller = true;
                    CloseRunningInstances(TalneniaFolderPaths.PrivacyGuardianExecutableName);
                }
                if (Name.Equals(CommonConstants.MalwareKiller))
                {
                    startInstaller = true;
                    CloseRunningInstances(TalneniaFolderPaths.MalwareKillerExecutableName);
                }

                if (startInstaller)
                {
                    // The installer gets InstallParam, a space, then the ActiveSync mode switch.
                    Controller.Instance.StartSmartInstaller(InstallParam + " " + CommonConstants.ActiveSyncMode);
                }
            }
            catch (Exception ex)
            {
                // If a matched product throws while its instances are being closed, the installer
                // is still started here. An exception from StartSmartInstaller itself also reaches
                // this point and starts it again.
                if (startInstaller)
                {
                    Controller.Instance.StartSmartInstaller(InstallParam + " " + CommonConstants.ActiveSyncMode);
                }
                Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Critical, LogPriority.Medium, true);
            }
            return true;
        }

        /// <summary>
        /// Kills every process whose name matches the executable without its extension, waiting one
        /// second after each kill. No running process means no wait.
        /// </summary>
        private static void CloseRunningInstances(string executableName)
        {
            Process[] running = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(executableName));
            foreach (Process process in running)
            {
                process.Kill();
                Thread.Sleep(1000);
            }
        }
    }
}
