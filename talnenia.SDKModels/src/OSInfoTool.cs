/*
 * Binds the shared tool model to the OSInfo tool and returns its action results as the OSInfo
 * result type.
 */
using talnenia.SDK.Interop;

namespace talnenia.SDKModels
{
    public class OSInfoTool : ToolModelBase
    {
        public OSInfoTool(string profileName) : base(ToolEnum.OSInfo, profileName, null) { }
        public OSInfoToolResult PerformAction(ActionEnum action, string Profile, bool SaveResult)
        {
            // The cast throws InvalidCastException if the base call returns any other type.
            return (OSInfoToolResult)PerformAction(action, Profile, SaveResult, "");
        }
    }
}
