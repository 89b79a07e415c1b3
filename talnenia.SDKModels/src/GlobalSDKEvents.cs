/*
 * Static events let any code announce tool window updates and pending actions, and query or set a
 * shared all-tools-selected flag, without holding references to one another; each method does
 * nothing when no handler is subscribed.
 */
using talnenia.SDK.Interop;


namespace talnenia.SDKModels
{
    public delegate void WindowsUpdatedHandler(ToolEnum toolId);
    public delegate void PendingActionHandler(ToolEnum toolId,ActionEnum action, bool pending);
    public delegate bool ToolsSelectedAllHandler(bool? isSelected = null);

    public static class GlobalSDKEvents
    {
        #region Events
        public static event WindowsUpdatedHandler WindowsUpdatedEvent;
        public static event PendingActionHandler PendingActionEvent;
        public static event ToolsSelectedAllHandler ToolsSelectedAllEvent;
        #endregion Events

        #region Fire Event Functions

        public static void FireWindowsUpdatedEvent(ToolEnum toolId)
        {
            WindowsUpdatedEvent?.Invoke(toolId);
        }

        public static bool GetToolsSelectedAllEvent()
        {
            // Invoking with isSelected left null acts as a query; with several handlers the last
            // one's result wins, and false is returned when none is subscribed.
            return ToolsSelectedAllEvent?.Invoke() ?? false;
        }

        public static void SetToolsSelectedAllEvent(bool? isSelected)
        {
            ToolsSelectedAllEvent?.Invoke(isSelected);
        }
        public static void FirePendingActionEvent(ToolEnum toolId, ActionEnum action, bool pending)
        {
            PendingActionEvent?.Invoke(toolId, action, pending);
        }
        #endregion Fire Event Functions
    }

}
