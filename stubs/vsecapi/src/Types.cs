// Stand-in for the antivirus engine's COM API (vsecapi), which is not to be had: its interfaces,
// coclasses and enums, with only the members the suite calls. The result codes are shared by the
// two naming families: a quarantine ends in osrMalwareFound (SQ_WARNING), a disinfection in
// osrDisinfected (SQ_SUCCESS), a deletion in osrDeleted (SQ_NOT_EXIST).
using System;

namespace vsecapi
{
    public enum tagObjectScanResult
    {
        osrClean = 0,
        SQ_DETECT = 1,
        osrMalwareFound = 2,
        SQ_WARNING = osrMalwareFound,
        osrDisinfected = 3,
        SQ_SUCCESS = osrDisinfected,
        osrDeleted = 4,
        SQ_NOT_EXIST = osrDeleted,
        osrFailed = 5
    }

    public enum tagActiveProtectionScanningMode
    {
        atpsmDisabled,
        atpsmSilent
    }

    [Flags]
    public enum tagIgnoreDetectionType
    {
        dtNone = 0,
        dtMacro = 1,
        dtRemoteTemplate = 2
    }

    public enum tagObjectType
    {
        OT_FILE = 1,
        OT_BOOT_SECTOR,
        OT_MBR_SECTOR,
        OT_GPT_SECTOR,
        OT_MEMORY,
        OT_STARTUP
    }

    public enum tagScanParams
    {
        SCAN_PARAMS_NONE = 0
    }

    public enum eDetectionType
    {
        eDetectionTypeVirus,
        eDetectionTypeTestFile
    }

    public delegate void ObjectEventHandler(CVSEObject iObject);

    public delegate void ObjectDetectionEventHandler(CVSEObject iObject, CVSEDetection iDetect);

    public delegate void SettingsChangeEventHandler();

    public interface CVSEObject
    {
        string Name { get; set; }
        string ArchiveName { get; }
        tagObjectScanResult ScanResult { get; }
        tagObjectType Type { get; set; }
    }

    public class CVSEObjectClass : CVSEObject
    {
        public string Name { get; set; }
        public string ArchiveName { get; internal set; } = "";
        public tagObjectScanResult ScanResult { get; internal set; }
        public tagObjectType Type { get; set; } = tagObjectType.OT_FILE;
    }

    public interface CVSEDetection
    {
        string Name { get; }
        eDetectionType Type { get; }
        string ComponentType { get; }
    }

    internal class CVSEDetectionClass : CVSEDetection
    {
        public string Name { get; internal set; }
        public eDetectionType Type { get; internal set; }
        public string ComponentType { get; internal set; }
    }

    public interface IVSEVersion
    {
        string DatVersion { get; }
    }

    internal class VSEVersion : IVSEVersion
    {
        public string DatVersion { get { return "stand-in 1"; } }
    }

    public interface CVSESettings
    {
        /// <summary>
        /// '|'-separated lists.
        /// </summary>
        string ExcludedExtensions { get; set; }
        string ExcludedFiles { get; set; }
        string ExcludedDirs { get; set; }
        bool ScanAll { get; set; }
        bool ScanPacked { get; set; }
        tagIgnoreDetectionType IgnoreDetectionTypes { get; set; }
        int HeuristicLevel { get; set; }
        bool ScanRecursive { get; set; }
        bool FollowLinks { get; set; }
    }

    /// <summary>
    /// Settings kept in memory; Changed is raised after each change.
    /// </summary>
    internal class CVSESettingsClass : CVSESettings
    {
        private string excludedExtensions = "", excludedFiles = "", excludedDirs = "";
        private bool scanAll, scanPacked;
        private tagIgnoreDetectionType ignoreDetectionTypes;

        public event Action Changed;

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Changed?.Invoke();
        }

        public string ExcludedExtensions { get { return excludedExtensions; } set { Set(ref excludedExtensions, value ?? ""); } }
        public string ExcludedFiles { get { return excludedFiles; } set { Set(ref excludedFiles, value ?? ""); } }
        public string ExcludedDirs { get { return excludedDirs; } set { Set(ref excludedDirs, value ?? ""); } }
        public bool ScanAll { get { return scanAll; } set { Set(ref scanAll, value); } }
        public bool ScanPacked { get { return scanPacked; } set { Set(ref scanPacked, value); } }
        public tagIgnoreDetectionType IgnoreDetectionTypes { get { return ignoreDetectionTypes; } set { Set(ref ignoreDetectionTypes, value); } }
        public int HeuristicLevel { get; set; } = -1;
        public bool ScanRecursive { get; set; } = true;
        public bool FollowLinks { get; set; }
    }

    /// <summary>
    /// One item of the quarantine.
    /// </summary>
    public interface CVSEQuarantineObject
    {
        /// <summary>
        /// The path the file had.
        /// </summary>
        string Name { get; }
        string DetectionName { get; }
        DateTime QuarantineDate { get; }
        string DetectedBy { get; }
        long Size { get; }
    }
}
