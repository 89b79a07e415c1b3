using Microsoft.Win32;
using System.Security.Principal;

namespace talnenia.Common
{
    public enum SortDirection
    {
        Ascending,
        Descending,
        Asc = Ascending,
        Desc = Descending
    }

    public enum WebBrowsers
    {
        All = 0,
        Unknown,
        FireFox,
        Chrome,
        Safari,
        Opera,
        MicrosoftEdge,
        IExplore,
        /// <summary>
        /// No browser named: the shell opens the default one.
        /// </summary>
        Default
    }

    public enum ToasterType
    {
        InProduct = 0,
        /// <summary>
        /// There is no member with value 1, so 1 casts to an unnamed value.
        /// </summary>
        Popup = 2
    }

    public enum InstallType
    {
        /// <summary>
        /// Numbering starts at 1, so InstallWithUI is 2 and 0 is unnamed.
        /// </summary>
        InstallSilently = 1,
        InstallWithUI
    }

    public enum ProfileEnum : int
    {
        /// <summary>
        /// Values are implicit, 0 to 13. Inserting a member shifts every value after it.
        /// </summary>
        unknown = 0,
        recommended,
        recommended_tcp,
        original_tcp,
        default_tcp,
        recommended_dns,
        premium_account,
        all_drives,
        system_drive,
        deep,
        wizard,
        datadefrag,
        diskdefrag,
        activecare
    }

    public enum ToolEnumExtension : int
    {
        AVMissingToolId = 541,
        AVDefsToolId = 542,
        AVUninstallToolId = 543
    }

}
