// Stand-in for the antivirus engine (vsecapi coclasses), which is not to be had. The on-demand
// scanner walks the files under the path it is given, raising the begin/end events for each, and
// detects the EICAR test string. Its actions quarantine (move into the quarantine folder), delete,
// or fail to disinfect (a test file has nothing to clean). The real-time engine keeps its mode and
// settings in memory and scans nothing by itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace vsecapi
{
    public class CVSEActiveProtectionClass
    {
        /// <summary>
        /// One set of settings for every instance, as one engine holds them.
        /// </summary>
        internal static readonly CVSESettingsClass SharedSettings = new CVSESettingsClass();
        private static tagActiveProtectionScanningMode scanningMode = tagActiveProtectionScanningMode.atpsmSilent;

        private bool initialized;

        public event SettingsChangeEventHandler OnSettingsChange;

        public event ObjectDetectionEventHandler OnEndObject;

        public void Initialize()
        {
            if (!initialized)
                SharedSettings.Changed += RaiseSettingsChange;
            initialized = true;
        }

        public void UnInitialize()
        {
            SharedSettings.Changed -= RaiseSettingsChange;
            initialized = false;
        }

        private void RaiseSettingsChange()
        {
            OnSettingsChange?.Invoke();
        }

        public void ReloadDatFiles()
        {
        }

        public tagActiveProtectionScanningMode ScanningMode
        {
            get { return scanningMode; }
            set { scanningMode = value; }
        }

        public CVSESettings Settings
        {
            get { return initialized ? SharedSettings : null; }
        }

        public IVSEVersion Version
        {
            get { return new VSEVersion(); }
        }
    }

    public interface CVSEScanner
    {
        CVSESettings Settings { get; }

        event ObjectEventHandler OnBeginObject;
        event ObjectDetectionEventHandler OnEndObject;
        event ObjectEventHandler OnBeginInObject;
        event ObjectDetectionEventHandler OnEndInObject;
        event ObjectDetectionEventHandler OnDetect;

        /// <summary>
        /// Scans the file, or the files under the folder, and returns when done or stopped.
        /// </summary>
        void Scan(string path);

        void StopScan();

        void Quarantine(CVSEObject avObject, tagScanParams scanParams);

        void Disinfect(CVSEObject avObject, tagScanParams scanParams);

        void ScanDelete(CVSEObject avObject, tagScanParams scanParams);

        CVSEQuarantineObject[] GetQuarantine();

        void QuarantineRestore(CVSEQuarantineObject item);

        void QuarantineDelete(CVSEQuarantineObject item);
    }

    public class CVSEScannerClass : CVSEScanner
    {
        private static readonly string Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";

        /// <summary>
        /// The engine's quarantine folder: each item is its file (id.dat) and a description
        /// (id.txt: path, detection, date ticks, detected by).
        /// </summary>
        internal static string QuarantineFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "vsecapi", "Quarantine");

        private readonly CVSESettingsClass settings = new CVSESettingsClass();
        private volatile bool stopRequested;

        public CVSESettings Settings { get { return settings; } }

        public event ObjectEventHandler OnBeginObject;
        public event ObjectDetectionEventHandler OnEndObject;
        public event ObjectEventHandler OnBeginInObject;
        public event ObjectDetectionEventHandler OnEndInObject;
        public event ObjectDetectionEventHandler OnDetect;

        public void Scan(string path)
        {
            stopRequested = false;
            IEnumerable<string> files = File.Exists(path) ? new[] { path } : Files(path);
            foreach (string file in files)
            {
                if (stopRequested)
                    break;
                var avObject = new CVSEObjectClass { Name = file };
                OnBeginObject?.Invoke(avObject);
                OnBeginInObject?.Invoke(avObject);
                CVSEDetection detection = Detect(file);
                avObject.ScanResult = detection != null ? tagObjectScanResult.SQ_DETECT : tagObjectScanResult.osrClean;
                if (detection != null)
                    OnDetect?.Invoke(avObject, detection);
                OnEndInObject?.Invoke(avObject, detection);
                OnEndObject?.Invoke(avObject, detection);
            }
        }

        private IEnumerable<string> Files(string folder)
        {
            string[] excludedDirs = Split(settings.ExcludedDirs);
            if (!Directory.Exists(folder) || excludedDirs.Any(d => IsUnder(folder, d)))
                yield break;
            string[] excludedFiles = Split(settings.ExcludedFiles);
            string[] excludedExtensions = Split(settings.ExcludedExtensions).Select(e => e.TrimStart('*', '.')).ToArray();
            string[] files;
            try
            {
                files = Directory.GetFiles(folder);
            }
            catch (UnauthorizedAccessException)
            {
                yield break;
            }
            foreach (string file in files.Where(f => !excludedFiles.Contains(f, StringComparer.OrdinalIgnoreCase)
                                                  && !excludedExtensions.Contains(Path.GetExtension(f).TrimStart('.'), StringComparer.OrdinalIgnoreCase)))
                yield return file;
            if (!settings.ScanRecursive)
                yield break;
            string[] folders;
            try
            {
                folders = Directory.GetDirectories(folder);
            }
            catch (UnauthorizedAccessException)
            {
                yield break;
            }
            foreach (string sub in folders)
            {
                if (!settings.FollowLinks && new DirectoryInfo(sub).Attributes.HasFlag(FileAttributes.ReparsePoint))
                    continue;
                foreach (string file in Files(sub))
                    yield return file;
            }
        }

        private static string[] Split(string list)
        {
            return (list ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static bool IsUnder(string path, string folder)
        {
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar);
            return fullPath.Equals(fullFolder, StringComparison.OrdinalIgnoreCase)
                || fullPath.StartsWith(fullFolder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        private static CVSEDetection Detect(string file)
        {
            try
            {
                if (File.ReadAllText(file, Encoding.ASCII).Contains(Eicar))
                    return new CVSEDetectionClass { Name = "EICAR-Test-File", Type = eDetectionType.eDetectionTypeTestFile, ComponentType = "File" };
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return null;
        }

        public void StopScan()
        {
            stopRequested = true;
        }

        public void Quarantine(CVSEObject avObject, tagScanParams scanParams)
        {
            Act(avObject, (file, detection) =>
            {
                Directory.CreateDirectory(QuarantineFolder);
                string id = Guid.NewGuid().ToString("N");
                File.WriteAllLines(Path.Combine(QuarantineFolder, id + ".txt"),
                    new[] { file, detection.Name, DateTime.Now.Ticks.ToString(), "On-demand scan" });
                File.Move(file, Path.Combine(QuarantineFolder, id + ".dat"));
                return tagObjectScanResult.osrMalwareFound;
            });
        }

        /// <summary>
        /// The only detection is a test file, which has nothing to clean: disinfection fails.
        /// </summary>
        public void Disinfect(CVSEObject avObject, tagScanParams scanParams)
        {
            Act(avObject, (file, detection) => tagObjectScanResult.osrFailed);
        }

        public void ScanDelete(CVSEObject avObject, tagScanParams scanParams)
        {
            Act(avObject, (file, detection) =>
            {
                File.Delete(file);
                return tagObjectScanResult.osrDeleted;
            });
        }

        /// <summary>
        /// Runs an action on a detected file and reports its result through OnEndObject.
        /// </summary>
        private void Act(CVSEObject avObject, Func<string, CVSEDetection, tagObjectScanResult> action)
        {
            CVSEDetection detection = Detect(avObject.Name) ?? new CVSEDetectionClass { Name = "", ComponentType = "" };
            tagObjectScanResult result;
            try
            {
                result = File.Exists(avObject.Name) ? action(avObject.Name, detection) : tagObjectScanResult.osrFailed;
            }
            catch (IOException)
            {
                result = tagObjectScanResult.osrFailed;
            }
            catch (UnauthorizedAccessException)
            {
                result = tagObjectScanResult.osrFailed;
            }
            OnEndObject?.Invoke(new CVSEObjectClass { Name = avObject.Name, Type = avObject.Type, ScanResult = result }, detection);
        }

        public CVSEQuarantineObject[] GetQuarantine()
        {
            if (!Directory.Exists(QuarantineFolder))
                return new CVSEQuarantineObject[0];
            return Directory.GetFiles(QuarantineFolder, "*.txt").Select(description =>
            {
                string[] lines = File.ReadAllLines(description);
                string content = Path.ChangeExtension(description, ".dat");
                return (CVSEQuarantineObject)new QuarantineObject
                {
                    Id = Path.GetFileNameWithoutExtension(description),
                    Name = lines[0],
                    DetectionName = lines[1],
                    QuarantineDate = new DateTime(long.Parse(lines[2])),
                    DetectedBy = lines[3],
                    Size = File.Exists(content) ? new FileInfo(content).Length : 0
                };
            }).ToArray();
        }

        public void QuarantineRestore(CVSEQuarantineObject item)
        {
            string id = ((QuarantineObject)item).Id;
            Directory.CreateDirectory(Path.GetDirectoryName(item.Name));
            File.Move(Path.Combine(QuarantineFolder, id + ".dat"), item.Name);
            File.Delete(Path.Combine(QuarantineFolder, id + ".txt"));
        }

        public void QuarantineDelete(CVSEQuarantineObject item)
        {
            string id = ((QuarantineObject)item).Id;
            File.Delete(Path.Combine(QuarantineFolder, id + ".dat"));
            File.Delete(Path.Combine(QuarantineFolder, id + ".txt"));
        }

        private class QuarantineObject : CVSEQuarantineObject
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public string DetectionName { get; set; }
            public DateTime QuarantineDate { get; set; }
            public string DetectedBy { get; set; }
            public long Size { get; set; }
        }
    }
}
