namespace MELBETIX.ActiveBridge
{
    /// <summary>
    /// Specifies the type of install the user wants to perform.
    /// </summary>
    public enum InstallType
    {
        /// <summary>
        /// Installs with default options but doesn't show any user interface.
        /// </summary>
        InstallSilently = 1,

        /// <summary>
        /// Installs showing the user interface.
        /// </summary>
        InstallWithUI = 2,
    }  

}
