/*
 * Wraps the antivirus engine's real-time protection object behind properties, an Init step and a
 * Dispose step. Init checks the entitlement, stores the two caller callbacks, then creates,
 * initializes and hooks the engine object. Until then, and again after Dispose, the protection
 * field is null, so the flag properties read as defaults and ignore writes.
 * Protection_OnSettingsChange passes settings changes on to SettingChange. Scanner_OnEndObject
 * saves each finished object's result and builds an SSModel record through AVScanBase, which also
 * maps integer action codes to localized text.
 */
namespace SM.SystemShield
{
    using talnenia.Common;
    using talnenia.Controller;
    using talnenia.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using vsecapi;
    using talnenia.SDKModels;
    using Microsoft.Practices.Prism.Logging;
    using SM.SystemShield.ViewModels;
    using talnenia.Resources.Resources;

    public partial class ActiveProtection : AVScanBase, IDisposable
    {
        /// <summary>
        /// Engine real-time protection object; null before a successful Init and after Dispose,
        /// which is what the null checks below test.
        /// </summary>
        private CVSEActiveProtectionClass protection;
        private CVSEScanner scanner;
        /// <summary>
        /// Result of the last object reported to Scanner_OnEndObject; CureInfection reads it after
        /// acting, so it holds the latest end-of-object result rather than a value returned by the
        /// cure call.
        /// </summary>
        private tagObjectScanResult ScanResult;
        SSModel ssModel;

        /// <summary>
        /// Set by Init together with SettingChange.
        /// </summary>
        public Func<SSModel, int> VirusDetected;
        public Action SettingChange;

        /// <summary>
        /// Protection counts as on for any scanning mode except disabled, but writing true always
        /// selects silent mode. Engine errors are swallowed: the getter then reports false and the
        /// setter leaves the mode as it was.
        /// </summary>
        public bool RTPEnabled
        {
            get
            {
                bool rtpEnabled = false;
                if(protection != null)
                {
                    try
                    {
                        rtpEnabled = (protection.ScanningMode != tagActiveProtectionScanningMode.atpsmDisabled);
                    }
                    catch { }
                }
                return rtpEnabled;
            }
            set
            {
                if (protection != null)
                {
                    try
                    {
                        if (value == true)
                        {
                            protection.ScanningMode = tagActiveProtectionScanningMode.atpsmSilent;
                        }
                        else
                        {
                            protection.ScanningMode = tagActiveProtectionScanningMode.atpsmDisabled;
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Splits one pipe-separated engine setting and drops empty entries, so "exe||dll|" gives
        /// ["exe","dll"]. The result is null when Settings is null, when the setting string is null
        /// (Split throws and is caught), or for a type outside the switch, so callers must treat
        /// null apart from an empty list.
        /// </summary>
        List<string> GetExlusionList(Exlusion type)
        {
            List<string> list = null;
            if (protection.Settings != null)
            {
                try
                {
                    switch (type)
                    {
                        case Exlusion.Ext:    list = protection.Settings.ExcludedExtensions.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList(); break;
                        case Exlusion.File: list = protection.Settings.ExcludedFiles.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList(); break;
                        case Exlusion.Folder: list = protection.Settings.ExcludedDirs.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList(); break;
                    }
                }
                catch { }
            }

            return list;
        }

        /// <summary>
        /// Inverse of GetExlusionList: a null list writes the empty string and clears that
        /// exclusion kind. An entry that itself contains "|" comes back as two entries on the next
        /// read.
        /// </summary>
        void SetExlusionList(Exlusion type, List<string> list)
        {
            string str = "";
            if (list != null)
            {
                str = string.Join("|", list.ToArray());
            }
            if (protection.Settings != null)
            {
                try
                {
                    switch (type)
                    {
                        case Exlusion.Ext:     protection.Settings.ExcludedExtensions = str; break;
                        case Exlusion.File:    protection.Settings.ExcludedFiles = str; break;
                        case Exlusion.Folder: protection.Settings.ExcludedDirs = str; break;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Reads false and ignores writes when protection or its Settings is null.
        /// </summary>
        public bool ScanAll
        {
            get
            {
                return protection?.Settings?.ScanAll ?? false;
            }
            set
            {
                if(protection?.Settings != null)
                {
                    protection.Settings.ScanAll = value;
                }
            }
        }

        /// <summary>
        /// IgnoreDetectionTypes is a mask of the types the engine skips, so macro detection is on
        /// when the dtMacro bit is clear. Writing true clears the bit, writing false sets it, and
        /// the other bits are kept. With no settings the mask reads as 0, so the getter reports
        /// true.
        /// </summary>
        public bool DetectMacro
        {
            get
            {
                return !(((protection?.Settings?.IgnoreDetectionTypes ?? 0) & tagIgnoreDetectionType.dtMacro) > 0);
            }
            set
            {
                if (protection?.Settings != null)
                {
                    if(value)
                    {
                        protection.Settings.IgnoreDetectionTypes = protection.Settings.IgnoreDetectionTypes & ~tagIgnoreDetectionType.dtMacro;
                    }
                    else
                    {
                        protection.Settings.IgnoreDetectionTypes = protection.Settings.IgnoreDetectionTypes | tagIgnoreDetectionType.dtMacro;
                    }
                }
            }
        }

        /// <summary>
        /// Same mask as DetectMacro but with the direct sense: true means the dtRemoteTemplate bit
        /// is set. With no settings it reads false.
        /// </summary>
        public bool IgnoreRemoteTemplate
        {
            get
            {
                return (((protection?.Settings?.IgnoreDetectionTypes ?? 0) & tagIgnoreDetectionType.dtRemoteTemplate) > 0);
            }
            set
            {
                if (protection?.Settings != null)
                {
                    if (value)
                    {
                        protection.Settings.IgnoreDetectionTypes = protection.Settings.IgnoreDetectionTypes | tagIgnoreDetectionType.dtRemoteTemplate;
                    }
                    else
                    {
                        protection.Settings.IgnoreDetectionTypes = protection.Settings.IgnoreDetectionTypes & ~tagIgnoreDetectionType.dtRemoteTemplate;
                    }
                }
            }
        }

        public bool ScanPacked
        {
            get
            {
                return protection?.Settings?.ScanPacked ?? false;
            }
            set
            {
                if (protection?.Settings != null)
                {
                    protection.Settings.ScanPacked = value;
                }
            }
        }

        /// <summary>
        /// Each exclusion property rebuilds its list from the engine string on every read, so
        /// editing the returned list in place changes nothing. Assign the whole list back to store
        /// it.
        /// </summary>
        public List<string> ExcludedExt
        {
            get
            {
                return GetExlusionList(Exlusion.Ext);
            }
            set
            {
                SetExlusionList(Exlusion.Ext, value);
            }
        }
        public List<string> ExcludedFile
        {
            get
            {
                return GetExlusionList(Exlusion.File);
            }
            set
            {
                SetExlusionList(Exlusion.File, value);
            }
        }

        public List<string> ExcludedFolder
        {
            get
            {
                return GetExlusionList(Exlusion.Folder);
            }
            set
            {
                SetExlusionList(Exlusion.Folder, value);
            }
        }

        /// <summary>
        /// Returns false without creating the engine unless EntitlementController.IsSystemShield
        /// holds. Callbacks are stored before the engine object is created and hooked. Reading
        /// Version also writes the definitions version to the log.
        /// </summary>
        public bool Init(Func<SSModel, int> virusDetect, Action settingChange)
        {
            if (!EntitlementController.IsSystemShield)
                return false;

            try
            {
                VirusDetected = virusDetect;
                SettingChange = settingChange;
                protection = new CVSEActiveProtectionClass();
                protection.Initialize();
                HookEvents(protection);
                IVSEVersion v = protection.Version;
                CommonUtil.Log(CommonUtil.GetCurrentMethodName() + "Active protection version: " + v.DatVersion);
            }
            catch (Exception ex)
            {
                // Any failure is rolled back through Dispose, which unhooks and uninitializes what
                // was set up and clears protection, so the properties fall back to their defaults.
                Dispose();
                CommonUtil.Log(CommonUtil.GetCurrentMethodName(), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks the engine to reload its definition files; any exception, including one from a null
        /// protection field, is only logged.
        /// </summary>
        void ReloadDatFiles()
        {
            try
            {
                protection.ReloadDatFiles();
            }
            catch (Exception ex)
            {
                CommonUtil.Log(CommonUtil.GetCurrentMethodName(), ex);
            }
        }

        /// <summary>
        /// Can run repeatedly or after a failed Init: with protection null it only clears the
        /// field. Events are unhooked before UnInitialize, and the field is cleared even if either
        /// step throws.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (protection != null)
                {
                    UnhookEvents(protection);
                    protection.UnInitialize();
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log(CommonUtil.GetCurrentMethodName(), ex);
            }
            protection = null;
        }

        private void Protection_OnSettingsChange()
        {
            SettingChange?.Invoke();
        }

        /// <summary>
        /// Action codes follow AVScanBase.GetActionString: 0 quarantines, 1 disinfects, 2 deletes,
        /// and any other value does nothing. Success is read from ScanResult (malware found,
        /// deleted or disinfected), not from the call. Exceptions are logged at low priority and
        /// give false.
        /// </summary>
        bool CureInfection(int action, CVSEObject avObject)
        {
            bool res = false;
            try
            {
                switch (action)
                {
                    case 0:
                        scanner.Quarantine(avObject, 0);
                        break;
                    case 1:
                        scanner.Disinfect(avObject, 0);
                        break;
                    case 2:
                        scanner.ScanDelete(avObject, 0);
                        break;
                }
                res = (ScanResult == tagObjectScanResult.osrMalwareFound || ScanResult == tagObjectScanResult.osrDeleted || ScanResult == tagObjectScanResult.osrDisinfected);
            }
            catch (Exception ex)
            {
                Logging.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.Low, true);
            }
            return res;
        }

        /// <summary>
        /// Records the engine result for CureInfection and builds the detection record.
        /// SystemShieldUtil.GetActionString turns that result into the action label.
        /// </summary>
        private void Scanner_OnEndObject(CVSEObject iObject, CVSEDetection iDetect)
        {
            ScanResult = iObject.ScanResult;
            ssModel = OnAVDetect(iObject, iDetect, SystemShieldUtil.GetActionString(ScanResult));
        }
    }

   /// <summary>
   /// Shared helpers that turn engine objects into SSModel records and integer action codes into
   /// localized text.
   /// </summary>
   public class AVScanBase
    {
        /// <summary>
        /// Each group of fields is read inside its own try, so a failing engine property blanks
        /// only its group. For example, if Name throws after ScanResult succeeded, the result text
        /// is kept and the file name stays empty.
        /// </summary>
        protected SSModel OnAVDetect(CVSEObject avObject, CVSEDetection iDetect, String action)
        {
            String scanResult = "";
            String fileName = "";
            try
            {
                scanResult = avObject.ScanResult.ToString();
                fileName = avObject.Name;
            }
            catch { }

            String archiveName = "";
            try
            {
                archiveName = avObject.ArchiveName;
            }
            catch { }

            String detectName = "";
            String detectionType = "";
            try
            {
                detectName = iDetect.Name;
                detectionType = iDetect.Type.ToString();
                // Strips the "eDetectionType" prefix, so a value named eDetectionTypeX becomes
                // "X". If the name is shorter, Substring throws and detectionType keeps the full,
                // unstripped name.
                detectionType = detectionType.Substring("eDetectionType".Length);
                var componentType = iDetect.ComponentType;

            }
            catch { }

            return new SSModel
            {
                FileName = fileName,
                ArchiveName = archiveName,
                DetectName = detectName,
                DetectionType = detectionType,
                ActionTaken = action,
                ScanResult = scanResult
            };
        }

        /// <summary>
        /// Maps 0, 1 and 2 to the quarantined, disinfected and deleted texts, the same codes
        /// CureInfection takes; any other value gives the failed text.
        /// </summary>
        protected string GetActionString(int action)
        {
            string str = "";
            switch(action)
            {
                case 0:
                    str = Resources.SS_Action_Quarantined; break;
                case 1:
                    str = Resources.SS_Action_Disinfected; break;
                case 2:
                    str = Resources.SS_Action_Deleted; break;
                default:
                    str = Resources.SS_Action_Failed; break;
            }

            return str;
        }
    }

}
