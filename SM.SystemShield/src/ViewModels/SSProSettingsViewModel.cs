/*
 * Backs the System Shield settings screen by exposing checkbox, combo-box, drive and
 * exclusion-list properties for binding, with each change written straight through to either
 * Settings.UserData or an ActiveProtection instance. The constructor wires the commands and fills
 * the drive list. The protection settings load only when InitializeCommand runs OnViewLoadedEvent,
 * which creates activeProt and the three exclusion collections that the add and delete commands
 * then edit. While m_IsLoading is set, some setters skip their side effects. ActiveProtection is
 * handed OnSettingsChange so it can make the view re-read its values, and
 * SystemShieldInstalledEvent refreshes IsSystemShieldInstalled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using talnenia.Common;
using talnenia.Infrastructure;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using talnenia.Controller;
using System.Windows.Threading;
using System.Windows;
using System.IO;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Runtime.Remoting.Contexts;
using Microsoft.Win32;
using SMCommon;
using System.Windows.Automation;
using talnenia.SDKModels;
using Settings = talnenia.Common.Settings;

namespace SM.SystemShield.ViewModels
{
    /// <summary>
    /// The Shared creation policy makes MEF give every importer the same instance, so activeProt
    /// and the loaded collections outlive any single view load.
    /// </summary>
    [Export(typeof(SSProSettingsViewModel)), PartCreationPolicy(CreationPolicy.Shared)]
    public class SSProSettingsViewModel : NotificationObject
    {
        private IWindowsDialogs m_WindowsDialogs;
        private IEventAggregator m_EventAggregator;
        /// <summary>
        /// Null until LoadCurrentSettings runs, and the protection getters return defaults while it
        /// is null; each load replaces it with a new instance whose Init receives OnSettingsChange.
        /// </summary>
        private ActiveProtection activeProt;
        /// <summary>
        /// True only while LoadCurrentSettings copies stored values into the properties. It stops
        /// the real-time-protection, definitions-download and update-schedule setters from
        /// triggering their side effects during that copy.
        /// </summary>
        private bool m_IsLoading;
        private ObservableCollection<SSDriveItem> diskItems;
        private List<KeyValuePair<string, string>> extensions;
        private List<KeyValuePair<string, string>> extExclusions;
        private ObservableCollection<SSDriveExclusion> sSDriveExclusions;
        private bool sSUseArtificialIntelligenceIsChecked;
        private bool sSDisplayMessageInfectionFoundIsChecked;
        private bool sSStartSSAtStartupIsChecked;
        private bool sSShowStatusIconInTrayIsChecked;
        private bool ssShowProgrsssDuringAVUpdatesIsChecked;
        private bool ssAutoDownloadDefs;
        private int sSFirstActionComboBoxIdx;
        private int sSCheckForUpdatesIdx;
        /// <summary>
        /// These three collections stay null until the view loads. Each edit to one of them is
        /// mirrored into activeProt as a new List copy, not as a live reference.
        /// </summary>
        private ObservableCollection<string> fileExtensions;
        private ObservableCollection<string> ssFilesExcluded;
        private ObservableCollection<string> ssFoldersExcluded;
        private string selectedFile;
        private string selectedFolder;
        /// <summary>
        /// Bound to the extension list's selection; the delete command treats any negative value as
        /// nothing selected.
        /// </summary>
        private int extensionExclusion_SelectedIndex;
        private string filePatternTxt;
        private bool isAddFileExtension;
        /// <summary>
        /// Holds the "prompt again" value, which is the inverse of what its name says; the stored
        /// setting keeps the "don't prompt" form.
        /// </summary>
        private bool restoreDontPromptAgainChecked;
        private bool deleteDontPromptAgainChecked;
        private bool isSystemShieldInstalled;
        private bool isProductNotExpired;

        public ICommand InitializeCommand { get; set; }
        
        public ICommand Add_FileEx_ExclusionButtonCommand { get; set; }
        public ICommand Edit_FileEx_ExclusionButtonCommand { get; set; }
        public ICommand Delete_FileEx_ExclusionButtonCommand { get; set; }
        public ICommand Default_FileEx_ExclusionButtonCommand { get; set; }
        public ICommand Add_Files_ExclusionButtonCommand { get; set; }
        public ICommand Delete_Files_ExclusionButtonCommand { get; set; }

        public ICommand Add_Folders_ExclusionButtonCommand { get; set; }
        public ICommand Delete_Folders_ExclusionButtonCommand { get; set; }

        public ICommand AddExtensionCommand { get; set; }
        public ICommand CancelExtensionCommand { get; set; }

        /// <summary>
        /// Defaults that apply until LoadCurrentSettings overwrites them with the stored indices.
        /// </summary>
        private int sSSecondActionComboBoxIdx = 1;
        private int sSThirdActionComboBoxIdx = 2;

        [ImportingConstructor]
        public SSProSettingsViewModel(IEventAggregator eventAggregator, WindowsDialogs windowsDialogs)
        {
            m_EventAggregator = eventAggregator;
            m_WindowsDialogs = windowsDialogs;

            //Subscribe events
            m_EventAggregator.GetEvent<SystemShieldInstalledEvent>().Subscribe(SSInstalledEvent, false);

            SSDriveExclusions = new ObservableCollection<SSDriveExclusion>();

            // Created here so the dispatcher actions queued by PopulateDrivesData always find a
            // collection to clear and fill.
            DiskItems = new ObservableCollection<SSDriveItem>();
    
            //Event handlers
            InitializeCommand = new DelegateCommand(OnViewLoadedEvent);

            Add_Files_ExclusionButtonCommand = new DelegateCommand(Add_Files_ExclusionButtonCommandClicked);
            Delete_Files_ExclusionButtonCommand = new DelegateCommand(Delete_Files_ExclusionButtonCommandClicked);

            Add_Folders_ExclusionButtonCommand = new DelegateCommand(Add_Folders_ExclusionButtonCommandClicked);
            Delete_Folders_ExclusionButtonCommand = new DelegateCommand(Delete_Folders_ExclusionButtonCommandClicked);

            Add_FileEx_ExclusionButtonCommand = new DelegateCommand(Add_FileEx_ExclusionButtonClicked);
            Delete_FileEx_ExclusionButtonCommand = new DelegateCommand(Delete_FileEx_ExclusionButtonClicked);

            AddExtensionCommand = new DelegateCommand(AddExtensionClicked);
            CancelExtensionCommand = new DelegateCommand(CancelExtensionClicked);

            // Runs at construction time, not on view load, and needs Application.Current to post
            // its updates to the UI thread.
            PopulateDrivesData();
        }

        private void CancelExtensionClicked()
        {
            IsAddFileExtension = false;
        }

        private void Add_FileEx_ExclusionButtonClicked()
        {
            // Shows the add-extension input and starts it empty, so text from an earlier entry is
            // never reused.
            IsAddFileExtension = true;
            FilePatternTxt = string.Empty;
        }

        private void Delete_FileEx_ExclusionButtonClicked()
        {
            try
            {
                // Removes by position, so the selected index must match FileExtensions' order; any
                // failure is logged rather than thrown.
                if (ExtensionExclusion_SelectedIndex >= 0)
                {
                    FileExtensions.RemoveAt(ExtensionExclusion_SelectedIndex);
                    // ActiveProtection receives a fresh copy of the remaining extensions after
                    // every removal.
                    activeProt.ExcludedExt = new List<string>(FileExtensions);
                }
            }
            catch (Exception ex)
            {
                Logging.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.Low, true);
            }
        }

        private void AddExtensionClicked()
        {
            // Takes the pattern exactly as typed. Unlike the file and folder adds, no empty-text
            // or duplicate check is made here. Like the other commands, it expects the view to
            // have loaded first, since activeProt and FileExtensions are created there.
            FileExtensions.Add(FilePatternTxt);
            activeProt.ExcludedExt = new List<string>(FileExtensions);
            IsAddFileExtension = false;
        }

        private void Add_Files_ExclusionButtonCommandClicked()
        {
            // A null or empty result from the dialog leaves the list unchanged.
            string fileName = m_WindowsDialogs.OpenFile(m_EventAggregator, "");
            if (!string.IsNullOrEmpty(fileName))
            {
                // Paths already in the list are skipped, so picking the same file twice adds it
                // only once.
                if (!SSFilesExcluded.Contains(fileName))
                {
                    SSFilesExcluded.Add(fileName);
                    activeProt.ExcludedFile = new List<string>(SSFilesExcluded);
                }
            }
        }

        private void Delete_Files_ExclusionButtonCommandClicked()
        {
            if (string.IsNullOrEmpty(SelectedFile))
                return;
            // Removal is by value. If the path is absent, Remove does nothing, but activeProt
            // still receives a fresh copy.
            SSFilesExcluded.Remove(SelectedFile);
            activeProt.ExcludedFile = new List<string>(SSFilesExcluded);
        }

        private void Add_Folders_ExclusionButtonCommandClicked()
        {
            // Same flow as the file case: an empty result is ignored and a duplicate folder is not
            // added twice.
            string folderName = m_WindowsDialogs.OpenFolderDialog(m_EventAggregator, "");
            if (!string.IsNullOrEmpty(folderName))
            {
                if (!SSFoldersExcluded.Contains(folderName))
                {
                    SSFoldersExcluded.Add(folderName);
                    activeProt.ExcludedFolder = new List<string>(SSFoldersExcluded);
                }
            }
        }

        private void Delete_Folders_ExclusionButtonCommandClicked()
        {
            if (string.IsNullOrEmpty(SelectedFolder))
                return;
            SSFoldersExcluded.Remove(SelectedFolder);
            activeProt.ExcludedFolder = new List<string>(SSFoldersExcluded);
        }

        private void PopulateDrivesData()
        {
            try
            {
                // The clear is queued rather than run directly. Because the adds below are queued
                // at the same priority, the dispatcher runs them in order after it, so old items
                // never mix with new ones.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
                {
                    DiskItems.Clear();
                }));
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                // Read once before the loop, so changes the IsUsed setter makes to the stored list
                // during the loop do not affect later drives.
                string selectedDrivesList = Settings.UserData.SSSelectedDrivesList;
                foreach (DriveInfo d in allDrives)
                {
                    SSDriveItem di = new SSDriveItem();
                    di.Drive = d.Name;
                    // Drives that are not ready, such as an empty removable drive, are left out of
                    // the list entirely.
                    if (d.IsReady == true)
                    {
                        // Capacity is stored as display text from FormatBytes, not as a number.
                        di.Capacity = talnenia.Controller.Utils.FormatBytes(d.TotalSize);
                        di.VolumeName = d.VolumeLabel;
                        // With nothing stored yet, every ready drive is marked used, and the
                        // IsUsed setter appends it to the setting. For example, with C:\ and D:\
                        // ready, the stored list becomes "C:\" and then "C:\;D:\".
                        if (string.IsNullOrEmpty(selectedDrivesList))
                            di.IsUsed = true;

                        // Each item is added on the UI thread, because a collection bound to a WPF
                        // list cannot be changed from another thread.
                        Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
                        {
                            DiskItems.Add(di);
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.Low, true);
            }
        }

        /// <summary>
        /// When the view is loaded, load the current settings
        /// </summary>
        private void OnViewLoadedEvent()
        {
            //do not process anything until SS is active
            if (!EntitlementController.IsSystemShield)
            {
                // Without the System Shield entitlement, nothing loads, and activeProt and the
                // exclusion collections stay null.
                return;
            }
            // Set before loading so that copying stored values into the properties does not re-run
            // their side effects.
            m_IsLoading = true;
            try
            {
                LoadCurrentSettings();
            }
            catch (Exception ex)
            {
                Logging.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.Low, true);
            }
            // Reached even if loading fails, because that exception is caught above, so the flag
            // can never stay stuck on.
            m_IsLoading = false;

            //check if sys shield installed
            SSInstalledEvent(0);
        }

        private void SSInstalledEvent(int id)
        {
            //change the user view if sys shield is Installed
            if (id == 0)
                IsSystemShieldInstalled = SystemShieldUtil.IsAVInstalled();
        }

        private void LoadCurrentSettings()
        {
            try
            {
                activeProt = new ActiveProtection();
                // OnSettingsChange is handed to ActiveProtection as its change callback; the first
                // argument is null.
                activeProt.Init(null, OnSettingsChange);

                // True only when the service is not expired and the product is not the free
                // edition.
                IsProductNotExpired = !EntitlementController.IsServiceExpired && !EntitlementController.IsFreeProduct;
                // These assignments go through the setters, which write the same value back to
                // Settings.UserData, so the stored values stay unchanged.
                SSUseArtificialIntelligenceIsChecked = Settings.UserData.SSUseArtificialIntelligenceIsChecked;
                SSDisplayMessageInfectionFoundIsChecked = Settings.UserData.SSDisplayMessageInfectionFoundIsChecked;
                SSStartSSAtStartupIsChecked = Settings.UserData.SSStartSSAtStartupIsChecked;
                SSShowStatusIconInTrayIsChecked = Settings.UserData.SSShowStatusIconInTrayIsChecked;
                SSShowProgrsssDuringAVUpdatesIsChecked = Settings.UserData.SSShowProgrsssDuringAVUpdatesIsChecked;
                SSAutoDownloadDefs = Settings.UserData.SSAutoDownloadDefs;
                SSFirstActionComboBoxIdx = Settings.UserData.SSFirstActionComboBoxIdx;
                SSSecondActionComboBoxIdx = Settings.UserData.SSSecondActionComboBoxIdx;
                SSThirdActionComboBoxIdx = Settings.UserData.SSThirdActionComboBoxIdx;
                SSCheckForUpdatesIdx = Settings.UserData.SSCheckForUpdatesIdx;
                // Inverted twice: the property holds "prompt again", and its setter negates it
                // again when storing. For example, a stored "don't prompt" of false shows as
                // checked and is stored back as false.
                RestorePromptAgainChecked = !Settings.UserData.RestoreDontPromptAgainChecked;
                DeletePromptAgainChecked = !Settings.UserData.DeleteDontPromptAgainChecked;

                // The third-party conflict check in this setter is skipped here because
                // m_IsLoading is true, so the stored state is shown even if another product's
                // real-time protection is on.
                SSEnableRealTimeProtectionIsChecked = activeProt.RTPEnabled;
                SSScanAllFilesIsChecked = activeProt.ScanAll;
                // Writes ScanAll back unchanged, because that setter stores the negation of its
                // value.
                SSScanOnlyDangerousFilesIsChecked = !SSScanAllFilesIsChecked;
                SSDetectMacroVariantsIsChecked = activeProt.DetectMacro;
                SSIgnoreRemoteTemplatesIsChecked = activeProt.IgnoreRemoteTemplate;
                SSScanPackedExecutablesIsChecked = activeProt.ScanPacked;
                // New collections replace the old ones, and their setters raise change notices, so
                // bound lists rebind to the freshly loaded data.
                SSFoldersExcluded = new ObservableCollection<string>(activeProt.ExcludedFolder);
                SSFilesExcluded = new ObservableCollection<string>(activeProt.ExcludedFile);
                FileExtensions = new ObservableCollection<string>(activeProt.ExcludedExt);
            }
            catch (Exception ex)
            {
                Logging.Log(CommonUtil.GetCurrentMethodName(), ex, Category.Exception, Priority.Low, true);
            }
        }

        private void OnSettingsChange()
        {
            // Re-raises change notices for the properties whose values ActiveProtection may have
            // changed, so bound controls re-read their getters.
            RaisePropertyChanged(() => SSEnableRealTimeProtectionIsChecked);
            RaisePropertyChanged(() => SSScanAllFilesIsChecked);
            RaisePropertyChanged(() => SSScanOnlyDangerousFilesIsChecked);
            RaisePropertyChanged(() => SSDetectMacroVariantsIsChecked);
            RaisePropertyChanged(() => SSUseArtificialIntelligenceIsChecked);
            RaisePropertyChanged(() => SSIgnoreRemoteTemplatesIsChecked); 
            RaisePropertyChanged(() => SSScanPackedExecutablesIsChecked); 
        }

        #region Properties

        public ObservableCollection<SSDriveItem> DiskItems
        {
            get { return diskItems; }
            // Raises a change notice only when a different collection is assigned, not when items
            // change inside the same one.
            set { if (diskItems != value) { diskItems = value; RaisePropertyChanged(() => DiskItems); } }
        }

        public List<KeyValuePair<string, string>> Extensions
        {
            get { return extensions; }
            set
            {
                // Unlike DiskItems, this raises a change notice on every assignment, even for the
                // same list.
                extensions = value;
                RaisePropertyChanged(() => Extensions);
            }
        }
        public List<KeyValuePair<string, string>> ExtExclusions
        {
            get { return extExclusions; }
            set
            {
                extExclusions = value;
                RaisePropertyChanged(() => ExtExclusions);
            }

        }

        public ObservableCollection<SSDriveExclusion> SSDriveExclusions
        {
            get { return sSDriveExclusions; }
            set { if (sSDriveExclusions != value) { sSDriveExclusions = value; RaisePropertyChanged(() => SSDriveExclusions); } }
        }

        public bool SSEnableRealTimeProtectionIsChecked
        {
            set
            {
                // A user toggle is refused when another product's real-time protection is active.
                // In that case it publishes the conflict event with 0 and returns without touching
                // activeProt.
                if (!m_IsLoading)
                {
                    if (SystemShieldUtil.IsThirdPartRTPEnabled())
                    {
                        m_EventAggregator.GetEvent<SystemShieldAVConflictEvent>().Publish(0);
                        return;
                    }
                }
                // With no activeProt, the value is dropped and the getter keeps reporting false.
                if (activeProt != null)
                {
                    activeProt.RTPEnabled = value;
                    RaisePropertyChanged(() => SSEnableRealTimeProtectionIsChecked);
                }
            }
            get
            {
                if (activeProt == null)
                    return false;
                return activeProt.RTPEnabled;
            }
        }

        public bool SSScanOnlyDangerousFilesIsChecked
        {
            set
            {
                // This property and SSScanAllFilesIsChecked share ActiveProtection's ScanAll flag,
                // stored in opposite senses, so setting one changes what the other reads.
                if (activeProt != null)
                    activeProt.ScanAll = !value;
                RaisePropertyChanged(() => SSScanOnlyDangerousFilesIsChecked);
            }
            get
            {
                if (activeProt != null)
                    return !activeProt.ScanAll;
                // Defaults to true when nothing is loaded, the complement of
                // SSScanAllFilesIsChecked's default of false.
                return true;
            }
        }

        public bool SSScanAllFilesIsChecked
        {
            set
            {
                if (activeProt != null)
                {
                    activeProt.ScanAll = value;
                    RaisePropertyChanged(() => SSScanAllFilesIsChecked);
                }
            }
            get
            {
                if (activeProt != null)
                    return activeProt.ScanAll;
                return false;
            }
        }

        public bool SSUseArtificialIntelligenceIsChecked
        {
            set
            {
                sSUseArtificialIntelligenceIsChecked = value;
                RaisePropertyChanged(() => SSUseArtificialIntelligenceIsChecked);
                // This and the similar checkbox setters below persist each change to
                // Settings.UserData immediately, with no separate save step.
                Settings.UserData.SSUseArtificialIntelligenceIsChecked = value;
            }
            get { return sSUseArtificialIntelligenceIsChecked; }
        }

        public bool SSDetectMacroVariantsIsChecked
        {
            set
            {
                if (activeProt != null)
                {
                    activeProt.DetectMacro = value;
                    RaisePropertyChanged(() => SSDetectMacroVariantsIsChecked);
                }
            }
            get
            {
                if (activeProt == null)
                    return false;
                return activeProt.DetectMacro;
            }
        }

        public bool SSIgnoreRemoteTemplatesIsChecked
        {
            set
            {
                if (activeProt != null)
                {
                    activeProt.IgnoreRemoteTemplate = value;
                    RaisePropertyChanged(() => SSIgnoreRemoteTemplatesIsChecked);
                }
            }
            get
            {
                if (activeProt == null)
                    return false;
                return activeProt.IgnoreRemoteTemplate;
            }
        }

        public bool SSScanPackedExecutablesIsChecked
        {
            set
            {
                if (activeProt != null)
                {
                    activeProt.ScanPacked = value;
                    RaisePropertyChanged(() => SSScanPackedExecutablesIsChecked);
                }
            }
            get
            {
                if (activeProt == null)
                    return false;
                return activeProt.ScanPacked;
            }
        }

        public bool SSDisplayMessageInfectionFoundIsChecked
        {
            set
            {
                sSDisplayMessageInfectionFoundIsChecked = value;
                RaisePropertyChanged(() => SSDisplayMessageInfectionFoundIsChecked);
                Settings.UserData.SSDisplayMessageInfectionFoundIsChecked = value;
            }
            get
            {
                return sSDisplayMessageInfectionFoundIsChecked;
            }
        }

        public bool SSStartSSAtStartupIsChecked
        {
            set
            {
                sSStartSSAtStartupIsChecked = value;
                RaisePropertyChanged(() => SSStartSSAtStartupIsChecked);
                Settings.UserData.SSStartSSAtStartupIsChecked = value;
            }
            get
            {
                return sSStartSSAtStartupIsChecked;
            }
        }

        public bool SSShowStatusIconInTrayIsChecked
        {
            set
            {
                sSShowStatusIconInTrayIsChecked = value;
                RaisePropertyChanged(() => SSShowStatusIconInTrayIsChecked);
                Settings.UserData.SSShowStatusIconInTrayIsChecked = value;
            }
            get
            {
                return sSShowStatusIconInTrayIsChecked;
            }
        }

        public bool SSShowProgrsssDuringAVUpdatesIsChecked
        {
            set
            {
                ssShowProgrsssDuringAVUpdatesIsChecked = value;
                RaisePropertyChanged(() => SSShowProgrsssDuringAVUpdatesIsChecked);
                Settings.UserData.SSShowProgrsssDuringAVUpdatesIsChecked = value;
            }
            get
            {
                return ssShowProgrsssDuringAVUpdatesIsChecked;
            }
        }

        public bool SSAutoDownloadDefs
        {
            set
            {
                ssAutoDownloadDefs = value;
                RaisePropertyChanged(() => SSAutoDownloadDefs);
                // While loading, only the field and the UI change. A user change also stores the
                // value and turns definition updates on or off through SystemShieldUtil.
                if (!m_IsLoading)
                {
                    Settings.UserData.SSAutoDownloadDefs = value;
                    SystemShieldUtil.EnableDisableDefsUpdate(value);
                }
            }
            get
            {
                return ssAutoDownloadDefs;
            }
        }

        public int SSFirstActionComboBoxIdx
        {
            set
            {
                sSFirstActionComboBoxIdx = value;
                RaisePropertyChanged(() => SSFirstActionComboBoxIdx);
                // Stores the selected combo position itself, not the action it stands for.
                Settings.UserData.SSFirstActionComboBoxIdx = value;
            }
            get
            {
                return sSFirstActionComboBoxIdx;
            }
        }

        public int SSSecondActionComboBoxIdx
        {
            set
            {
                sSSecondActionComboBoxIdx = value;
                RaisePropertyChanged(() => SSSecondActionComboBoxIdx);
                Settings.UserData.SSSecondActionComboBoxIdx = value;
            }
            get
            {
                return sSSecondActionComboBoxIdx;
            }
        }

        public int SSThirdActionComboBoxIdx
        {
            set
            {
                sSThirdActionComboBoxIdx = value;
                RaisePropertyChanged(() => SSThirdActionComboBoxIdx);
                Settings.UserData.SSThirdActionComboBoxIdx = value;
            }
            get
            {
                return sSThirdActionComboBoxIdx;
            }
        }

        public int SSCheckForUpdatesIdx
        {
            set
            {
                sSCheckForUpdatesIdx = value;
                RaisePropertyChanged(() => SSCheckForUpdatesIdx);
                // A user change stores the index and rewrites the definitions-download scheduled
                // task. The task receives the index plus one, so index 0 is passed as 1 and index
                // 2 as 3.
                if (!m_IsLoading)
                {
                    Settings.UserData.SSCheckForUpdatesIdx = value;
                    TaskScheduleUtils.UpdateScheduledTask(TaskSchedulerConstants.AVDefsDownloadScheduledTaskName, sSCheckForUpdatesIdx + 1, 0);
                }
            }
            get
            {
                return sSCheckForUpdatesIdx;
            }
        }

        public ObservableCollection<string> FileExtensions
        {
            get { return fileExtensions; }
            // Replacing the collection raises a change notice, but adding or removing items relies
            // on ObservableCollection's own notices.
            set { fileExtensions = value; RaisePropertyChanged(() => FileExtensions); }
        }
 
        public ObservableCollection<string> SSFilesExcluded
        {
            get { return ssFilesExcluded; }
            set { ssFilesExcluded = value; RaisePropertyChanged(() => SSFilesExcluded); }
        }

        public ObservableCollection<string> SSFoldersExcluded
        {
            get { return ssFoldersExcluded; }
            set { ssFoldersExcluded = value; RaisePropertyChanged(() => SSFoldersExcluded); }
        }

        public string SelectedFile
        {
            get { return selectedFile; }
            set { selectedFile = value; RaisePropertyChanged(() => SelectedFile); }
        }

        public string SelectedFolder
        {
            get { return selectedFolder; }
            set { selectedFolder = value; RaisePropertyChanged(() => SelectedFolder); }
        }       

        public int ExtensionExclusion_SelectedIndex
        {
            get { return extensionExclusion_SelectedIndex; }
            set
            {
                extensionExclusion_SelectedIndex = value;
                RaisePropertyChanged(() => ExtensionExclusion_SelectedIndex);
            }
        }

        public string FilePatternTxt
        {
            get { return filePatternTxt; }
            set
            {
                // A change notice is raised only when the text actually differs.
                if (filePatternTxt != value)
                {
                    filePatternTxt = value;
                    RaisePropertyChanged(() => FilePatternTxt);
                }
            }
        }

        public bool IsAddFileExtension
        {
            get { return isAddFileExtension; }
            set
            {
                isAddFileExtension = value;
                RaisePropertyChanged(() => IsAddFileExtension);
            }
        }

        #endregion

        public bool RestorePromptAgainChecked
        {
            set
            {
                restoreDontPromptAgainChecked = value;
                RaisePropertyChanged(() => RestorePromptAgainChecked);
                // Stored negated, so checking "prompt again" saves "don't prompt again" as false.
                Settings.UserData.RestoreDontPromptAgainChecked = !value;
            }
            get
            {
                return restoreDontPromptAgainChecked;
            }
        }

        public bool DeletePromptAgainChecked
        {
            set
            {
                deleteDontPromptAgainChecked = value;
                RaisePropertyChanged(() => DeletePromptAgainChecked);
                Settings.UserData.DeleteDontPromptAgainChecked = !value;
            }
            get
            {
                return deleteDontPromptAgainChecked;
            }
        }

        public bool IsSystemShieldInstalled
        {
            set
            {
                isSystemShieldInstalled = value;
                // Set from SystemShieldUtil.IsAVInstalled whenever SSInstalledEvent receives id 0.
                RaisePropertyChanged(() => IsSystemShieldInstalled);
            }
            get
            {
                return isSystemShieldInstalled;
            }
        }

        public bool IsProductNotExpired
        {
            set
            {
                isProductNotExpired = value;
                RaisePropertyChanged(() => IsProductNotExpired);
            }
            get
            {
                return isProductNotExpired;
            }
        }

        /// <summary>
        /// Plain data holder with no change notification; edits to an item after it is bound do not
        /// update the view.
        /// </summary>
        public class SSDriveExclusion
        {
            public string Name { get; set; }
            public string Capacity { get; set; }
            public bool Device { get; set; }
        }

        /// <summary>
        /// A drive row whose IsUsed state lives in the semicolon-separated
        /// Settings.UserData.SSSelectedDrivesList rather than in a field; only IsUsed raises a
        /// change notice.
        /// </summary>
        public class SSDriveItem : BindableBase
        {
            public string VolumeName { get; set; }
            public bool IsUsed
            {
                get
                {
                    // Uses a substring search on the whole stored string, not a match against its
                    // separate entries. For example, "C:\" in "C:\;D:\" is found at 0, so the
                    // drive counts as used.
                    if (Settings.UserData.SSSelectedDrivesList.IndexOf(Drive) >= 0)
                        return true;
                    return false;
                }
                set
                {
                    // Splitting with RemoveEmptyEntries means an empty setting gives an empty list
                    // instead of one blank entry.
                    List<string> selectedDrives = Settings.UserData.SSSelectedDrivesList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (value == true)
                    {
                        // Appends without checking whether the drive is already present, so
                        // setting true twice stores it twice.
                        selectedDrives.Add(Drive);
                    }
                    else
                    {
                        // Removes only the first matching entry, and does nothing if the drive is
                        // not in the list.
                        selectedDrives.Remove(Drive);
                    }
                    // The rebuilt list is written back at once. For example, removing D:\ from
                    // "C:\;D:\" stores "C:\".
                    Settings.UserData.SSSelectedDrivesList = string.Join(";", selectedDrives);
                    OnPropertyChanged(() => IsUsed);
                }
            }
            public string Capacity { get; set; }
            public string Drive { get; set; }
        }
    }
}
