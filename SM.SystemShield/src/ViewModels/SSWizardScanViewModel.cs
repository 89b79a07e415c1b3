/*
 * View model for a malware-scan wizard page that starts a scan for a path it receives through an
 * event, shows scan progress and collects detections into a bound list. A
 * SSWizardScanSelectedEvent reaches OnViewLoadedEvent, which calls StartScan; StartScan runs
 * StartAVScan on a worker thread. Scanner callbacks then update the counters and the now-scanning
 * text. For each detection they run up to three user-chosen cure actions through scanner2, and
 * they add the resulting row to SSModels on the dispatcher. The button commands stop the scanner
 * under m_Lock, restart the scan from m_ScanPath or navigate to other views through AppContext and
 * Prism events.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Input;
using SMCommon;
using Microsoft.Practices.Prism.Events;
using talnenia;
using Microsoft.Practices.Prism.Commands;
using vsecapi;
using System.Management;
using talnenia.Common.Settings;
using talnenia.Common;
using talnenia.Controller;
using talnenia.Infrastructure;
using talnenia.SDKModels;
using AppContext = talnenia.Infrastructure.AppContext;
using System.Windows;
using talnenia.Resources.Resources;
using System.Security.Principal;
using Microsoft.Practices.Prism.Logging;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics.Contracts;
using System.Security.AccessControl;

namespace SM.SystemShield.ViewModels
{
    [Export(typeof( SSWizardScanViewModel))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class SSWizardScanViewModel : BindableBase
    {
        #region Private Properties

        /// <summary>
        /// Used to subscribe to the scan-selected event and to publish navigation events from the
        /// button handlers.
        /// </summary>
        private IEventAggregator m_EventAggregator;

        private AntiMalwareProViewModel m_AntiMalwareVM;


        /// <summary>
        /// Scanner that the cancel handler stops with StopScan; it is null-checked there, so
        /// cancelling before any scan has started does nothing to it.
        /// </summary>
        private CVSEScanner scanner;


        /// <summary>
        /// Scanner used by CureInfection to quarantine, disinfect or delete a detected object.
        /// </summary>
        private CVSEScanner scanner2;

        /// <summary>
        /// Last result written by Scanner2_OnEndObject; CureInfection reads it after each action to
        /// decide success.
        /// </summary>
        private tagObjectScanResult ScanResult;


        /// <summary>
        /// Row last built by Scanner2_OnEndObject; Scanner_OnEndObject copies it into SSModels
        /// after the cure attempts.
        /// </summary>
        private SSModel ssModel;



        /// <summary>
        /// Path used to resume or restart the scan; when it is null, StartScan returns without
        /// scanning.
        /// </summary>
        private string m_ScanPath;

        /// <summary>
        /// Set by Initialize so that OnViewLoadedEvent can initialize lazily when the constructor
        /// skipped it.
        /// </summary>
        private bool m_IsInitialized;

        private string m_ActionText = "";

        /// <summary>
        /// Held while StopScan runs and the cancel text is set, so those two steps happen together.
        /// </summary>
        private object m_Lock = new object();


        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public SSWizardScanViewModel(IEventAggregator eventAggregator, AntiMalwareProViewModel antiMalwareVM)
        {

            try
            {

                // MEF creates one shared instance, so this subscription and these commands exist
                // once for the application; any exception here is logged and the instance is still
                // created.
                m_EventAggregator = eventAggregator;
                m_AntiMalwareVM = antiMalwareVM;


                m_EventAggregator.GetEvent<SSWizardScanSelectedEvent>().Subscribe(OnViewLoadedEvent);
                
                // Exit is created even without the entitlement; the other commands are created
                // only by Initialize.
                this.ExitButtonCommand = new DelegateCommand(ExitButtonCommandClicked);

                if (EntitlementController.IsSystemShield)
                {
                    this.Initialize();
                }

            }
            catch (Exception e1)
            {
                Logging.Log(CommonUtil.GetCurrentMethodName(), e1, Category.Exception, Priority.Low, true);
            }
        }
        /// <summary>
        /// Creates the remaining commands and an empty detection list; it runs from the constructor
        /// or, later, from the first load event.
        /// </summary>
        private void Initialize() {

            m_IsInitialized = true;
            this.ViewQuarantineButtonCommand = new DelegateCommand(ViewQuarantineButtonCommandClicked);
            this.CancelButtonCommand = new DelegateCommand(CancelButtonCommandClicked);
            this.StartOverButtonCommand = new DelegateCommand(StartOverButtonCommandClicked);
            this.ResumeScanButtonCommand = new DelegateCommand(ResumeScanButtonCommandClicked);

            if (EntitlementController.IsSystemShield) {
                ssModels = new ObservableCollection<SSModel>();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Command on ViewQuarantineButton cliked
        /// </summary>
        public ICommand ViewQuarantineButtonCommand { get; set; }

        /// <summary>
        /// Command on CancelButton cliked
        /// </summary>
        public ICommand CancelButtonCommand { get; set; }

        /// <summary>
        /// Command on StartOverButton cliked
        /// </summary>
        public ICommand StartOverButtonCommand { get; set; }

        /// <summary>
        /// Command on ExitButton cliked
        /// </summary>
        public ICommand ExitButtonCommand { get; set; }

        /// <summary>
        /// Command on ResumeScanButton cliked
        /// </summary>
        public ICommand ResumeScanButtonCommand { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Stops the scan before switching to the quarantine view, then publishes the quarantine
        /// event with 0.
        /// </summary>
        private void ViewQuarantineButtonCommandClicked()
        {
            CancelButtonCommandClicked();
            
            AppContext.DisplayView("SSQuarantineControl");
            m_EventAggregator.GetEvent<SSQuarantineSelectedEvent>().Publish(0);
            
            
        }

        /// <summary>
        /// The flags are set before stopping the scanner, so the view shows the cancelled state
        /// even if StopScan throws, since that exception is ignored.
        /// </summary>
        private void CancelButtonCommandClicked()
        {
            this.IsInProgress = false;
            this.IsScanComplete = false;
            this.IsScanCancelled = true;
            this.IsStartOverEnabled = true;

            try
            {
                lock (m_Lock)
                {

                    scanner?.StopScan();

                    this.m_ActionText = talnenia.Resources.Resources.Resources.SS_Action_ScanCancelled;


                }

            }
            catch
            {
            }

        }

        /// <summary>
        /// Cancel clears IsInProgress first, so the guard in OnViewLoadedEvent lets the resumed
        /// scan start.
        /// </summary>
        private void StartOverButtonCommandClicked()
        {
            CancelButtonCommandClicked();

            ResumeScanButtonCommandClicked();
        }

        /// <summary>
        /// After cancelling, the cancelled flag is cleared so the page does not open in the
        /// cancelled state next time, then the view returns to the anti-malware page and publishes
        /// the menu and page events with 0.
        /// </summary>
        private void ExitButtonCommandClicked()
        {
            CancelButtonCommandClicked();


            
            IsScanCancelled = false;


            AppContext.DisplayView("SSAntiMalwareProControl", AppContext.NavigationCallback, true);


            m_EventAggregator.GetEvent<MenuSelectedEvent>().Publish(0);
            m_EventAggregator.GetEvent<AntiMalwareProSelectedEvent>().Publish(0);
            
        }

        /// <summary>
        /// Clears the complete and cancelled flags, then starts a scan again from the stored
        /// m_ScanPath through the normal load path.
        /// </summary>
        private void ResumeScanButtonCommandClicked()
        {

            this.IsScanComplete = false;
            this.IsScanCancelled = false;

            OnViewLoadedEvent(m_ScanPath);
        }

        

        /// <summary>
        /// Command on ViewLoaded
        /// </summary>
        private void OnViewLoadedEvent(string scanPath)
        {
            // A scan already running makes the load event a no-op, and so does a missing
            // entitlement; initialization happens only once both checks pass.
            if (IsInProgress)
            {
                return;
            }

            if (!EntitlementController.IsSystemShield)
            {
                return;

            }

            if (!m_IsInitialized)
            {
                Initialize();
            }

            StartScan(scanPath);

        }



        /// <summary>
        /// Async void, so callers cannot await it; exceptions from the worker are caught and logged
        /// here.
        /// </summary>
        private async void StartScan(string scanPath)
        {

            if (scanPath == null) return;

            // Set before the task starts, so a second load event meanwhile starts no second scan.
            IsInProgress = true;
            try
            {


                // A new collection replaces the old one, and the bound view receives the setter's
                // change notice and shows an empty list for the new scan.
                this.SSModels = new ObservableCollection<SSModel>();
                await Task.Run(() => { StartAVScan(scanPath); });

            }
            catch(Exception exc) {
                Logging.Log(CommonUtil.GetCurrentMethodName(), exc, Category.Exception, Priority.Low, true);
            }



            
        }

        

        /// <summary>
        /// Fills scan settings before a scan: heuristics from the user option, recursion on, links
        /// not followed, then exclusions and scan flags copied from the active-protection settings.
        /// A null argument is ignored.
        /// </summary>
        protected void UpdateSettings(CVSESettings settings)
        {

            try
            {

                if (settings == null)
                {
                    return;
                }


                // The user option picks the heuristic level, 5 when checked and -1 otherwise.
                if (UserData.SSUseArtificialIntelligenceIsChecked)
                {
                    settings.HeuristicLevel = 5;

                }
                else
                {
                    settings.HeuristicLevel = -1;
                }


                settings.ScanRecursive = true;
                settings.FollowLinks = false;


                CVSEActiveProtectionClass apc = new CVSEActiveProtectionClass();



                if (apc != null)
                {


                    try
                    {


                        // If the active-protection part fails, the exclusions are left as they
                        // were, while the heuristic and recursion values set above stay in place.
                        apc.Initialize();
                        settings.ExcludedDirs = apc.Settings.ExcludedDirs;
                        settings.ExcludedExtensions = apc.Settings.ExcludedExtensions;
                        settings.ExcludedFiles = apc.Settings.ExcludedFiles;
                        settings.ScanAll = apc.Settings.ScanAll;
                        settings.ScanPacked = apc.Settings.ScanPacked;
                        settings.IgnoreDetectionTypes = apc.Settings.IgnoreDetectionTypes;

                    }
                    catch
                    {

                    }


                    apc = null;

                }


            }
            catch (Exception e1)
            {
                Logging.Log(CommonUtil.GetCurrentMethodName(), e1, Category.Exception, Priority.Low, true);
            }


        }


        void Scanner2_OnDetect(CVSEObject iObject, CVSEDetection iDetect)
        {

        }


        /// <summary>
        /// Action index follows the action combo boxes: 0 quarantines, 1 disinfects, 2 deletes; any
        /// other index runs no action. Success is judged from the ScanResult field, which
        /// Scanner2_OnEndObject writes, not from the call itself. SQ_SUCCESS, SQ_WARNING and
        /// SQ_NOT_EXIST all count as handled; an action that reports nothing leaves SQ_DETECT.
        /// </summary>
        bool CureInfection(int action, CVSEObject avObject)
        {

            bool isSuccess = false;
            try
            {
                // Reset before each action so that a stale result from an earlier action cannot
                // count as success.
                ScanResult = tagObjectScanResult.SQ_DETECT;
                switch (action)
                {
                    case 0:
                        this.scanner2.Quarantine(avObject, tagScanParams.SCAN_PARAMS_NONE);
                        break;
                    case 1:
                        this.scanner2.Disinfect(avObject, tagScanParams.SCAN_PARAMS_NONE);
                        break;
                    case 2:
                        this.scanner2.ScanDelete(avObject, tagScanParams.SCAN_PARAMS_NONE);
                        break;
                }


                isSuccess = (ScanResult == tagObjectScanResult.SQ_SUCCESS || ScanResult == tagObjectScanResult.SQ_WARNING || ScanResult == tagObjectScanResult.SQ_NOT_EXIST);
            }
            catch (Exception e1)
            {
                Logging.Log(CommonUtil.GetCurrentMethodName(), e1, Category.Exception, Priority.Low, true);
            }


            return isSuccess;

        }


        void Scanner_OnBeginObject(CVSEObject avObject)
        {
        }

        /// <summary>
        /// Counts a detection, builds its row, then tries the first, second and third chosen
        /// actions in turn until one succeeds; NeutralizedInfectionsInt grows at most once per
        /// detection. Example: the first index is 0 and quarantine fails, the second is 1 and
        /// disinfect succeeds, so the count grows by 1 and the third action is not tried.
        /// </summary>
        void Scanner_OnEndObject(CVSEObject iObject, CVSEDetection iDetect)
        {
            // Objects whose result is anything other than SQ_DETECT only end here without being
            // counted or listed.
            if (iObject.ScanResult == tagObjectScanResult.SQ_DETECT)
            {

                DetectedInfectionsInt++;
                // The actions work on this copy, which carries only the name and type of the
                // detected object.
                CVSEObjectClass newObject = new CVSEObjectClass();
                newObject.Name = iObject.Name;
                newObject.Type = iObject.Type;

                CVSEObject avObject = newObject;
                // Until an action reports back, the row is this detection's, with its action failed.
                Scanner2_OnEndObject(iObject, iDetect);

                int idx = UserData.SSFirstActionComboBoxIdx;

                if (!CureInfection(idx, avObject))
                {
                    idx = UserData.SSSecondActionComboBoxIdx;
                    if (!CureInfection(idx, avObject))
                    {
                        idx = UserData.SSThirdActionComboBoxIdx;
                        if (CureInfection(idx, avObject))
                        {
                            this.NeutralizedInfectionsInt++;
                        }
                    }
                    else
                    {
                        this.NeutralizedInfectionsInt++;
                    }

                }
                else
                {
                    this.NeutralizedInfectionsInt++;


                }



                // The scan is started through Task.Run, so this handler can run off the UI thread.
                // The bound collection is changed only on the dispatcher, with this detection's row.
                SSModel row = this.ssModel;
                // The row is read after the cure attempts, so it holds whatever
                // Scanner2_OnEndObject last wrote.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {


                    this.SSModels.Add(row);


                }));
            }

        }


        /// <summary>
        /// Stores the object's result for CureInfection and builds a display row from the object
        /// and its detection, with the action text derived from that result.
        /// </summary>
        void Scanner2_OnEndObject(CVSEObject iObject, CVSEDetection iDetect)
        {
            ScanResult = iObject.ScanResult;

            // DetectionType drops the first 14 characters, the length of "eDetectionType", from
            // the enum name: "eDetectionTypeX" becomes "X". A name shorter than 14 characters
            // makes Substring throw.
            this.ssModel = new SSModel()
            {
                FileName = iObject.Name,
                ArchiveName = iObject.ArchiveName,
                DetectName = iDetect.Name,
                DetectionType = iDetect.Type.ToString().Substring("eDetectionType".Length),
                ActionTaken = SystemShieldUtil.GetActionString(ScanResult, false),
                ScanResult = iObject.ScanResult.ToString()
            };


        }


        /// <summary>
        /// Builds the now-scanning text from the object type. Files join name and archive name,
        /// sectors and memory get a resource prefix, and startup items show only a resource label.
        /// If an exception occurs, the text is set to an empty string.
        /// </summary>
        void Scanner_OnBeginInObject(CVSEObject avObject)
        {
            string name = "";
            try
            {
                // A raw type value of 1005 is treated the same as OT_FILE.
                if ((int)avObject.Type == 1005 || avObject.Type == tagObjectType.OT_FILE)
                {
                    name = avObject.Name + avObject.ArchiveName;
                }
                else if (avObject.Type == tagObjectType.OT_BOOT_SECTOR)
                {
                    name = talnenia.Resources.Resources.Resources.BootSector + " " + avObject.Name;
                }
                else if (avObject.Type == tagObjectType.OT_MBR_SECTOR)
                {
                    name = talnenia.Resources.Resources.Resources.MBRSector + " " + avObject.Name;
                }
                else if (avObject.Type == tagObjectType.OT_GPT_SECTOR)
                {
                    name = talnenia.Resources.Resources.Resources.GPTSector + " " + avObject.Name;
                }
                else if (avObject.Type == tagObjectType.OT_MEMORY || (int)avObject.Type == 1007)
                {
                    // A raw type value of 1007 is treated the same as OT_MEMORY.
                    name = talnenia.Resources.Resources.Resources.Memory + avObject.Name;
                }
                else if (avObject.Type == tagObjectType.OT_STARTUP)
                {
                    name = talnenia.Resources.Resources.Resources.StartupItems;
                }
                else
                {
                    name = avObject.Name;
                }
            }
            catch
            {

            }
            NowScanningTxt = name;

        }


        /// <summary>
        /// One count per inner object ended, which drives the files-scanned figure.
        /// </summary>
        void Scanner_OnEndInObject(CVSEObject iObject, CVSEDetection iDetect)
        {
            this.FilesScannedInt++;
        }

        void OnObjectBegin(string name)
        {

        }

        #endregion

        /// <summary>
        /// Counters use SetProperty, which notifies only when the value changes; the increments in
        /// the handlers read and then set through these properties.
        /// </summary>
        public int FilesScannedInt
        {
            get { return filesScannedInt; }
            set
            {
                SetProperty(ref filesScannedInt, value, "FilesScannedInt");
            }
        }
        public int DetectedInfectionsInt
        {
            get { return detectedInfectionsInt; }
            set
            {
                SetProperty(ref detectedInfectionsInt, value, "DetectedInfectionsInt");
            }
        }
        public int NeutralizedInfectionsInt
        {
            get { return neutralizedInfectionsInt; }
            set
            {
                SetProperty(ref neutralizedInfectionsInt, value, "NeutralizedInfectionsInt");
            }
        }
        public string NowScanningTxt
        {
            get { return nowScanningTxt; }
            set
            {
                SetProperty(ref nowScanningTxt, value, "NowScanningTxt");
            }
        }

        /// <summary>
        /// Guards OnViewLoadedEvent against starting a second scan; StartScan sets it and the
        /// cancel handler clears it.
        /// </summary>
        public bool IsInProgress
        {
            get { return isInProgress; }
            set
            {
                SetProperty(ref isInProgress, value, "IsInProgress");
            }
        }

        public bool IsScanComplete
        {
            get { return isScanComplete; }
            set
            {
                SetProperty(ref isScanComplete, value, "IsScanComplete");
            }
        }

        public bool IsScanCancelled
        {
            get { return isScanCancelled; }
            set
            {
                SetProperty(ref isScanCancelled, value, "IsScanCancelled");
            }
        }

        /// <summary>
        /// Starts as true through its field, so Start Over is available before any scan.
        /// </summary>
        public bool IsStartOverEnabled
        {

            get { return isStartOverEnabled; }
            set
            {
                SetProperty(ref isStartOverEnabled, value, "IsStartOverEnabled");
            }
        }


        #region private

        int filesScannedInt;
        int detectedInfectionsInt;
        int neutralizedInfectionsInt;

        string nowScanningTxt;

        bool isInProgress;

        bool isScanComplete;

        bool isScanCancelled;
        bool isStartOverEnabled=true;


        #endregion


        private ObservableCollection<SSModel> ssModels;
        /// <summary>
        /// Raises a change notice on every set, so a newly assigned collection always reaches the
        /// view.
        /// </summary>
        public ObservableCollection<SSModel> SSModels
        {
            get { return ssModels; }
            set
            {
                
                ssModels = value;
                OnPropertyChanged(() => SSModels);
            }
        }


    }



    /// <summary>
    /// One row of the detection list, filled by Scanner2_OnEndObject; each property notifies the
    /// view when its value changes.
    /// </summary>
    public class SSModel : BindableBase
    {
        #region private

        string fileName;
        string archiveName;
        string detectName;
        string detectionType;
        string scanResult;
        string detectionComponentType;
        string actionTaken;
        #endregion



        public string FileName
        {
            get { return fileName; }
            set
            {
                SetProperty(ref fileName, value, "FileName");
            }
        }

        public string ArchiveName
        {
            get { return archiveName; }
            set
            {
                SetProperty(ref archiveName, value, "ArchiveName");
            }
        }
        public string DetectName
        {
            get { return detectName; }
            set
            {
                SetProperty(ref detectName, value, "DetectName");
            }
        }
        public string DetectionType
        {
            get { return detectionType; }
            set
            {
                SetProperty(ref detectionType, value, "DetectionType");
            }
        }
        public string ScanResult
        {
            get { return scanResult; }
            set
            {
                SetProperty(ref scanResult, value, "ScanResult");
            }
        }
        public string DetectionComponentType
        {
            get { return detectionComponentType; }
            set
            {
                SetProperty(ref detectionComponentType, value, "DetectionComponentType");
            }
        }

        public string ActionTaken
        {
            get { return actionTaken; }
            set
            {
                SetProperty(ref actionTaken, value, "ActionTaken");
            }
        }



    }


}
