/*
 * Declares the callback signature for reporting a status message together with a progress value.
 */
namespace MELBETIX.ActiveBridge
{
    public delegate void StatusEventHandler(string status, int progress);
}
