using talnenia.SDK.Interop;

namespace talnenia.SDKModels
{
    public class WindowsCleanerTool : ToolModelBase
    {
        public WindowsCleanerTool(string profileName) : base(ToolEnum.WindowsCleaner, profileName, null, null, null)
        {
        }
        
        /// <summary>
        /// Performs an action (e.g. FixIT, ScanIT).
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="Profile">Id of the profile</param>
        public WindowsCleanerToolResult PerformAction(ActionEnum action, string Profile, bool SaveResult)
        {
            // The base call gets an empty string as its last argument, and a result of any other
            // type makes this cast throw.
            return (WindowsCleanerToolResult)PerformAction(action, Profile, SaveResult, "");
        }
    }
}
