/*
 * Exercises the Phoenix360 launcher's product list and the CommonUtil helpers it relies on. Each
 * test builds the four products with NewProducts, writes uninstall entries under HKLM or browser
 * files under the temporary roots, calls UpdateProductsInfo and checks each product's state. The
 * states also depend on EntitlementServer.OfferedProducts, a static list that tests fill and
 * Dispose empties along with the uninstall keys. The last two tests check compiled XAML resource
 * names and how AP_Utils stores the window position in the registry.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Phoenix360;
using talnenia.Common;
using Xunit;
using Server = EntitlementServer.EntitlementServer;

namespace talnenia.Tests
{
    public class LauncherTests : IDisposable
    {
        private readonly TestPlaces places = new TestPlaces();
        private static readonly string SMKey = CommonConstants.UninstallRegPath + SmartUpdaterConstants.SMUninstallGUID;
        /// <summary>
        /// Privacy Guardian's uninstall entry is keyed by the product name, not by a GUID like the
        /// other two.
        /// </summary>
        private static readonly string PGKey = CommonConstants.UninstallRegPath + CommonConstants.PrivacyGuardian;
        private static readonly string MKKey = CommonConstants.UninstallRegPath + SmartUpdaterConstants.MKUninstallGUID;

        public void Dispose()
        {
            foreach (string key in new[] { SMKey, PGKey, MKKey })
                TestPlaces.DeleteKey(Registry.LocalMachine, key);
            // OfferedProducts is static, so it is emptied here to keep one test's offer from
            // reaching the next.
            Server.OfferedProducts.Clear();
            places.Dispose();
        }

        /// <summary>
        /// The product list as MainWindow.PopulateProductsList builds it.
        /// </summary>
        private static LaunchableProducts NewProducts()
        {
            var products = new LaunchableProducts();
            products.Products.Add(new LaunchableProduct { Name = CommonConstants.SystemMechanic, InstallParam = SmartUpdaterConstants.InstallSM, InstallerName = SmartUpdaterConstants.SMInstallerFile, InstalledExeName = CommonConstants.SystemMechanic, UninstallGUID = SmartUpdaterConstants.SMUninstallGUID, ProductID = ApplicationConstants.SystemMechanicProductId });
            products.Products.Add(new LaunchableProduct { Name = CommonConstants.MalwareKiller, InstallParam = SmartUpdaterConstants.InstallMK, InstalledExeName = CommonConstants.MKInstalledAppName, InstallerName = SmartUpdaterConstants.MKInstallerFile, UninstallGUID = SmartUpdaterConstants.MKUninstallGUID, ProductID = ApplicationConstants.MalwareKillerProductId });
            products.Products.Add(new LaunchableProduct { Name = CommonConstants.PrivacyGuardian, InstalledExeName = CommonConstants.PGInstalledAppName, InstallParam = SmartUpdaterConstants.InstallPG, InstallerName = SmartUpdaterConstants.PGInstallerFile, UninstallGUID = CommonConstants.PrivacyGuardian, ProductID = ApplicationConstants.PrivacyGuardianProductId });
            // ByePass has no uninstall GUID or executable. Its InstallerName holds the default
            // browser's name, read from the registry when the list is built.
            products.Products.Add(new LaunchableProduct { Name = CommonConstants.ByePass, InstallParam = SmartUpdaterConstants.InstallBP, InstallerName = CommonUtil.GetDefaultWebBrowser().ToString() });
            return products;
        }

        [Fact]
        public void UpdateProductsInfo_StatesFromTheUninstallEntriesAndVersions()
        {
            TestPlaces.SetValues(Registry.LocalMachine, SMKey, "DisplayVersion", "18.5.1.0", "InstallLocation", "/opt/sm");
            TestPlaces.SetValues(Registry.LocalMachine, MKKey, "DisplayVersion", "0.9.0.0");
            TestPlaces.SetValues(Registry.LocalMachine, PGKey, "DisplayVersion", "1.0.6.0");
            // The Chrome extension folder alone marks ByePass as installed for Chrome.
            Directory.CreateDirectory(Path.Combine(places.LocalAppData, CommonConstants.BP_CHROME_LOCATION));

            var products = NewProducts();
            products.UpdateProductsInfo();

            LaunchableProduct sm = products.GetProductByName(CommonConstants.SystemMechanic);
            Assert.Equal(LaunchableProductState.Installed, sm.State);
            // ProductPath is taken from InstallLocation.
            Assert.Equal("/opt/sm", sm.ProductPath);
            // Installed below the version the suite ships: an update is offered.
            Assert.Equal(LaunchableProductState.UpdateAvailable, products.GetProductByName(CommonConstants.MalwareKiller).State);
            // Below PG_Version counts as not installed, and the server offers nothing.
            Assert.Equal(LaunchableProductState.NotAvailable, products.GetProductByName(CommonConstants.PrivacyGuardian).State);
            LaunchableProduct bp = products.GetProductByName(CommonConstants.ByePass);
            Assert.Equal(LaunchableProductState.Installed, bp.State);
            Assert.Equal(new[] { WebBrowsers.Chrome }, bp.AssociatedWebBrowsers.ToArray());
        }

        [Fact]
        public void UpdateProductsInfo_SMWithoutAKnownVersionIsNotInstalled()
        {
            TestPlaces.SetValues(Registry.LocalMachine, SMKey, "InstallLocation", "/opt/sm");
            // SM is offered, but its entry has no DisplayVersion, so it is NotInstalled even
            // though it has an InstallLocation. A product that isn't installed and isn't offered,
            // as PG in the test above, becomes NotAvailable instead.
            Server.OfferedProducts.Add(CommonConstants.SystemMechanic);

            var products = NewProducts();
            products.UpdateProductsInfo();

            Assert.Equal(LaunchableProductState.NotInstalled, products.GetProductByName(CommonConstants.SystemMechanic).State);
        }

        [Fact]
        public void UpdateProductsInfo_ARunningInstallerShowsInstalling()
        {
            Server.OfferedProducts.Add(CommonConstants.SystemMechanic);
            // A copy of /bin/sleep named after the SM installer without its extension, so the
            // running process carries the name the launcher looks for. It sits in the temporary
            // root and is removed with it.
            string installer = Path.Combine(places.Root, Path.GetFileNameWithoutExtension(SmartUpdaterConstants.SMInstallerFile));
            File.Copy("/bin/sleep", installer);
            // The argument keeps the process alive for 30 seconds, long enough for the check.
            using (Process process = Process.Start(installer, "30"))
            {
                try
                {
                    var products = NewProducts();
                    // The shared monitor counts as busy, so no monitoring thread is started here.
                    object monitor = typeof(LaunchableProducts).GetField("m_monitor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(products);
                    monitor.GetType().GetField("IsRunning").SetValue(monitor, true);

                    products.UpdateProductsInfo();

                    Assert.Equal(LaunchableProductState.Installing, products.GetProductByName(CommonConstants.SystemMechanic).State);
                }
                finally
                {
                    // Kill stops the sleep so it doesn't outlive the test.
                    process.Kill();
                }
            }
        }

        [Fact]
        public void UpdateProductsInfo_BPPerBrowser()
        {
            string profile = Path.Combine(places.RoamingAppData, CommonConstants.BP_FF_LOCATION, "abc.default");
            Directory.CreateDirectory(Path.Combine(profile, "extensions"));
            // An empty file with the plugin's name in the profile's extensions folder marks
            // ByePass as installed for Firefox.
            File.WriteAllText(Path.Combine(profile, "extensions", CommonConstants.BP_FF_PLUGIN_NAME), "");

            var products = NewProducts();
            products.UpdateProductsInfo();
            // Called twice on the same list, yet FireFox must still appear only once in
            // AssociatedWebBrowsers.
            products.UpdateProductsInfo();

            LaunchableProduct bp = products.GetProductByName(CommonConstants.ByePass);
            Assert.Equal(LaunchableProductState.Installed, bp.State);
            Assert.Equal(new[] { WebBrowsers.FireFox }, bp.AssociatedWebBrowsers.ToArray());

            // A refresh of the same list after the extension was removed.
            Directory.Delete(Path.Combine(places.RoamingAppData, CommonConstants.BP_FF_LOCATION), true);
            products.UpdateProductsInfo();
            // The state is recomputed on each refresh, not kept from the earlier call.
            Assert.Equal(LaunchableProductState.NotInstalled, products.GetProductByName(CommonConstants.ByePass).State);
        }

        [Fact]
        public void GetProductByName_MatchesNameThenExecutableNameBySubstring()
        {
            var products = NewProducts();

            // Guardian is only part of the product name, so names are matched by substring.
            // MKInstalledAppName matches the executable name instead, and zam matches neither,
            // giving null.
            Assert.Equal(CommonConstants.PrivacyGuardian, products.GetProductByName("Guardian").Name);
            Assert.Equal(CommonConstants.MalwareKiller, products.GetProductByName(CommonConstants.MKInstalledAppName).Name);
            Assert.Null(products.GetProductByName("zam"));
        }

        [Fact]
        public void CommonUtil_ReadsTheUninstallEntryAndTheBrowserKeys()
        {
            TestPlaces.SetValues(Registry.LocalMachine, SMKey, "DisplayVersion", "18.0.0.0", "InstallLocation", "/opt/sm");
            const string userChoice = @"SOFTWARE\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice\";
            const string chromePath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe";
            TestPlaces.SetValues(Registry.CurrentUser, userChoice, "ProgId", "ChromeHTML");
            // The empty value name writes the key's default value, which is where the browser path
            // is read from.
            TestPlaces.SetValues(Registry.LocalMachine, chromePath, "", "/opt/chrome/chrome");
            try
            {
                Assert.True(CommonUtil.IsProductInstalled(CommonConstants.SystemMechanic, SmartUpdaterConstants.SMUninstallGUID));
                Assert.False(CommonUtil.IsProductInstalled(CommonConstants.MalwareKiller, SmartUpdaterConstants.MKUninstallGUID));
                Assert.Equal("/opt/sm", CommonUtil.GetInstalledProductPath(CommonConstants.SystemMechanic, SmartUpdaterConstants.SMUninstallGUID));
                // The version is the DisplayVersion of the uninstall entry written above.
                Assert.Equal("18.0.0.0", CommonUtil.GetExecutableVersion(SmartUpdaterConstants.SMUninstallGUID, "systemmechanic.exe"));
                // The ProgId ChromeHTML under UserChoice maps to Chrome.
                Assert.Equal(WebBrowsers.Chrome, CommonUtil.GetDefaultWebBrowser());
                Assert.Equal("/opt/chrome/chrome", CommonUtil.GetBrowserLocation(WebBrowsers.Chrome));
                // With no App Paths key for Firefox, the result is an empty string, not null.
                Assert.Equal("", CommonUtil.GetBrowserLocation(WebBrowsers.FireFox));
            }
            finally
            {
                // These two keys lie outside what Dispose deletes, so they are removed here.
                TestPlaces.DeleteKey(Registry.CurrentUser, userChoice);
                TestPlaces.DeleteKey(Registry.LocalMachine, chromePath);
            }
        }

        [Fact]
        public void StartPageAndThemeAreCompiledUnderTheNamesTheCodeAsksFor()
        {
            // Lists the resource keys in the assembly's name.g.resources, where compiled XAML is
            // stored under lowercased .baml paths.
            Func<Assembly, string[]> baml = assembly =>
            {
                using (var reader = new System.Resources.ResourceReader(assembly.GetManifestResourceStream(assembly.GetName().Name + ".g.resources")))
                    return reader.Cast<System.Collections.DictionaryEntry>().Select(entry => (string)entry.Key).ToArray();
            };

            // App.xaml's StartupUri="MainWindow.xaml"; ThemeUtils' component/Themes/Theme.xaml.
            Assert.Contains("mainwindow.baml", baml(typeof(LaunchableProducts).Assembly));
            // The theme is looked up in the controller assembly, which holds ThemeUtils, rather
            // than in the launcher assembly.
            Assert.Contains("themes/theme.baml", baml(typeof(talnenia.Controller.ThemeUtils).Assembly));
        }

        [Fact]
        public void WindowPosition_RoundTripsAsWholeNumbersInAnyCulture()
        {
            // AP_Utils is looked up by name through reflection, so a renamed type or method makes
            // GetType or GetMethod return null and the test throws.
            Type utils = typeof(LaunchableProducts).Assembly.GetType("Phoenix360.AP_Utils");
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The root key must exist before SetWindowPosition writes under it.
            Registry.LocalMachine.CreateSubKey(ApplicationConstants.AppRegistryRootPath).Dispose();
            try
            {
                // de-DE writes decimals with a comma, which is the case where culture-dependent
                // number text would fail to read back.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                utils.GetMethod("SetWindowPosition").Invoke(null, new object[] { new System.Windows.Point(120.6, 340) });

                // 120.6 is stored as the whole number 121, and the Y value of 340 is unchanged.
                Assert.Equal(new System.Windows.Point(121, 340), utils.GetMethod("GetWindowSavedLocation").Invoke(null, null));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                // Restores the culture and removes only the saved position value, leaving the root
                // key in place.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ApplicationConstants.AppRegistryRootPath, true))
                    key.DeleteValue(ApplicationConstants.APWindowPosition, false);
            }
        }
    }
}
