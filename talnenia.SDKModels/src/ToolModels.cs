/*
 * Declares one thin result class and one thin tool class per SDK tool, so each can be referred to
 * by its own type. Every result class passes the raw result and an optional parent result straight
 * to ToolResultModelBase. Every tool class passes a fixed ToolEnum member and the caller's profile
 * name to ToolModelBase, and all behaviour lives in those two bases. A tool and its result are
 * paired only by name, and those names don't always match each other or the ToolEnum members.
 * Anyone adding a tool must therefore choose the enum member by hand.
 */
using talnenia.SDK.Interop;

namespace talnenia.SDKModels
{
    // The tools and results that SDKModel's maps name, with nothing beyond their base classes.

    public class HomePageToolResult : ToolResultModelBase
    {
        /// <summary>
        /// rawResult goes to the base unchanged and unchecked. parent defaults to null, so a result
        /// built without one reaches the base with no parent, while a nested result passes the
        /// result it sits under. Every result class below repeats this two-argument shape, so they
        /// can all be constructed the same way.
        /// </summary>
        public HomePageToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class JunkCleanerToolResult : ToolResultModelBase
    {
        public JunkCleanerToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class InternetCleanerToolResult : ToolResultModelBase
    {
        public InternetCleanerToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class SoftwareInventoryToolResult : ToolResultModelBase
    {
        public SoftwareInventoryToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class StorageInfoToolResult : ToolResultModelBase
    {
        public StorageInfoToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    /// <summary>
    /// Named MemInfo, while the matching tool class is MemoryInfoTool, so search for both names
    /// when tracing memory-info results.
    /// </summary>
    public class MemInfoToolResult : ToolResultModelBase
    {
        public MemInfoToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class DiskDefragToolResult : ToolResultModelBase
    {
        public DiskDefragToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class MemoryDefragToolResult : ToolResultModelBase
    {
        public MemoryDefragToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class NetBoosterToolResult : ToolResultModelBase
    {
        public NetBoosterToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class StartupOptimizerToolResult : ToolResultModelBase
    {
        public StartupOptimizerToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class SecurityOptimizerToolResult : ToolResultModelBase
    {
        public SecurityOptimizerToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class SecurityInfoToolResult : ToolResultModelBase
    {
        public SecurityInfoToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    /// <summary>
    /// Unlike its neighbours, this result has no Tool in its name, which matches the tool class
    /// Incinerator below.
    /// </summary>
    public class IncineratorResult : ToolResultModelBase
    {
        public IncineratorResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class RegistryCleanerToolResult : ToolResultModelBase
    {
        public RegistryCleanerToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class SystemRestoreToolResult : ToolResultModelBase
    {
        public SystemRestoreToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class ConnectionRepairToolResult : ToolResultModelBase
    {
        public ConnectionRepairToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class AcceleWriteToolResult : ToolResultModelBase
    {
        public AcceleWriteToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class DriveScrubberToolResult : ToolResultModelBase
    {
        public DriveScrubberToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class SearchRecoverToolResult : ToolResultModelBase
    {
        public SearchRecoverToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class DuplicateFilesToolResult : ToolResultModelBase
    {
        public DuplicateFilesToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class StoredPasswordsToolResult : ToolResultModelBase
    {
        public StoredPasswordsToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class WindowsCleanerToolResult : ToolResultModelBase
    {
        public WindowsCleanerToolResult(object rawResult, ToolResultModelBase parent = null) : base(rawResult, parent) { }
    }

    public class HomePageTool : ToolModelBase
    {
        /// <summary>
        /// Each tool constructor hard-codes its ToolEnum member, so callers choose the tool by its
        /// type and supply only the profile name, which is passed on unchanged.
        /// </summary>
        public HomePageTool(string profileName) : base(ToolEnum.AVIEG_HOMEPAGE, profileName) { }
    }

    public class JunkCleanerTool : ToolModelBase
    {
        public JunkCleanerTool(string profileName) : base(ToolEnum.AVIEG_JUNKCLEANER, profileName) { }
    }

    public class InternetCleanerTool : ToolModelBase
    {
        public InternetCleanerTool(string profileName) : base(ToolEnum.AVIEG_INTERNETCLEANER, profileName) { }
    }

    public class SoftwareInventoryTool : ToolModelBase
    {
        public SoftwareInventoryTool(string profileName) : base(ToolEnum.AVIEG_SOFTWAREINVENTORY, profileName) { }
    }

    public class StorageInfoTool : ToolModelBase
    {
        /// <summary>
        /// This enum member is spelled with an underscore, AVIEG_STORAGE_INFO, unlike the rest, so
        /// a search for AVIEG_STORAGEINFO finds nothing.
        /// </summary>
        public StorageInfoTool(string profileName) : base(ToolEnum.AVIEG_STORAGE_INFO, profileName) { }
    }

    public class MemoryInfoTool : ToolModelBase
    {
        /// <summary>
        /// Paired by name with MemInfoToolResult, while the enum member uses the short form
        /// AVIEG_MEMINFO.
        /// </summary>
        public MemoryInfoTool(string profileName) : base(ToolEnum.AVIEG_MEMINFO, profileName) { }
    }

    public class DiskDefragTool : ToolModelBase
    {
        public DiskDefragTool(string profileName) : base(ToolEnum.AVIEG_DISKDEFRAG, profileName) { }
    }

    public class MemoryDefragTool : ToolModelBase
    {
        public MemoryDefragTool(string profileName) : base(ToolEnum.AVIEG_MEMORYDEFRAG, profileName) { }
    }

    public class NetBoosterTool : ToolModelBase
    {
        public NetBoosterTool(string profileName) : base(ToolEnum.AVIEG_NETBOOSTER, profileName) { }
    }

    public class StartupOptimizerTool : ToolModelBase
    {
        public StartupOptimizerTool(string profileName) : base(ToolEnum.AVIEG_STARTUPOPTIMIZER, profileName) { }
    }

    public class SecurityOptimizerTool : ToolModelBase
    {
        public SecurityOptimizerTool(string profileName) : base(ToolEnum.AVIEG_SECURITYOPTIMIZER, profileName) { }
    }

    public class SecurityInfoTool : ToolModelBase
    {
        public SecurityInfoTool(string profileName) : base(ToolEnum.AVIEG_SECURITYINFO, profileName) { }
    }

    public class Incinerator : ToolModelBase
    {
        /// <summary>
        /// Maps to AVIEG_SYSTEMINCINERATOR, a name that differs from the class name.
        /// </summary>
        public Incinerator(string profileName) : base(ToolEnum.AVIEG_SYSTEMINCINERATOR, profileName) { }
    }

    public class RegistryCleanerTool : ToolModelBase
    {
        /// <summary>
        /// Maps to the shortened AVIEG_REGCLEANER rather than a name spelling out the registry
        /// cleaner.
        /// </summary>
        public RegistryCleanerTool(string profileName) : base(ToolEnum.AVIEG_REGCLEANER, profileName) { }
    }

    public class SystemRestoreTool : ToolModelBase
    {
        public SystemRestoreTool(string profileName) : base(ToolEnum.AVIEG_SYSTEMRESTORE, profileName) { }
    }

    public class ConnectionRepairTool : ToolModelBase
    {
        public ConnectionRepairTool(string profileName) : base(ToolEnum.AVIEG_CONNECTIONREPAIR, profileName) { }
    }

    public class AcceleWriteTool : ToolModelBase
    {
        public AcceleWriteTool(string profileName) : base(ToolEnum.AVIEG_ACCELEWRITE, profileName) { }
    }

    public class DriveScrubberTool : ToolModelBase
    {
        public DriveScrubberTool(string profileName) : base(ToolEnum.AVIEG_DRIVESCRUBBER, profileName) { }
    }

    public class SearchRecoverTool : ToolModelBase
    {
        public SearchRecoverTool(string profileName) : base(ToolEnum.AVIEG_SEARCHRECOVER, profileName) { }
    }

    public class DuplicateFilesTool : ToolModelBase
    {
        public DuplicateFilesTool(string profileName) : base(ToolEnum.AVIEG_DUPLICATEFILES, profileName) { }
    }

    public class StoredPasswordsTool : ToolModelBase
    {
        /// <summary>
        /// Maps to AVIEG_PASSWORDS, without the Stored part of the class name.
        /// </summary>
        public StoredPasswordsTool(string profileName) : base(ToolEnum.AVIEG_PASSWORDS, profileName) { }
    }
}
