// Stand-in for the tool service's COM API (talnenia.SDK.Interop) and the service executable, which
// are not to be had. ToolManagerClass does the service's work in-process: its metadata lists every
// tool by tool_id, and an action answers with JSON worked out from the request. The OS info tool
// reports the reboot-pending state it reads from the registry; the privacy-shield tool applies the
// settings it is given (kept in memory) and reports them. Other tools report that they found
// nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

namespace talnenia.SDK.Interop
{
    /// <summary>
    /// One value per tool. The second names (OSInfo, TOOL_PCC, TOOL_PCP, WindowsCleaner,
    /// REGISTRYCLEANER) are the same tools as their AVIEG_ names.
    /// </summary>
    public enum ToolEnum
    {
        AVIEG_HOMEPAGE = 1,
        AVIEG_PCCLEANER,
        AVIEG_WINDOWSCLEANER,
        AVIEG_JUNKCLEANER,
        AVIEG_INTERNETCLEANER,
        AVIEG_SOFTWAREINVENTORY,
        AVIEG_STORAGE_INFO,
        AVIEG_MEMINFO,
        AVIEG_PC_INFO,
        AVIEG_DISKDEFRAG,
        AVIEG_MEMORYDEFRAG,
        AVIEG_NETBOOSTER,
        AVIEG_STARTUPOPTIMIZER,
        AVIEG_SECURITYOPTIMIZER,
        AVIEG_SECURITYINFO,
        AVIEG_SYSTEMINCINERATOR,
        AVIEG_PRIVACYSHIELD,
        AVIEG_REGCLEANER,
        AVIEG_SYSTEMRESTORE,
        AVIEG_CONNECTIONREPAIR,
        AVIEG_ACCELEWRITE,
        AVIEG_DRIVESCRUBBER,
        AVIEG_SEARCHRECOVER,
        AVIEG_DUPLICATEFILES,
        AVIEG_PASSWORDS,
        OSInfo = AVIEG_PC_INFO,
        TOOL_PCC = AVIEG_PCCLEANER,
        TOOL_PCP = AVIEG_PRIVACYSHIELD,
        WindowsCleaner = AVIEG_WINDOWSCLEANER,
        REGISTRYCLEANER = AVIEG_REGCLEANER
    }

    public enum ActionEnum
    {
        SCAN,
        FIX
    }

    public interface ToolManager
    {
        /// <summary>
        /// JSON: { "tools": [ { "tool_id": n, "tool_name": "..." }, ... ] }.
        /// </summary>
        string MetaData { get; }

        string Locale { set; }

        /// <summary>
        /// Runs one action of a tool. The answer is the tool's result as JSON, with its tool_id and
        /// action.
        /// </summary>
        string PerformAction(int toolId, int action, string arguments, string options);
    }

    public class ToolManagerClass : ToolManager
    {
        private static readonly JObject privacySettings = new JObject
        {
            ["smartscreen_status"] = "Block",
            ["telemetry_enabled"] = true,
            ["feedback_enabled"] = true,
            ["location_enabled"] = true
        };

        private string locale = "en";

        public string MetaData
        {
            get
            {
                var tools = Enum.GetValues(typeof(ToolEnum)).Cast<int>().Distinct()
                    .Select(id => new JObject { ["tool_id"] = id, ["tool_name"] = Enum.GetName(typeof(ToolEnum), id), ["locale"] = locale });
                return new JObject { ["tools"] = new JArray(tools) }.ToString();
            }
        }

        public string Locale
        {
            set { locale = value; }
        }

        public string PerformAction(int toolId, int action, string arguments, string options)
        {
            var result = new JObject { ["tool_id"] = toolId, ["action"] = action };
            switch ((ToolEnum)toolId)
            {
                case ToolEnum.AVIEG_PC_INFO:
                    result["reboot_pending"] = IsRebootPending();
                    break;
                case ToolEnum.AVIEG_PRIVACYSHIELD:
                    if (action == (int)ActionEnum.FIX)
                        ApplyPrivacySettings(JObject.Parse(string.IsNullOrEmpty(arguments) ? "{}" : arguments));
                    lock (privacySettings)
                        result.Merge(privacySettings);
                    break;
                default:
                    result["items_found"] = 0;
                    break;
            }
            return result.ToString();
        }

        private static void ApplyPrivacySettings(JObject settings)
        {
            lock (privacySettings)
            {
                if (settings["smart_screen"] != null) privacySettings["smartscreen_status"] = settings["smart_screen"];
                if (settings["disable_telemetry"] != null) privacySettings["telemetry_enabled"] = !(bool)settings["disable_telemetry"];
                if (settings["disable_feedback"] != null) privacySettings["feedback_enabled"] = !(bool)settings["disable_feedback"];
                if (settings["disable_location"] != null) privacySettings["location_enabled"] = !(bool)settings["disable_location"];
            }
        }

        /// <summary>
        /// Windows marks a pending restart with these keys.
        /// </summary>
        private static bool IsRebootPending()
        {
            foreach (string path in new[] {
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Component Based Servicing\RebootPending",
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\WindowsUpdate\Auto Update\RebootRequired" })
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
                {
                    if (key != null)
                        return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// The service executable. Here the tool manager runs in the caller's process, so the
    /// service has nothing to host: like the COM server it stands in for, it runs a message loop
    /// (so its starter's WaitForInputIdle returns), and it ends by itself a short while later.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 10000 };
            timer.Tick += (sender, e) => System.Windows.Forms.Application.Exit();
            timer.Start();
            System.Windows.Forms.Application.Run();
        }
    }
}
