/*
 * Tests SDKModel's tool list, its JSON-to-result conversion, and the tool models and lists built
 * on them. The static constructor runs once for the class: it sets SDKModel's private instance
 * field to a ToolManagerClass and invokes InitToolList by reflection, so every test sees the tool
 * list without the usual service start. Tests that change shared static or registry state restore
 * it in finally blocks. Results and items are built from small JSON documents, and the assertions
 * trace their fields to typed properties and sums.
 */
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using talnenia.Common;
using talnenia.SDK.Interop;
using talnenia.SDKModels;
using Xunit;

namespace talnenia.Tests
{
    public class ToolModelTests
    {
        static ToolModelTests()
        {
            // SDKModel starts the service process behind a WPF message box, which Mono can't
            // load: hand it the stand-in's ToolManager as that start would, and let it read the
            // tool list.
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
            // The instance is set before InitToolList runs, so the list is read from this manager.
            typeof(SDKModel).GetField("instance", flags).SetValue(null, new ToolManagerClass());
            typeof(SDKModel).GetMethod("InitToolList", flags).Invoke(null, null);
        }

        [Fact]
        public void ReleaseInstance_TheLastReferenceFreesTheInstance()
        {
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
            System.Reflection.FieldInfo instance = typeof(SDKModel).GetField("instance", flags);
            // The manager is saved so that it can be put back after the release sets the field to
            // null.
            object manager = instance.GetValue(null);
            typeof(SDKModel).GetMethod("AddRefInstance", flags).Invoke(null, null);
            try
            {
                SDKModel.ReleaseInstance();
                Assert.Null(instance.GetValue(null));
            }
            finally
            {
                // Restored even if an assertion fails, since every other test reaches tools
                // through this shared static instance.
                instance.SetValue(null, manager);
            }
        }

        [Fact]
        public void Tools_ComeFromTheServiceMetadata()
        {

            // The expected count is 25, the number of tools InitToolList is expected to read from
            // the service metadata.
            Assert.Equal(25, SDKModel.Tools.Count);
            Assert.Contains(SDKModel.Tools, t => t.ToolID == ToolEnum.AVIEG_PC_INFO);
        }

        [Fact]
        public void OSInfoAction_ReportsThePendingRestart()
        {
            const string rebootRequired = @"SOFTWARE\Microsoft\Windows\CurrentVersion\WindowsUpdate\Auto Update\RebootRequired";
            // The cast throws unless GetToolModel returns an OSInfoTool for this id.
            var tool = (OSInfoTool)SDKModel.GetToolModel(ToolEnum.AVIEG_PC_INFO, "recommended");

            Assert.False(tool.PerformAction(ActionEnum.SCAN, "recommended", false).RebootPending);
            // With the RebootRequired key present in HKLM a restart is expected to be reported;
            // the finally block deletes the key so later runs start without it.
            Registry.LocalMachine.CreateSubKey(rebootRequired).Dispose();
            try
            {
                OSInfoToolResult result = tool.PerformAction(ActionEnum.SCAN, "recommended", false);
                Assert.True(result.RebootPending);
                Assert.Equal(ToolEnum.AVIEG_PC_INFO, result.ToolID);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(rebootRequired, false);
            }
        }

        [Fact]
        public void PrivacyShieldAction_AppliesAndReportsTheSettings()
        {
            var tool = new PrivacyShieldTool();

            PrivacyShieldToolResult fix = tool.PerformPrivacyShieldAction(ActionEnum.FIX, true, "Warn", true, null, false);
            // A FIX result reads no settings.
            Assert.Null(fix.telemetry_enabled);

            // A SCAN with null arguments reads the settings back; the expected values include
            // smartscreen status 1.
            PrivacyShieldToolResult scan = tool.PerformPrivacyShieldAction(ActionEnum.SCAN, null, null, null, null, false);
            Assert.Equal(1, scan.smartscreen_status);
            Assert.False(scan.telemetry_enabled);
            Assert.False(scan.feedback_enabled);
            Assert.True(scan.location_enabled);
        }

        [Fact]
        public void ConvertToToolResult_TypedByToolOrNullOnBadJson()
        {
            // The JSON fields reboot_pending and tool_id map to RebootPending and ToolID on a
            // result typed by the tool.
            var osInfo = Assert.IsType<OSInfoToolResult>(SDKModel.ConvertToToolResult(ToolEnum.AVIEG_PC_INFO, "{\"tool_id\": 9, \"reboot_pending\": true}"));
            Assert.True(osInfo.RebootPending);
            var shield = Assert.IsType<PrivacyShieldToolResult>(SDKModel.ConvertToToolResult(ToolEnum.TOOL_PCP, "{\"smartscreen_status\": \"Off\", \"location_enabled\": false}"));
            // The text "Off" is expected to convert to status 0.
            Assert.Equal(0, shield.smartscreen_status);
            Assert.False(shield.location_enabled);
            // Malformed JSON yields null instead of an exception.
            Assert.Null(SDKModel.ConvertToToolResult(ToolEnum.AVIEG_PC_INFO, "{not json"));
        }

        [Fact]
        public void GetToolModel_FallsBackToTheBaseModel()
        {
            Assert.IsType<WindowsCleanerTool>(SDKModel.GetToolModel(ToolEnum.WindowsCleaner, "p"));
            // An id with no model of its own gets the base type, keeping the id it was asked for.
            ToolModelBase unknown = SDKModel.GetToolModel((ToolEnum)99, "p");
            Assert.Equal(typeof(ToolModelBase), unknown.GetType());
            Assert.Equal((ToolEnum)99, unknown.ToolID);
        }

        [Fact]
        public void Lists_SumTheSelectedItemsAndFindByTool()
        {
            // Sizes 10, 5 and 1; the third item has no "selected" field.
            var items = new ProblemItemList
            {
                new InternetCleanerItem(JObject.Parse("{\"url\": \"a\", \"size\": 10, \"selected\": true}"), null),
                new InternetCleanerItem(JObject.Parse("{\"url\": \"b\", \"size\": 5, \"selected\": false}"), null),
                new InternetCleanerItem(JObject.Parse("{\"url\": \"c\", \"size\": 1}"), null)
            };
            Assert.Equal(3, items.ItemsFound);
            // The item without the field counts as selected, so 2 are selected and their sizes sum
            // to 10 + 1 = 11.
            Assert.Equal(2, items.ItemsSelected);
            Assert.Equal(11, items.SizeSelected);

            // The junk result has 3 items and no "selected" field; the registry result has 2 items
            // and is marked unselected.
            var results = new ToolResultList
            {
                SDKModel.ConvertToToolResult(ToolEnum.AVIEG_JUNKCLEANER, "{\"tool_id\": 4, \"items_found\": 3, \"space_occupied\": 100}"),
                SDKModel.ConvertToToolResult(ToolEnum.AVIEG_REGCLEANER, "{\"tool_id\": 18, \"items_found\": 2, \"selected\": false}")
            };
            Assert.Equal(5, results.ItemsFound);
            // Found is 3 + 2 = 5, but only the junk result's 3 count as selected, along with its
            // 100 of space.
            Assert.Equal(3, results.ItemsSelected);
            Assert.Equal(100, results.SizeSelected);
            // A lookup by REGISTRYCLEANER returns the result converted under AVIEG_REGCLEANER; a
            // tool with no result gives null.
            Assert.IsType<RegistryCleanerToolResult>(results[ToolEnum.REGISTRYCLEANER]);
            Assert.Null(results[ToolEnum.AVIEG_PASSWORDS]);
        }

        [Fact]
        public void InternetCleanerItem_DisplayNameFromTheFirstFieldPresent()
        {
            // DisplayName comes from the first field present: host with expire, then url ahead of
            // file, then "[from] body", then value alone.
            string Name(string json) => new InternetCleanerItem(JObject.Parse(json), null).DisplayName;

            Assert.Equal("a.com  Expires: 10", Name("{\"host\": \"a.com\", \"expire\": 10, \"url\": \"u\"}"));
            Assert.Equal("u", Name("{\"url\": \"u\", \"file\": \"f\"}"));
            Assert.Equal("[me] hi", Name("{\"from\": \"me\", \"body\": \"hi\"}"));
            Assert.Equal("v", Name("{\"value\": \"v\"}"));
        }

        [Fact]
        public void JunkFilePatternAndTCPSettings_FromJson()
        {
            // tool_id, mask and tool_name are read into Id, Mask and Description; a pattern just
            // built reports no change.
            var pattern = new JunkFilePattern(JObject.Parse("{\"tool_id\": 7, \"res_id\": 2, \"selected\": true, \"enabled\": false, \"mask\": \"*.tmp\", \"tool_name\": \"Temp\"}"));
            Assert.Equal(7, pattern.Id);
            Assert.Equal("*.tmp", pattern.Mask);
            Assert.Equal("Temp", pattern.Description);
            Assert.False(pattern.Changed);

            // The field TCP_MTU_Value is read into MTU_Value.
            var tcp = new TCPSettings(JObject.Parse("{\"TCP_MTU_Value\": 1500}"));
            Assert.Equal(1500, tcp.MTU_Value);
        }
    }
}
