/*
 * Manages the product's real-time protection and lists the other antivirus products registered
 * with Windows. SystemShieldUtil turns protection on or off by launching a helper executable
 * elevated with /enable or /disable. It detects the engine by trying to create the scanner COM
 * object, and installs or removes the engine by running a separate definitions executable on a
 * worker thread, then starts or stops the tray helper and rechecks scheduled tasks. WscApi reads
 * antivirus products from Windows Security Center, first through the wscAPI COM product list and,
 * when that yields nothing, through the WMI SecurityCenter2 namespace. GetConflictingAV joins the
 * enabled products other than this one into a single string.
 */
namespace talnenia.Infrastructure
{
    using talnenia.Common.Settings;
    using talnenia.Controller;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using vsecapi;
    using talnenia.Common;
    using SMCommon;
    using talnenia.Resources.Resources;
    using Microsoft.Practices.Prism.ViewModel;

    public static class SystemShieldUtil
    {

        private const string Windows = "Windows";
        #region active protection handling

        /// <summary>
        /// EnableRTP only launches the helper and returns, so the auto-download flag is cleared
        /// without waiting for protection to actually turn off.
        /// </summary>
        public static void UpdateProduct()
        {
            EnableRTP(false);
            UserData.SSAutoDownloadDefs = false;
        }

        /// <summary>
        /// Does nothing for expired or free entitlements, so those keep their current state;
        /// otherwise it mirrors UpdateProduct with both switched on.
        /// </summary>
        public static void UpdateToPro()
        {
            if (EntitlementController.IsServiceExpired || EntitlementController.IsFreeProduct)
                return;
            EnableRTP(true);
            UserData.SSAutoDownloadDefs = true;
        }

        /// <summary>
        /// True when GetConflictingAV finds at least one enabled antivirus other than this product.
        /// </summary>
        public static bool IsThirdPartRTPEnabled()
        {
            return !string.IsNullOrEmpty(WscApi.GetConflictingAV());
        }

        /// <summary>
        /// Uses a short-lived engine instance of its own: it is initialized, read and
        /// uninitialized. Any failure, including an engine that is not installed, reports false. If
        /// reading the mode throws, UnInitialize is not reached.
        /// </summary>
        public static bool IsRTPEnabled()
        {
            bool ret = false;
            try
            {
                var protection = new CVSEActiveProtectionClass();
                protection.Initialize();
                ret = protection.ScanningMode != tagActiveProtectionScanningMode.atpsmDisabled;
                protection.UnInitialize();
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// The "runas" verb requires UseShellExecute and shows an elevation prompt. The call does
        /// not wait for the helper, and it returns true even when the process could not be started,
        /// so the result says nothing about success.
        /// </summary>
        public static bool EnableRTP(bool Enable)
        {
            try
            {
                var args = "";
                if (Enable)
                {
                    args = "/enable";
                }
                else
                {
                    args = "/disable";
                }
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(Path.Combine(SMCommon.SMConstants.AppLocation, TaskSchedulerConstants.SSActionExecutableName))
                {
                    Arguments = args,
                    Verb = "runas",
                    UseShellExecute = true,
                });
            }
            catch(Exception)
            {

            }
            return true;
        }

        /// <summary>
        /// When enabled, schedules the definitions download with the stored SSCheckForUpdatesIdx
        /// plus one, so index 0 is passed as 1. When disabled, deletes that scheduled task by name.
        /// </summary>
        public static void EnableDisableDefsUpdate(bool flag)
        {
            if (flag)
                InfrastructureUtils.ScheduleAVDefsDownload(UserData.SSCheckForUpdatesIdx + 1);
            else
                TaskScheduleUtils.talneniaDeleteScheduledTask(TaskSchedulerConstants.AVDefsDownloadScheduledTaskName);
        }

        /// <summary>
        /// Installation is judged only by whether the scanner COM object can be created. The
        /// instance is discarded, and any exception, such as an unregistered class, means not
        /// installed.
        /// </summary>
        public static bool IsAVInstalled()
        {
            bool ret = false;
            try
            {
                var scanner = new CVSEScannerClass();
                ret = true;
            }
            catch
            { }
            return ret;
        }

        /// <summary>
        /// When the engine is missing, the install runs on a worker thread so the caller is not
        /// blocked. The continuation registers and starts the tray helper and rechecks scheduled
        /// tasks whether the install step succeeded or threw. When the engine is already present,
        /// the helper is only registered and started.
        /// </summary>
        public static void InstallAVEngine()
        {
            if (!IsAVInstalled())
            {
                string executable = Path.Combine(SMConstants.AppLocation, SMConstants.SystemShieldDefsExecutableName);
                Task.Run(()=> CommonUtil.ExecuteProcess(executable, SMConstants.InstallAVEngine, true, 3)).ContinueWith((e) =>
                {
                    StartSystemShieldTray(true);
                    InfrastructureUtils.VerifyScheduledTasks();
                });               
            }
            else
            {
                StartSystemShieldTray(true);
            }
        }

        /// <summary>
        /// Does nothing unless the engine is detected. The tray helper is stopped before the
        /// uninstall starts and stopped again in the continuation. The try covers only stopping the
        /// helper and queuing the work; exceptions inside the task or its continuation are not
        /// logged here.
        /// </summary>
        public static void UnInstallAVEngine()
        {
            if (IsAVInstalled())
            {
                try
                {
                    StopSystemShieldTray();
                    String executable = Path.Combine(SMConstants.AppLocation, SMConstants.SystemShieldDefsExecutableName);
                    Task.Run(() => CommonUtil.ExecuteProcess(executable, SMConstants.UnInstallAVEngine, true, 3)).ContinueWith((e) =>
                    {
                        StopSystemShieldTray();
                        InfrastructureUtils.VerifyScheduledTasks();
                    });
                    
                }
                catch(Exception ex)
                {
                    Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Exception, LogPriority.Low, true);
                }
            }           
        }

        /// <summary>
        /// Starts the helper with "/updated" and does not wait for it to finish.
        /// </summary>
        public static void UpdateSSStatus(bool updated)
        {
            string executable = Path.Combine(SMConstants.AppLocation, TaskSchedulerConstants.SSActionExecutableName);
            System.Diagnostics.Process.Start(executable, "/updated");
        }

        /// <summary>
        /// With register set, runs the helper once with /register, then starts it with no
        /// arguments; without it, only the start happens. Exceptions from either step are
        /// swallowed.
        /// </summary>
        public static void StartSystemShieldTray(bool register = false)
        {
            try
            {
                String executable = Path.Combine(SMConstants.AppLocation, TaskSchedulerConstants.SSActionExecutableName);
                
                if (register)
                {
                    CommonUtil.ExecuteProcess(executable, "/register", false, 5);

                    
                }
                System.Diagnostics.Process.Start(executable);
            }
            catch { }
        }

        /// <summary>
        /// Counterpart of StartSystemShieldTray: unregisters through the helper, then kills the
        /// tray process by name. Unlike the start method, it lets exceptions reach the caller.
        /// </summary>
        public static void StopSystemShieldTray()
        {
            CommonUtil.ExecuteProcess(Path.Combine(SMConstants.AppLocation, TaskSchedulerConstants.SSActionExecutableName), "/unregister", false, 5);
            CommonUtil.KillProcess(SMConstants.SSTrayAppProcessName);
        }
        #endregion

        /// <summary>
        /// Turns an engine scan result into the action text shown to the user. Malware found is
        /// labelled quarantined, and any result other than deleted, disinfected or malware found
        /// gives the failed text.
        /// </summary>
        static public String GetActionString(tagObjectScanResult action, bool isActiveProtection = false)
        {
            String retVal = "";

            switch (action)
            {
                case tagObjectScanResult.osrDeleted:
                    retVal = Resources.SS_Action_Deleted;
                    break;
                case tagObjectScanResult.osrDisinfected:
                    retVal = Resources.SS_Action_Disinfected;
                    break;
                case tagObjectScanResult.osrMalwareFound:
                    retVal = Resources.SS_Action_Quarantined;
                    break;
                default:
                    retVal = Resources.SS_Action_Failed;
                    break;
            }
            return retVal;
        }
    }
    public class WscApi
    {
        public class SecurityItem
        {
            public string DisplayName { get; }
            public bool Enabled { get; }

            /// <summary>
            /// Used when only a name is known; such an item always reports enabled.
            /// </summary>
            public SecurityItem(string name)
            {
                DisplayName = name;
                Enabled = true;
            }

            /// <summary>
            /// productState packs several fields; the product is enabled when its 0x1000 bit (protection
            /// on) is set. A missing or non-UInt32 value makes the casts throw, and the caller skips
            /// that product.
            /// </summary>
            internal SecurityItem(ManagementBaseObject instance)
            {
                UInt32 state = 0;
                DisplayName = (string)instance["displayName"];
                state = (UInt32)instance["productState"];
                Enabled = (state & 0x1000) != 0;
            }

            /// <summary>
            /// Enabled stays false unless the state call succeeds and reports ON. DisplayName stays
            /// null if the name call fails, because the 260-character buffer is replaced through
            /// the out parameter.
            /// </summary>
            internal SecurityItem(IWscProduct pWscProduct, WSC_SECURITY_PROVIDER provider)
            {
                var name = new string('\0', 260);
                Enabled = false;
                var state = WSC_SECURITY_PRODUCT_STATE.WSC_SECURITY_PRODUCT_STATE_ON;

                if (pWscProduct.get_ProductName(out name) == HRESULT.S_OK)
                    DisplayName = name;

                if (pWscProduct.get_ProductState(out state) == HRESULT.S_OK)
                    Enabled = (state == WSC_SECURITY_PRODUCT_STATE.WSC_SECURITY_PRODUCT_STATE_ON);
            }
        }

        /// <summary>
        /// Status codes returned by the COM methods below; the callers here test only for S_OK.
        /// </summary>
        internal enum HRESULT : int
        {
            S_OK = 0,
            S_FALSE = 0x0001,
            E_NOINTERFACE = unchecked((int)0x80004002),
            E_NOTIMPL = unchecked((int)0x80004001),
            E_FAIL = unchecked((int)0x80004005),
        }

        /// <summary>
        /// IDispatch's four methods are declared first so that Initialize, get_Count and get_Item
        /// fall on the right vtable slots of an interface declared as IUnknown-based.
        /// </summary>
        [ComImport, Guid("722A338C-6E8E-4E72-AC27-1417FB0C81C2")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        interface IWSCProductList
        {
            int GetTypeInfoCount();
            [return: MarshalAs(UnmanagedType.Interface)] IntPtr GetTypeInfo([In, MarshalAs(UnmanagedType.U4)] int iTInfo, [In, MarshalAs(UnmanagedType.U4)] int lcid);
            [PreserveSig] HRESULT GetIDsOfNames([In] ref Guid riid, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 2), In] string[] rgszNames, [In, MarshalAs(UnmanagedType.U4)] int cNames, [In, MarshalAs(UnmanagedType.U4)] int lcid, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4, SizeParamIndex = 2), Out] int[] rgDispId);
            [PreserveSig] HRESULT Invoke(int dispIdMember, [In] ref Guid riid, [In, MarshalAs(UnmanagedType.U4)] int lcid, [In, MarshalAs(UnmanagedType.U4)] int dwFlags, [In, Out] System.Runtime.InteropServices.ComTypes.DISPPARAMS pDispParams, out object pVarResult, [In, Out] System.Runtime.InteropServices.ComTypes.EXCEPINFO pExcepInfo, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U4, SizeParamIndex = 7), Out] IntPtr[] pArgErr);
            HRESULT Initialize(UInt32 provider);
            HRESULT get_Count(out UInt32 pVal);
            HRESULT get_Item(UInt32 index, out IWscProduct pVal);
        }

        [ComImport, Guid("8C38232E-3A45-4A27-92B0-1A16A975F669")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IWscProduct
        {
            int GetTypeInfoCount();
            [return: MarshalAs(UnmanagedType.Interface)] IntPtr GetTypeInfo([In, MarshalAs(UnmanagedType.U4)] int iTInfo, [In, MarshalAs(UnmanagedType.U4)] int lcid);
            [PreserveSig] HRESULT GetIDsOfNames([In] ref Guid riid, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 2), In] string[] rgszNames, [In, MarshalAs(UnmanagedType.U4)] int cNames, [In, MarshalAs(UnmanagedType.U4)] int lcid, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4, SizeParamIndex = 2), Out] int[] rgDispId);
            [PreserveSig] HRESULT Invoke(int dispIdMember, [In] ref Guid riid, [In, MarshalAs(UnmanagedType.U4)] int lcid, [In, MarshalAs(UnmanagedType.U4)] int dwFlags, [In, Out] System.Runtime.InteropServices.ComTypes.DISPPARAMS pDispParams, out object pVarResult, [In, Out] System.Runtime.InteropServices.ComTypes.EXCEPINFO pExcepInfo, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U4, SizeParamIndex = 7), Out] IntPtr[] pArgErr);
            HRESULT get_ProductName(out string pVal);
            HRESULT get_ProductState(out WSC_SECURITY_PRODUCT_STATE pVal);
            HRESULT get_SignatureStatus(out WSC_SECURITY_SIGNATURE_STATUS pVal);
            HRESULT get_RemediationPath(out string pVal);
            HRESULT get_ProductStateTimestamp(out string pVal);
        }

        /// <summary>
        /// Only ON counts as enabled, so OFF, SNOOZED and EXPIRED products are all reported
        /// disabled.
        /// </summary>
        internal enum WSC_SECURITY_PRODUCT_STATE : int
        {
            WSC_SECURITY_PRODUCT_STATE_ON = 0,
            WSC_SECURITY_PRODUCT_STATE_OFF = 1,
            WSC_SECURITY_PRODUCT_STATE_SNOOZED = 2,
            WSC_SECURITY_PRODUCT_STATE_EXPIRED = 3
        }

        /// <summary>
        /// Provider flags: ALL is the OR of the seven single bits, 0x1+0x2+0x4+0x8+0x10+0x20+0x40 =
        /// 0x7F. GetThirdPartAV asks only for ANTIVIRUS.
        /// </summary>
        internal enum WSC_SECURITY_PROVIDER : uint
        {
            WSC_SECURITY_PROVIDER_FIREWALL = 0x1,
            WSC_SECURITY_PROVIDER_AUTOUPDATE_SETTINGS = 0x2,
            WSC_SECURITY_PROVIDER_ANTIVIRUS = 0x4,
            WSC_SECURITY_PROVIDER_ANTISPYWARE = 0x8,
            WSC_SECURITY_PROVIDER_INTERNET_SETTINGS = 0x10,
            WSC_SECURITY_PROVIDER_USER_ACCOUNT_CONTROL = 0x20,
            WSC_SECURITY_PROVIDER_SERVICE = 0x40,
            WSC_SECURITY_PROVIDER_NONE = 0,
            WSC_SECURITY_PROVIDER_ALL = 0x7F
        }

        internal enum WSC_SECURITY_SIGNATURE_STATUS : int
        {
            WSC_SECURITY_PRODUCT_OUT_OF_DATE = 0,
            WSC_SECURITY_PRODUCT_UP_TO_DATE = 1
        }

        /// <summary>
        /// Tries the COM list first. Only a null result (ProgID not registered, Initialize failing,
        /// or an exception before the list exists) falls back to WMI, so an empty COM list is
        /// returned as it is. Returns null when both fail.
        /// </summary>
        public static List<SecurityItem> GetThirdPartAV()
        {
            var secList = GetProductList(WSC_SECURITY_PROVIDER.WSC_SECURITY_PROVIDER_ANTIVIRUS);
            if (secList == null)
            {
                secList = GetProductListWin7(WSC_SECURITY_PROVIDER.WSC_SECURITY_PROVIDER_ANTIVIRUS);
            }
            return secList;
        }

        public static string GetConflictingAV()
        {
            var thirdPartAV = GetThirdPartAV();
            if (thirdPartAV == null)
                return string.Empty;

            // Products that are enabled and named differently from CommonConstants.SystemShield
            // are joined with ",\n", so two products A and B give "A,\nB". No list or no match
            // gives the empty string, which IsThirdPartRTPEnabled reads as no conflict.
            return string.Join(",\n", thirdPartAV.Where(i=>i.Enabled == true && i.DisplayName != CommonConstants.SystemShield).Select(i => i.DisplayName));
        }

        /// <summary>
        /// Queries AntivirusProduct in root\SecurityCenter2. On 64-bit Windows, the context asks
        /// WMI for the 64-bit provider, so a 32-bit process sees the same data.
        /// </summary>
        private static List<SecurityItem> GetProductListWin7(WSC_SECURITY_PROVIDER provider)
        {
            List<SecurityItem> prodList = null;
            try
            {
                var path = @"\root\SecurityCenter2";
                var options = new ManagementNamedValueCollection();
                if (Environment.Is64BitOperatingSystem)
                {
                    options.Add("__ProviderArchitecture", 64);
                    options.Add("__RequiredArchitecture", true);
                }

                var connOptions = new ConnectionOptions();
                connOptions.Context = options;

                var scope = new ManagementScope(path, connOptions);

                scope.Connect();
                var query = new ObjectQuery("SELECT * FROM AntivirusProduct");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

                var instances = searcher.Get();
                prodList = new List<SecurityItem>();
                // An instance that fails to convert is skipped alone. A failure in connecting or
                // querying leaves prodList null, but a failure during enumeration returns the
                // items gathered so far.
                foreach (ManagementBaseObject inst in instances)
                {
                    try
                    {
                        SecurityItem sec = new SecurityItem(inst);
                        prodList.Add(sec);
                    }
                    catch { }
                }
            }
            catch { }

            return prodList;
        }

        /// <summary>
        /// Returns null when the ProgID is not registered or Initialize fails. Otherwise it returns
        /// a list, which may be empty or partial: items whose get_Item call fails, or whose
        /// conversion throws, are skipped.
        /// </summary>
        private static List<SecurityItem> GetProductList(WSC_SECURITY_PROVIDER provider)
        {
            List<SecurityItem> prodList = null;

            try
            {
                var type = Type.GetTypeFromProgID("wscAPI.WSCProductList");
                if (type == null)
                {
                    return prodList;
                }
                var pWscProductList = (IWSCProductList)Activator.CreateInstance(type);
                // Initialize takes the provider flags and limits the list to that provider kind,
                // here antivirus only.
                if (pWscProductList.Initialize((uint)provider) == HRESULT.S_OK)
                {
                    prodList = new List<SecurityItem>();
                    UInt32 pVal = 0;
                    IWscProduct pWscProduct;
                    if (pWscProductList.get_Count(out pVal) == HRESULT.S_OK)
                    {
                        for (UInt32 i = 0; i < pVal; i++)
                        {
                            if (pWscProductList.get_Item((UInt32)i, out pWscProduct) == HRESULT.S_OK)
                            {
                                try
                                {
                                    SecurityItem sec = new SecurityItem(pWscProduct, provider);
                                    prodList.Add(sec);
                                }
                                catch { }
                            }
                        }
                    }
                    Marshal.ReleaseComObject(pWscProductList);
                }
            }
            catch { }

            return prodList;
        }
    }
}
