using System;
using System.Collections.Generic;
using Microsoft.Win32;
using talnenia.Common;

namespace talnenia.Controller.SQLite
{
    /// <summary>
    /// The application's stored entitlement: the values under the current application's
    /// entitlement key (ApplicationInfo.TalneniaRegistryPath, under
    /// ApplicationConstants.EntitlementRootPath) in HKEY_LOCAL_MACHINE. Only activation writes
    /// there; this class only reads.
    /// </summary>
    public class AppDBController
    {
        private static readonly Lazy<AppDBController> lazy = new Lazy<AppDBController>(() => new AppDBController());

        public static AppDBController Instance { get { return lazy.Value; } }

        private Dictionary<string, object> entitlement;

        /// <summary>
        /// The stored values by name; empty when the application has no entitlement.
        /// </summary>
        internal Dictionary<string, object> Entitlement
        {
            get
            {
                if (entitlement == null)
                    ReloadEntitlement();
                return entitlement;
            }
        }

        /// <summary>
        /// Reads the current application's entitlement again.
        /// </summary>
        public void ReloadEntitlement()
        {
            entitlement = ReadEntitlement(AppProperties.Instance.RegistryPath);
        }

        internal static Dictionary<string, object> ReadEntitlement(string registryPath)
        {
            var values = new Dictionary<string, object>();
            if (string.IsNullOrEmpty(registryPath))
                return values;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryPath))
            {
                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                        values[name] = key.GetValue(name);
                }
            }
            return values;
        }
    }
}
