// Example: lists the tools of the tool service and performs an OS-info action.
using System;
using talnenia.SDK.Interop;
using talnenia.SDKModels;

namespace ToolModelsExample
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // The profile is set first, ahead of reading the Tools list and looking up a tool.
            SDKModel.SetProfile(null);
            foreach (ToolModelBase tool in SDKModel.Tools)
                Console.WriteLine(tool.ToolID);

            // If GetToolModel returns a model of another type for AVIEG_PC_INFO, the cast throws
            // InvalidCastException.
            var osInfo = (OSInfoTool)SDKModel.GetToolModel(ToolEnum.AVIEG_PC_INFO, "recommended");
            OSInfoToolResult result = osInfo.PerformAction(ActionEnum.SCAN, "recommended", false);
            Console.WriteLine("Restart pending: " + result.RebootPending);
            // The instance is released last, after the result has been printed.
            SDKModel.ReleaseInstance();
        }
    }
}
