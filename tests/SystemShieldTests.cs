/*
 * Tests the System Shield view models, settings and action strings. The constructor sets the
 * application info and reloads the entitlement, and the first test expects no System Shield
 * licence. Dispose deletes the UserData registry subtree and the user database, so settings and
 * history written by one test don't reach the next. View models subscribe to the test's own
 * EventAggregator, and publishing their selection events starts their loads. Reflection reaches
 * private members where a test must set a scan result or call a cure step directly.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Win32;
using SM.SystemShield;
using SM.SystemShield.ViewModels;
using talnenia.Common;
using talnenia.Common.Settings;
using talnenia.Controller;
using talnenia.Controller.SQLite;
using talnenia.Infrastructure;
using vsecapi;
using Xunit;
using Strings = talnenia.Resources.Resources.Resources;

namespace talnenia.Tests
{
    public class SystemShieldTests : IDisposable
    {
        /// <summary>
        /// A new aggregator for each test keeps view models built in one test from receiving
        /// another test's events.
        /// </summary>
        private readonly EventAggregator events = new EventAggregator();

        public SystemShieldTests()
        {
            AppProperties.Instance.SetApplicationInfo(TalneniaFolderPaths.SystemMechanicExecutableName);
            AppDBController.Instance.ReloadEntitlement();
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(ApplicationConstants.AppRegistryRootPath + @"\" + CommonConstants.SystemMechanic + @"\UserData", false);
            TestPlaces.DeleteUserDatabase();
        }

        [Fact]
        public void WithoutALicence_EachLoadStopsAtItsLicenceCheck()
        {
            Assert.False(EntitlementController.IsSystemShield);
            // A history row exists, so empty results afterwards come from the licence check and
            // not from an empty database.
            UserDBController.Instance.InsertHistory(ControllerConstants.SystemShieldToolId, "Deleted", "1", "Quarantine", DateTime.Now.Ticks.ToString(), "Deleted");

            var history = new SSHistoryViewModel(events);
            events.GetEvent<SSHistorySelectedEvent>().Publish(0);
            // History stays null and NoHistoryAvailable false: the load stopped before deciding
            // whether there is any history.
            Assert.Null(history.HistoryItems);
            Assert.False(history.NoHistoryAvailable);

            var quarantine = new SSQuarantineViewModel(events);
            events.GetEvent<SSQuarantineSelectedEvent>().Publish(0);
            Assert.Null(quarantine.SSModels);

            var wizard = new SSWizardScanViewModel(events, new AntiMalwareProViewModel());
            events.GetEvent<SSWizardScanSelectedEvent>().Publish(Path.GetTempPath());
            Assert.NotNull(wizard.ExitButtonCommand);
            // Only the exit command is built; the view-quarantine command stays null and no scan
            // is in progress.
            Assert.Null(wizard.ViewQuarantineButtonCommand);
            Assert.False(wizard.IsInProgress);
            Assert.Null(wizard.SSModels);

            // Without a licence, Init is expected to return false even with null arguments.
            Assert.False(new ActiveProtection().Init(null, null));
        }

        [Fact]
        public void Quarantine_AnActionLeavesNothingSelected()
        {
            var quarantine = new SSQuarantineViewModel(events);
            quarantine.SSModels = new ObservableCollection<SSQuarantineModel> { new SSQuarantineModel { Name = "gone" } };
            quarantine.SelectAllItems = true;
            quarantine.IsItemSelected = true;
            // With deletion's don't-prompt flag set, choosing Delete below is expected to end with
            // both selection flags cleared.
            UserData.DeleteDontPromptAgainChecked = true;

            quarantine.ActionSelectedIndex = -1; // the selector clearing: no action
            // Index -1 opens no restore confirmation.
            Assert.False(quarantine.ConfirmRestoreDialog);

            quarantine.ActionSelectedIndex = 0; // Delete

            Assert.False(quarantine.IsItemSelected);
            Assert.False(quarantine.SelectAllItems);
        }

        [Fact]
        public void QuarantineSort_ByEachCaptionAlternatingDirection()
        {
            var quarantine = new SSQuarantineViewModel(events);
            // The two models differ in every field and start in the order late, early, so each
            // sort shows in the resulting order.
            var early = new SSQuarantineModel { Name = "b", Reason = "x", Size = "2 KB", Date = new DateTime(2026, 1, 1), Owner = "m" };
            var late = new SSQuarantineModel { Name = "a", Reason = "y", Size = "1 KB", Date = new DateTime(2026, 2, 1), Owner = "n" };
            quarantine.SSModels = new ObservableCollection<SSQuarantineModel> { late, early };

            quarantine.SortHandler(Strings.Name);          // ascending by detection
            Assert.Equal(new[] { early, late }, quarantine.SSModels.ToArray());
            // Neither model sets a path, and the expected order is the one left by the previous
            // sort.
            quarantine.SortHandler(Strings.Path);          // descending by path
            Assert.Equal(new[] { early, late }, quarantine.SSModels.ToArray());
            // Sizes compare so that "1 KB" precedes "2 KB", putting late first.
            quarantine.SortHandler(Strings.Size);          // ascending by size
            Assert.Equal(new[] { late, early }, quarantine.SSModels.ToArray());
            // Descending by date puts the February model, late, first.
            quarantine.SortHandler(Strings.Quarantined);   // descending by date
            Assert.Equal(new[] { late, early }, quarantine.SSModels.ToArray());
            // Owner "m" sorts before "n", so early comes first.
            quarantine.SortHandler(Strings.Discovered_by); // ascending by owner
            Assert.Equal(new[] { early, late }, quarantine.SSModels.ToArray());
            quarantine.SortHandler("unknown");             // no such caption: unchanged
            Assert.Equal(new[] { early, late }, quarantine.SSModels.ToArray());
        }

        [Fact]
        public void CureInfection_AnActionThatReportsNothingIsNoSuccess()
        {
            var wizard = new SSWizardScanViewModel(events, new AntiMalwareProViewModel());
            // Both the field and the method are private instance members, so reflection needs
            // these flags.
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            // The object before was handled; index 5 selects no action for this one.
            typeof(SSWizardScanViewModel).GetField("ScanResult", flags).SetValue(wizard, tagObjectScanResult.SQ_SUCCESS);
            var cure = typeof(SSWizardScanViewModel).GetMethod("CureInfection", flags);
            // With action index 5 the cure is expected to report false, although the stored result
            // is SQ_SUCCESS.
            Assert.False((bool)cure.Invoke(wizard, new object[] { 5, new CVSEObjectClass() }));
        }

        [Fact]
        public void GetActionString_ReadsBothResultFamilies()
        {
            // Each scan result maps to one action string; a result of SQ_DETECT alone reads as
            // failed.
            Assert.Equal(Strings.SS_Action_Quarantined, SystemShieldUtil.GetActionString(tagObjectScanResult.SQ_WARNING));
            Assert.Equal(Strings.SS_Action_Disinfected, SystemShieldUtil.GetActionString(tagObjectScanResult.SQ_SUCCESS));
            Assert.Equal(Strings.SS_Action_Deleted, SystemShieldUtil.GetActionString(tagObjectScanResult.SQ_NOT_EXIST));
            Assert.Equal(Strings.SS_Action_Failed, SystemShieldUtil.GetActionString(tagObjectScanResult.SQ_DETECT));
        }

        [Fact]
        public void Settings_PersistThroughUserData()
        {
            // The settings view model needs a WPF dispatcher to build its drive list, which Mono
            // lacks: its setters are used on an instance made without the constructor.
            var settings = (SSProSettingsViewModel)FormatterServices.GetUninitializedObject(typeof(SSProSettingsViewModel));

            // The second index is never set here yet is expected at 1, leaving the three stored
            // indexes distinct at 2, 1 and 0.
            settings.SSFirstActionComboBoxIdx = 2;
            settings.SSThirdActionComboBoxIdx = 0;
            Assert.Equal(2, UserData.SSFirstActionComboBoxIdx);
            Assert.Equal(1, UserData.SSSecondActionComboBoxIdx);
            Assert.Equal(0, UserData.SSThirdActionComboBoxIdx);

            // "Prompt again" is the opposite of the stored "don't prompt again".
            settings.RestorePromptAgainChecked = false;
            settings.DeletePromptAgainChecked = true;
            Assert.True(UserData.RestoreDontPromptAgainChecked);
            Assert.False(UserData.DeleteDontPromptAgainChecked);

            var quarantine = new SSQuarantineViewModel(events);
            // The quarantine view model writes the same UserData flag as the settings view, so the
            // last write wins: true after the settings view stored false.
            quarantine.DeleteDontPromptAgainChecked = true;
            Assert.True(UserData.DeleteDontPromptAgainChecked);

            // Drive items write to SSSelectedDrivesList as they are toggled: C then D gives
            // "C:\;D:\", and turning C off leaves "D:\".
            var c = new SSProSettingsViewModel.SSDriveItem { Drive = @"C:\" };
            var d = new SSProSettingsViewModel.SSDriveItem { Drive = @"D:\" };
            c.IsUsed = true;
            d.IsUsed = true;
            Assert.Equal(@"C:\;D:\", UserData.SSSelectedDrivesList);
            c.IsUsed = false;
            Assert.Equal(@"D:\", UserData.SSSelectedDrivesList);
            // After the list changes, each item still reports its own state.
            Assert.False(c.IsUsed);
            Assert.True(d.IsUsed);
        }
    }
}
