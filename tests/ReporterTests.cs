/*
 * Tests that UserDBController returns tool history in insertion order, that Utils formats tick
 * strings and that the tool id constants differ. The constructor sets the application info before
 * deleting the user database, because that database's path comes from AppProperties'
 * AppDataFolder; each test then starts without the file, and Dispose deletes it again.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using talnenia.Common;
using talnenia.Controller;
using talnenia.Controller.SQLite;
using Xunit;

namespace talnenia.Tests
{
    public class ReporterTests : IDisposable
    {
        public ReporterTests()
        {
            AppProperties.Instance.SetApplicationInfo(TalneniaFolderPaths.SystemMechanicExecutableName);
            TestPlaces.DeleteUserDatabase();
        }

        public void Dispose()
        {
            TestPlaces.DeleteUserDatabase();
        }

        [Fact]
        public void History_ComesBackInOrderWithToolIdsAndCounts()
        {
            UserDBController.Instance.InsertHistory(ControllerConstants.RegCleanerToolID, "Repaired", "3", "Registry", "100", "Repaired");
            UserDBController.Instance.InsertHistory(ControllerConstants.AVDefsToolId, "Updated", "1", "Definitions", "200", "Updated");

            // PrepareHistory is called before HistoryTable.Data is read, and the timestamps come
            // back as the text they were stored with.
            UserDBController.Instance.PrepareHistory();
            HistoryColumns[] rows = UserDBController.Instance.HistoryTable.Data;

            Assert.Equal(new[] { ControllerConstants.RegCleanerToolID, ControllerConstants.AVDefsToolId }, rows.Select(r => r.ToolID).ToArray());
            Assert.Equal(new[] { "3", "1" }, rows.Select(r => r.ItemsCount).ToArray());
            Assert.Equal(new[] { "100", "200" }, rows.Select(r => r.TimeStamp).ToArray());
        }

        [Fact]
        public void GetDateAndTimeString_FormatsTicksAndRejectsText()
        {
            var time = new DateTime(2026, 12, 14, 9, 30, 0);
            // The ticks are passed as a decimal string and are expected to be formatted with the
            // "g" pattern in the UI culture.
            Assert.Equal(time.ToString("g", CultureInfo.CurrentUICulture), Utils.GetDateAndTimeString(time.Ticks.ToString()));
            // Text that isn't a number yields an empty string rather than an exception.
            Assert.Equal("", Utils.GetDateAndTimeString("yesterday"));
        }

        [Fact]
        public void ToolIds_AreDistinct()
        {
            // Every public field of ControllerConstants is read and cast to string, so the check
            // covers all of them; a public field that isn't a string would make the cast throw.
            var ids = typeof(ControllerConstants).GetFields().Select(f => (string)f.GetValue(null)).ToList();
            Assert.Equal(ids.Count, ids.Distinct().Count());
        }
    }
}
