/*
 * Checks that SetApplicationInfo switches AppProperties.Instance to System Mechanic's folders,
 * executable and scheduled-task name, and that an unknown executable leaves that choice in place.
 */
using System;
using System.IO;
using talnenia.Common;
using Xunit;

namespace talnenia.Tests
{
    public class CommonTests
    {
        [Fact]
        public void SetApplicationInfo_GivesThatApplicationsFoldersAndExecutables()
        {
            // Passed in upper case, so the lookup must ignore case.
            AppProperties.Instance.SetApplicationInfo("SystemMechanic.exe".ToUpper());

            var data = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            Assert.Equal(CommonConstants.SystemMechanic, AppProperties.Instance.ApplicationFolderName);
            Assert.Equal(Path.Combine(data, "Phoenix360", CommonConstants.SystemMechanic), AppProperties.Instance.AppDataFolder);
            // Logs sit beside the application folders under Phoenix360, not inside the
            // application's own folder.
            Assert.Equal(Path.Combine(data, "Phoenix360", "logs"), AppProperties.Instance.LogsFolder);
            Assert.EndsWith("ActiveBridge.exe", AppProperties.Instance.ActiveBridgeExecutable);
            Assert.Equal("ActiveReporter-" + CommonConstants.SystemMechanic, AppProperties.Instance.ActiveReporterScheduledTaskName);

            // An unknown name leaves the current application as it is.
            AppProperties.Instance.SetApplicationInfo("unknown.exe");
            Assert.Equal(CommonConstants.SystemMechanic, AppProperties.Instance.ApplicationFolderName);
        }
    }
}
