/*
 * Five states that a launchable product can be in.
 */
namespace Phoenix360
{
    public enum LaunchableProductState
    {
        NotInstalled,
        Installed,
        Installing,
        NotAvailable,
        UpdateAvailable
    }
}
