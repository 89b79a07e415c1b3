/*
 * Exercises entitlement handling across three shared singletons: AppProperties.Instance picks the
 * current application, ABManager.Instance reports entitlement, trial and activation state, and
 * EntitlementController derives the trial details. Each test first calls SetApplicationInfo,
 * because what gets read depends on which application is current. It then writes an entitlement
 * into the HKLM key that ApplicationConstants lists for that executable and reads it back. Dispose
 * removes those keys and reloads the entitlement, so the next test starts with none. The last test
 * replaces ActiveBridge.exe with a shell script that records its arguments, to check
 * ABController's command lines.
 */
using System;
using System.IO;
using System.Linq;
using MELBETIX.ABController;
using Microsoft.Win32;
using talnenia.Common;
using talnenia.Controller;
using talnenia.Controller.SQLite;
using Xunit;

namespace talnenia.Tests
{
    public class ActivationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// TestPlaces, which Dispose releases last, after the registry is cleared.
        /// </summary>
        private readonly TestPlaces places = new TestPlaces();

        private static string EntitlementKey(string executable)
        {
            return ApplicationConstants.ApplicationIdList[executable].TalneniaRegistryPath;
        }

        /// <summary>
        /// Stores a local entitlement for the application, as activation leaves it.
        /// </summary>
        private static void StoreEntitlement(string executable, params object[] values)
        {
            // Deleting first matters because values is read as alternating name/value pairs that
            // are set one by one. Without the delete, a name from an earlier call would survive.
            // For example, after pg,0,flavor,0, the later call with only pg,1 would still see
            // flavor 0.
            TestPlaces.DeleteKey(Registry.LocalMachine, EntitlementKey(executable));
            TestPlaces.SetValues(Registry.LocalMachine, EntitlementKey(executable), values);
        }

        public void Dispose()
        {
            foreach (string executable in new[] { TalneniaFolderPaths.PrivacyGuardianExecutableName, TalneniaFolderPaths.SystemMechanicExecutableName })
                TestPlaces.DeleteKey(Registry.LocalMachine, EntitlementKey(executable));
            // Reloaded after the keys are gone, so AppDBController reads the now-empty entitlement
            // instead of keeping the one the test stored.
            AppDBController.Instance.ReloadEntitlement();
            places.Dispose();
        }

        [Fact]
        public void GetEntitlementState_MapsThePGFeatureAndFlavor()
        {
            AppProperties.Instance.SetApplicationInfo(TalneniaFolderPaths.PrivacyGuardianExecutableName);
            string pg = EntitlementDefinitions.EntitlementFeatureType.PrivacyGuardian.ToString();
            string flavor = EntitlementDefinitions.EntitlementFeatureType.PGFlavor.ToString();

            // No key is stored yet, so the state is NotEntitled. The cases below trace the
            // mapping. Feature 0 with flavor 2 gives Entitled, with flavor 1 gives Trial, and with
            // flavor 0 gives NotEntitled. Feature 1 on its own gives Trial, and feature 2 gives
            // Revoked.
            Assert.Equal((int)EntitlementState.NotEntitled, ABManager.Instance.GetEntitlementState());

            StoreEntitlement(TalneniaFolderPaths.PrivacyGuardianExecutableName, pg, 0, flavor, 2);
            Assert.Equal((int)EntitlementState.Entitled, ABManager.Instance.GetEntitlementState());
            StoreEntitlement(TalneniaFolderPaths.PrivacyGuardianExecutableName, pg, 0, flavor, 1);
            Assert.Equal((int)EntitlementState.Trial, ABManager.Instance.GetEntitlementState());
            StoreEntitlement(TalneniaFolderPaths.PrivacyGuardianExecutableName, pg, 0, flavor, 0);
            Assert.Equal((int)EntitlementState.NotEntitled, ABManager.Instance.GetEntitlementState());
            StoreEntitlement(TalneniaFolderPaths.PrivacyGuardianExecutableName, pg, 1);
            Assert.Equal((int)EntitlementState.Trial, ABManager.Instance.GetEntitlementState());
            StoreEntitlement(TalneniaFolderPaths.PrivacyGuardianExecutableName, pg, 2);
            Assert.Equal((int)EntitlementState.Revoked, ABManager.Instance.GetEntitlementState());
        }

        [Fact]
        public void Trial_ExpiryDateOnlyInTrialState()
        {
            AppProperties.Instance.SetApplicationInfo(TalneniaFolderPaths.SystemMechanicExecutableName);
            Assert.False(ABManager.Instance.IsTrialState());
            Assert.False(EntitlementController.IsTrialProductType);
            Assert.Equal(TrialReminderState.None, EntitlementController.TrialReminder);

            // Stored as a plain yyyy-MM-dd string and expected back unchanged from
            // GetTrialExpirationDate. One day ahead gives a TrialDaysLeft of 1, which is close
            // enough to expiry for the ExpirationCloseToDay reminder.
            string tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
            StoreEntitlement(TalneniaFolderPaths.SystemMechanicExecutableName, "SerialNumber", "SN-1", "ProductId", ApplicationConstants.PTSMProTrial.ToString(),
                "LicenseState", (int)LicenseState.Trial, "ExpirationDate", tomorrow);
            Assert.True(ABManager.Instance.IsTrialState());
            Assert.Equal(tomorrow, ABManager.Instance.GetTrialExpirationDate());
            Assert.True(EntitlementController.IsTrialProductType);
            Assert.Equal(1, EntitlementController.TrialDaysLeft);
            Assert.Equal(TrialReminderState.ExpirationCloseToDay, EntitlementController.TrialReminder);
            // The absolute product id is the ProductId stored in the entitlement, here
            // PTSMProTrial.
            Assert.Equal(ApplicationConstants.PTSMProTrial, EntitlementController.GetAbsoluteProductId(ApplicationConstants.SMX_ApplicationId));

            // A trial whose expiry date can't be read counts as expired (the PG dashboard's trial check too).
            StoreEntitlement(TalneniaFolderPaths.SystemMechanicExecutableName, "SerialNumber", "SN-1", "LicenseState", (int)LicenseState.Trial, "ExpirationDate", "soon");
            // IsTrialState still holds because LicenseState is Trial; only the day count turns
            // negative.
            Assert.True(ABManager.Instance.IsTrialState());
            Assert.True(EntitlementController.TrialDaysLeft < 0);

            StoreEntitlement(TalneniaFolderPaths.SystemMechanicExecutableName, "SerialNumber", "SN-1", "LicenseState", (int)LicenseState.Active, "ExpirationDate", tomorrow);
            // With LicenseState Active, the stored ExpirationDate no longer counts: the product is
            // not a trial, and the expiry date comes back as an empty string.
            Assert.False(ABManager.Instance.IsTrialState());
            Assert.Equal("", ABManager.Instance.GetTrialExpirationDate());
        }

        [Fact]
        public void ActivateKey_RefusedByTheServerStoresTheErrorCode()
        {
            AppProperties.Instance.SetApplicationInfo(TalneniaFolderPaths.Phoenix360ExecutableName);

            // The test expects false, and expects the ActivationKeyInvalid code to be kept so
            // GetActivationErrorCode can read it afterwards.
            Assert.False(ABManager.Instance.ActivateKey("ANY-KEY", "user@example.com"));
            Assert.Equal((int)EntitlementErrorCode.ActivationKeyInvalid, ABManager.Instance.GetActivationErrorCode());
        }

        [Fact]
        public void ABController_HandsTheCommandLinesToActiveBridge()
        {
            AppProperties.Instance.SetApplicationInfo(TalneniaFolderPaths.Phoenix360ExecutableName);
            // ActiveCoreFilesFolder is relative here (Mono has no Common Files folder): put a
            // recording ActiveBridge.exe there.
            string bridge = Path.GetFullPath(AppProperties.Instance.ActiveBridgeExecutable);
            string log = Path.Combine(places.Root, "args.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(bridge));
            // The script appends its arguments as one line per run, so the three launches below
            // leave three lines in the log under the temporary root.
            File.WriteAllText(bridge, "#!/bin/sh\necho \"$@\" >> '" + log + "'\n");
            // WaitForExit ensures the script is executable before the controller tries to start
            // it.
            System.Diagnostics.Process.Start("chmod", "+x '" + bridge + "'").WaitForExit();

            var controller = new ABController();
            controller.ShowAboutUI();
            controller.ActivatePaid();
            controller.CheckForUpdate();

            var expected = new[] { "-appexecutable phoenix360.exe", "-appexecutable phoenix360.exe -isfree false",
                "-appexecutable phoenix360.exe -manualCheckForUpdate -asmode" };
            // Polls every 100 ms for up to 50 rounds, about 5 seconds, until all three lines
            // exist, since nothing here waits for the launched processes. On timeout, the
            // assertion below fails on the short log.
            for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < expected.Length); i++)
                System.Threading.Thread.Sleep(100);
            // The three processes run side by side, so their lines may come in any order.
            Assert.Equal(expected.OrderBy(l => l), File.ReadAllLines(log).OrderBy(l => l));
        }
    }
}
