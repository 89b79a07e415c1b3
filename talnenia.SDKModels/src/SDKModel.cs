/*
 * Keeps one shared ToolManager, created lazily when the ToolManager property is first read.
 * Creation launches the external tool-service executable, sets a named event, constructs
 * ToolManagerClass, fills Tools from the new instance's metadata JSON and counts one reference.
 * ReleaseInstance counts references down and, at zero, releases the COM object and clears the
 * instance, so the next read builds a fresh one. Two lookup tables turn a ToolEnum into a tool
 * model type or a result model type, and the factory methods fall back to the base classes when an
 * id is unmapped or construction fails.
 */
using talnenia.SDK.Interop;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using talnenia.Resources.Resources;
using System.Windows;

namespace talnenia.SDKModels
{
    public static class SDKModel
    {
        #region fields

        /// <summary>
        /// Name of a kernel event, which any process can open by this same name.
        /// </summary>
        internal static string _ToolManagerEventName = "{0136EAD0-95CE-480C-B756-783ED8C7FC81}";
        /// <summary>
        /// Null means no live ToolManager; the getter creates one whenever it finds null here.
        /// </summary>
        internal static ToolManager instance = null;

        /// <summary>
        /// Guards creation in the getter and teardown in ReleaseInstance, so both never run at
        /// once.
        /// </summary>
        private static readonly object syncRoot = new Object();
        /// <summary>
        /// Holders of the current instance; it only rises while instance is non-null.
        /// </summary>
        private static int refCount = 0;

        /// <summary>
        /// Handle of the most recent launch; each StartSDKProcess call that finds the file
        /// overwrites it.
        /// </summary>
        private static Process SDKProcess = null;
        /// <summary>
        /// When the executable is missing, a message box is shown and nothing starts, and
        /// SDKProcess keeps its previous value.
        /// </summary>
        public static void StartSDKProcess()
        {

            string filepath = SMCommon.SMConstants.TalneniaToolServiceExe;
            if (!File.Exists(filepath))
            {
                String message = "Missing file: " + SMCommon.SMConstants.TalneniaToolServiceExe;
                String caption = talnenia.Resources.Resources.Resources.Missing_File_Info_Header;              
                MessageBox.Show(message, caption, MessageBoxButton.OK);
                return;
            }

            SDKProcess = Process.Start(filepath, SMCommon.SMConstants.TalneniaToolServiceArgs);
            if (!SDKProcess.HasExited)
            {
                // Blocks until the new process's message loop is idle, so the object created next
                // has a running service to reach; skipped if the process has already ended.
                SDKProcess.WaitForInputIdle();
            }

        }

        #endregion fields

        #region constructors

        /// <summary>
        /// Runs once, before the class is first used, and hooks release of one reference to both an
        /// unhandled exception and a normal process exit.
        /// </summary>
        static SDKModel()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, eventArgs) =>
           { ReleaseInstance(); };

            AppDomain.CurrentDomain.ProcessExit += new EventHandler(ToolManagerCleanup);
        }

        #endregion Constructors

        #region private methods

        private static void ToolManagerCleanup(Object sender, EventArgs e)
        {
            ReleaseInstance();
        }
        #endregion private methods

        #region properties

        internal static ToolManager ToolManager
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        StartSDKProcess();
                        // Creates or opens the named event with initial state signaled; Set makes
                        // it signaled even if it already existed in the reset state.
                        EventWaitHandle waitHandle = new EventWaitHandle(true, EventResetMode.ManualReset, _ToolManagerEventName);
                        waitHandle.Set();
                        // If construction throws, the process is started once more and
                        // construction retried; a second failure leaves the getter with instance
                        // still null.
                        try
                        {
                            instance = new ToolManagerClass();
                        }
                        catch
                        {
                            StartSDKProcess();
                            instance = new ToolManagerClass();
                        }
                        // InitToolList reads MetaData from the instance just built, so it must run
                        // after construction.
                        if (instance != null)
                            InitToolList();

                        // From a count of 0 this makes it 1, the reference a later ReleaseInstance
                        // call gives back.
                        AddRefInstance();
                        // The event is reset, and this handle closed, only after construction and
                        // the tool list are done.
                        waitHandle.Reset();
                        waitHandle.Close();
                    }

                }
                return instance;
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Has no effect while instance is null, so a reference is never counted for an object that
        /// does not exist.
        /// </summary>
        internal static void AddRefInstance()
        {
            if (instance != null)
                Interlocked.Increment(ref refCount);
        }

        /// <summary>
        /// Example: with refCount at 1, one call takes it to 0 and tears the object down; with
        /// refCount at 0, a call does nothing.
        /// </summary>
        public static void ReleaseInstance()
        {
            lock (syncRoot)
            {
                if (refCount > 0)
                {
                    Interlocked.Decrement(ref refCount);
                    if (refCount == 0)
                    {
                        // The ToolManager getter takes syncRoot again on this thread, which
                        // Monitor allows. Because instance is still non-null, it returns the
                        // existing object without starting anything. FinalReleaseComObject drops
                        // every runtime-callable-wrapper reference at once, for a COM object.
                        if (Marshal.IsComObject(ToolManager))
                            Marshal.FinalReleaseComObject(ToolManager);
                        // The next read of ToolManager will start the process again and create a
                        // new instance.
                        instance = null;

                    }
                }
            }
        }

        /// <summary>
        /// Reading ToolManager here may start the service and create the instance as a side effect.
        /// </summary>
        public static void SetLocale(string locale)
        {
            if (ToolManager != null)
                ToolManager.Locale = locale;
        }

        public static void SetProfile(byte[] profiles)
        {
            // Reading the property creates the instance, and starts the service, if none exists
            // yet.
            var _ = ToolManager;
        }


        /// <summary>
        /// Any exception, from bad JSON, a constructor or the cast, makes this return null; JSON
        /// text "null" also gives null.
        /// </summary>
        public static ToolResultModelBase ConvertToToolResult(ToolEnum toolId, string rawData)
        {
            try
            {
                // Without a target type, Json.NET yields a JToken tree, which the result model
                // constructors receive as their first argument.
                dynamic result = JsonConvert.DeserializeObject(rawData);
                dynamic model = GetResultModel(toolId, result);
                return (ToolResultModelBase)model;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns null for null input. For a mapped id, it first tries a constructor taking the
        /// raw result and a null second argument, then one taking the raw result alone, and any
        /// error from the second try goes to the caller. Unmapped ids get a ToolResultModelBase.
        /// </summary>
        public static dynamic GetResultModel(ToolEnum ToolID, dynamic rawResult)
        {
            if (rawResult == null)
                return null;

            Type t;
            dynamic NewToolResultModel;

            if (ToolResultMap.TryGetValue(ToolID, out t))
            {
                try
                {
                    NewToolResultModel = Activator.CreateInstance(t, (object)rawResult, null);
                }
                catch
                {
                    NewToolResultModel = Activator.CreateInstance(t, (object)rawResult);
                }


            }
            else
            {
                return new ToolResultModelBase(rawResult, null);

            }
            return NewToolResultModel;


        }

        /// <summary>
        /// Never returns null: mapped types are built from the profile name, and both a failed
        /// construction and an unmapped id give a ToolModelBase built from the id and the profile
        /// name.
        /// </summary>
        public static ToolModelBase GetToolModel(ToolEnum ToolID, string ProfileName)
        {

            Type t;
            ToolModelBase toolModel;
            if (ToolMap.TryGetValue(ToolID, out t))
            {

                try
                {
                    toolModel = (ToolModelBase)Activator.CreateInstance(t, ProfileName);
                }
                catch
                {

                    toolModel = new ToolModelBase(ToolID, ProfileName);
                }


            }
            else
            {

                return new ToolModelBase(ToolID, ProfileName);

            }
            return toolModel;

        }




        /// <summary>
        /// Parses MetaData as a JSON object and adds one base ToolModelBase to Tools for each entry
        /// of its "tools" array. A parse failure propagates out of the getter.
        /// </summary>
        private static void InitToolList()
        {

            dynamic productMetadata = JObject.Parse(instance.MetaData);

            foreach (dynamic tool in productMetadata.tools)
            {
                try
                {
                    // Converts each entry's tool_id to ToolEnum; an entry whose conversion or add
                    // throws is skipped silently.
                    ToolModelBase toolModelNew = new ToolModelBase(((ToolEnum)tool.tool_id));
                    Tools.Add(toolModelNew);
                }
                catch { }

            }
        }
        #endregion methods

        /// <summary>
        /// Filled by InitToolList each time a new instance is created.
        /// </summary>
        public static ToolList Tools = new ToolList();

        /// <summary>
        /// Each type here must have a constructor that GetResultModel can call with the raw result
        /// and a null second argument, or with the raw result alone. The keys match ToolMap's, and
        /// a duplicate key would make type initialization throw.
        /// </summary>
        internal static readonly Dictionary<ToolEnum, Type> ToolResultMap = new Dictionary<ToolEnum, Type>() {
                        { ToolEnum.AVIEG_HOMEPAGE,typeof(HomePageToolResult)},
                        { ToolEnum.AVIEG_PCCLEANER,typeof(PCCleanerToolResult)},
                        { ToolEnum.AVIEG_WINDOWSCLEANER,typeof(WindowsCleanerToolResult)},
                        { ToolEnum.AVIEG_JUNKCLEANER,typeof(JunkCleanerToolResult)},
                        { ToolEnum.AVIEG_INTERNETCLEANER,typeof(InternetCleanerToolResult)},
                        { ToolEnum.AVIEG_SOFTWAREINVENTORY,typeof(SoftwareInventoryToolResult)},
                        { ToolEnum.AVIEG_STORAGE_INFO,typeof(StorageInfoToolResult)},
                        { ToolEnum.AVIEG_MEMINFO,typeof(MemInfoToolResult)},
                        { ToolEnum.AVIEG_PC_INFO,typeof(OSInfoToolResult)},
                        { ToolEnum.AVIEG_DISKDEFRAG,typeof(DiskDefragToolResult)},
                        { ToolEnum.AVIEG_MEMORYDEFRAG,typeof(MemoryDefragToolResult)},
                        { ToolEnum.AVIEG_NETBOOSTER,typeof(NetBoosterToolResult)},
                        { ToolEnum.AVIEG_STARTUPOPTIMIZER,typeof(StartupOptimizerToolResult)},
                        { ToolEnum.AVIEG_SECURITYOPTIMIZER,typeof(SecurityOptimizerToolResult)},
                        { ToolEnum.AVIEG_SECURITYINFO,typeof(SecurityInfoToolResult)},
                        { ToolEnum.AVIEG_SYSTEMINCINERATOR,typeof(IncineratorResult)},
                        { ToolEnum.AVIEG_PRIVACYSHIELD,typeof(PrivacyShieldToolResult)},
                        { ToolEnum.AVIEG_REGCLEANER,typeof(RegistryCleanerToolResult)},
                        { ToolEnum.AVIEG_SYSTEMRESTORE,typeof(SystemRestoreToolResult)},
                        { ToolEnum.AVIEG_CONNECTIONREPAIR,typeof(ConnectionRepairToolResult)},
                        { ToolEnum.AVIEG_ACCELEWRITE,typeof(AcceleWriteToolResult)},
                        { ToolEnum.AVIEG_DRIVESCRUBBER,typeof(DriveScrubberToolResult)},
                        { ToolEnum.AVIEG_SEARCHRECOVER,typeof(SearchRecoverToolResult)},
                        { ToolEnum.AVIEG_DUPLICATEFILES,typeof(DuplicateFilesToolResult)},
                        { ToolEnum.AVIEG_PASSWORDS,typeof(StoredPasswordsToolResult)},
            };

        /// <summary>
        /// Each type must have a constructor taking the profile name string, or GetToolModel falls
        /// back to the base class.
        /// </summary>
        internal static readonly Dictionary<ToolEnum, Type> ToolMap = new Dictionary<ToolEnum, Type>() {
  
                        { ToolEnum.AVIEG_HOMEPAGE,typeof(HomePageTool)},
                        { ToolEnum.AVIEG_PCCLEANER,typeof(PCCleanerTool)},
                        { ToolEnum.AVIEG_WINDOWSCLEANER,typeof(WindowsCleanerTool)},
                        { ToolEnum.AVIEG_JUNKCLEANER,typeof(JunkCleanerTool)},
                        { ToolEnum.AVIEG_INTERNETCLEANER,typeof(InternetCleanerTool)},
                        { ToolEnum.AVIEG_SOFTWAREINVENTORY,typeof(SoftwareInventoryTool)},
                        { ToolEnum.AVIEG_STORAGE_INFO,typeof(StorageInfoTool)},
                        { ToolEnum.AVIEG_MEMINFO,typeof(MemoryInfoTool)},
                        { ToolEnum.AVIEG_PC_INFO,typeof(OSInfoTool)},
                        { ToolEnum.AVIEG_DISKDEFRAG,typeof(DiskDefragTool)},
                        { ToolEnum.AVIEG_MEMORYDEFRAG,typeof(MemoryDefragTool)},
                        { ToolEnum.AVIEG_NETBOOSTER,typeof(NetBoosterTool)},
                        { ToolEnum.AVIEG_STARTUPOPTIMIZER,typeof(StartupOptimizerTool)},
                        { ToolEnum.AVIEG_SECURITYOPTIMIZER,typeof(SecurityOptimizerTool)},
                        { ToolEnum.AVIEG_SECURITYINFO,typeof(SecurityInfoTool)},
                        { ToolEnum.AVIEG_SYSTEMINCINERATOR,typeof(Incinerator)},
                        { ToolEnum.AVIEG_PRIVACYSHIELD,typeof(PrivacyShieldTool)},
                        { ToolEnum.AVIEG_REGCLEANER,typeof(RegistryCleanerTool)},
                        { ToolEnum.AVIEG_SYSTEMRESTORE,typeof(SystemRestoreTool)},
                        { ToolEnum.AVIEG_CONNECTIONREPAIR,typeof(ConnectionRepairTool)},
                        { ToolEnum.AVIEG_ACCELEWRITE,typeof(AcceleWriteTool)},
                        { ToolEnum.AVIEG_DRIVESCRUBBER,typeof(DriveScrubberTool)},
                        { ToolEnum.AVIEG_SEARCHRECOVER,typeof(SearchRecoverTool)},
                        { ToolEnum.AVIEG_DUPLICATEFILES,typeof(DuplicateFilesTool)},
                        { ToolEnum.AVIEG_PASSWORDS,typeof(StoredPasswordsTool)},
             };
    }
}
