/*
 * Creates, updates, reads and deletes Windows Task Scheduler tasks through the
 * Microsoft.Win32.TaskScheduler wrapper. Tasks are registered under the CommonConstants.TaskRoot
 * path prefix, and the create and update paths first delete any same-named task registered
 * directly in the root folder. ScheduleATask builds a full definition with a daily, idle or logon
 * trigger and one exec action. UpdateScheduledTask only rewrites the repetition interval and idle
 * timing of an existing task. The installer entry points take each executable folder from
 * installer registry values, falling back to the app location, then schedule or delete the app's
 * tasks. Exceptions are swallowed throughout, so failures leave no trace for callers.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.IO;

namespace talnenia.Common
{
    public class TaskScheduleUtils
    {
        private const string regRootHKLM = "HKEY_LOCAL_MACHINE";
        private static string regKeyInstallerVars = @"software\\" + TalneniaFolderPaths.CompanyNameFolder + @"\\install\\stvars";
        /// <summary>
        /// Registry.GetValue needs the hive name at the front of the key, so the HKLM root is
        /// prefixed to the installer key here.
        /// </summary>
        private static string regKeyInstallerFullPath = regRootHKLM + @"\" + regKeyInstallerVars;
        private const string regValACPath = "ST_PATH_ACTIVECARE";
        private const string regValUpdaterPath = "ST_PATH_UPDATER";
        /// <summary>
        /// Read by both ScheduleToaster and ScheduleActiveReporter, so both tasks resolve their
        /// folder from this one value.
        /// </summary>
        private const string regValToasterPath = "ST_PATH_TOASTER";
        private const string STDebugLogFileName = "ScheduledTaskDebugLog.txt";
        /// <summary>
        /// Returns the registry value, or aDfltResult when the key or value is absent, the value is
        /// empty, or the lookup throws (for example, a non-string value fails the cast). With an
        /// empty default and nothing stored, the result can be null or empty.
        /// </summary>
        private static string GetScheduledTaskActionPathFromReg(string aSTActionPathRegVal, string aDfltResult)
        { 
            string strPath = string.Empty;
            try
            {
                strPath = (string)Microsoft.Win32.Registry.GetValue(regKeyInstallerFullPath, aSTActionPathRegVal, aDfltResult);
            }
            catch { }
            // GetValue returns null rather than the default when the key itself is missing; this
            // check covers that case as well as a caught exception or a stored empty string.
            if (string.IsNullOrEmpty(strPath) && !string.IsNullOrEmpty(aDfltResult))
            {
                strPath = aDfltResult;
            }

            return strPath; 
        }
        /// <summary>
        /// Returns null when no task or definition is found. FindTask with true searches
        /// subfolders, so a task under TaskRoot is found by its bare name. If reading throws
        /// partway, the partly filled object is still returned, with its defaults for any field not
        /// yet read. HoursIntervalIndex is never read from the task and stays at its default.
        /// </summary>
        public static TaskScheduledSettings GetTaskScheduledSettings(string taskName)
        {
            TaskScheduledSettings settings = new TaskScheduledSettings();
            using (TaskService ts = new TaskService())
            {
                try
                {
                    // get task's current
                    
                    Task task = ts.FindTask(taskName, true);

                    TaskDefinition td = null;

                    if (task == null)
                    {
                        return null;
                    }

                    td = task.Definition;

                    if (td == null) return null;

                    // Only the first trigger's Enabled flag is read; with no triggers, IsEnabled
                    // keeps its default of true.
                    foreach (Trigger trig in td.Triggers)
                    {
                        settings.IsEnabled = trig.Enabled;
                        break;
                    }

                    settings.DisallowStartIfOnBatteryPower = td.Settings.DisallowStartIfOnBatteries;
                    settings.WakeToRun = td.Settings.WakeToRun;
                }
                catch { }

            }
            return settings;
        }
        /// <summary>
        /// Does nothing for a non-positive hour count or an empty name. After removing any
        /// root-level copy, it loads the TaskRoot copy and compares its first trigger with the
        /// requested values, returning early when they already match. A task with no triggers is
        /// deleted instead of updated.
        /// </summary>
        public static void UpdateScheduledTask(string taskName, int hoursInterval, int idleInterval = 0)
        {
            if (hoursInterval <= 0 || String.IsNullOrEmpty(taskName)) return;
            using (TaskService ts = new TaskService())
            {
                try
				{
                    // delete unsecured task
                    Task task = ts.GetTask(taskName);

                    if (task != null)
                    {
                        ts.RootFolder.DeleteTask(taskName, true);
                    }

					// get task's current
					task = ts.GetTask(CommonConstants.TaskRoot + taskName);

                    if (task == null) return;

					TaskDefinition td = task.Definition;

					if (td == null) return;

                    // find triggers for Idle triggering
                    Trigger trig = null;

                    if (td.Triggers.Count > 0)
                    {
                        // check that it is daily trigger or Idle trigger
                        if (idleInterval > 0)
                        {
                            // check that values are different
                            trig = td.Triggers[0] as IdleTrigger;

                            // TotalHours is rounded by Convert.ToInt32 (1.5 hours gives 2). Only
                            // the Hours component of IdleDuration is compared, so 25 hours reads
                            // as 1.
                            if (Convert.ToInt32(trig.Repetition.Interval.TotalHours) == hoursInterval
                                && td.Settings.IdleSettings.IdleDuration.Hours == idleInterval)
                                return; // nothing changed

                        }
                        else
                        {
                            // Daily path: the interval's hours component plus 24 per whole day, so
                            // 1 day 6 hours gives 30; minutes are ignored.
                            trig = td.Triggers[0] as DailyTrigger;

                            int hours = trig.Repetition.Interval.Hours;

                            if (trig.Repetition.Interval.Days > 0)
                            {
                                hours = hours + trig.Repetition.Interval.Days * 24;
                            }

                            // compare hours
                            if (hours == hoursInterval)
                                return; // nothing changed

                        }
					}
                    else
                    {
                        // A task with no triggers has nothing to compare or modify, so it is
                        // removed from the secured folder.
                        ts.RootFolder.DeleteTask(CommonConstants.TaskRoot + taskName, true);
                        return;
                    }
                    

                    // The trigger and idle settings changes below are written back by registering
                    // td2 under the same TaskRoot path.
                    TaskDefinition td2 = task.Definition;

                    // modify trigger
                    trig.Repetition.Interval = TimeSpan.FromHours(hoursInterval);

                    if (idleInterval > 0)
                    {
                        // Idle duration and wait timeout both take the idle hour count, so
                        // idleInterval 2 sets both to two hours.
                        td2.Settings.IdleSettings.IdleDuration = TimeSpan.FromHours(idleInterval);
                        td2.Settings.IdleSettings.WaitTimeout = TimeSpan.FromHours(idleInterval);
                    } 

                    // save it to secured folder
                    ts.RootFolder.RegisterTaskDefinition(CommonConstants.TaskRoot + taskName, td2);

                }
                catch { }
            }
          

        }

        /// <summary>
        /// TimeSpan.MinValue for idleTime means no idle trigger. An existing TaskRoot task is left
        /// as it is unless ForceUpdate is set, in which case it is deleted and rebuilt from a new
        /// definition. Every exception, including a failed registration, is caught and ignored.
        /// </summary>
        public static void ScheduleATask(string workingDirectory, string executable, string taskName,
            string taskDesc, TimeSpan interval, string param, bool startOnIdle,
            TimeSpan idleTime, bool runOnlyIfLoggedOn, TaskRunLevel runLevel,
            TaskInstancesPolicy InstancesPolicy = TaskInstancesPolicy.IgnoreNew,
            bool DisallowStartIfOnBatteries = false, bool WakeToRun = false, bool Enabled = true,
            bool ForceUpdate = false)
        {

            try
            {
                //Create a trigger that will move the task timing every 24 hour
                Trigger trigger = new DailyTrigger(1);

                // Any idleTime other than MinValue replaces the daily trigger with an idle
                // trigger, which gets no start boundary.
                if (idleTime != TimeSpan.MinValue)
                {
                    trigger = new IdleTrigger();
                }
                else
                {
                    // The daily trigger's first run is one day after the moment of scheduling.
                    trigger.StartBoundary = DateTime.Now + TimeSpan.FromDays(1);
                }


                //This repeats every , this is where you set your interval to whatever time youd like to
                //repeat the task at.
                if (runOnlyIfLoggedOn)
                {
                    trigger.Repetition.Interval = interval;
                }
                else
                {
                    // When runOnlyIfLoggedOn is false, the daily or idle trigger chosen above is
                    // discarded for a logon trigger and the interval is not used.
                    trigger = Trigger.CreateTrigger(TaskTriggerType.Logon);
                }

                ExecAction action = new ExecAction(executable, param, workingDirectory);

                //The action that will execute... Here youd add the program you wish to run.
                using (TaskService ts = new TaskService())
                {
                    // Any copy of the task registered directly in the root folder is removed
                    // before the TaskRoot copy is checked.
                    if (ts.GetTask(taskName) != null)
                    {
                        // remove unsecured task
                        ts.RootFolder.DeleteTask(taskName, true);
                     }

                    // start here
					Task task = ts.GetTask(CommonConstants.TaskRoot + taskName);

                    TaskDefinition td = null;

                    if (task == null)
                    {
						td = ts.NewTask();
					}
                    else
                    {
                        if (!ForceUpdate)
                        {
                            return;
                        }

                        // recreate task
                        ts.RootFolder.DeleteTask(CommonConstants.TaskRoot + taskName, true);

						td = ts.NewTask();

					}
                    
                    // Enabled is applied to the trigger, not to the task's own settings.
                    trigger.Enabled = Enabled;
                    td.Settings.MultipleInstances = InstancesPolicy;
                    //Give it some info which is searchable in Scheduled Tasks
                    td.RegistrationInfo.Description = taskDesc;
                    td.RegistrationInfo.Author = CommonConstants.CompanyName;

                    //Associate the trigger and the actions with the task
                    td.Triggers.Add(trigger);
                    td.Actions.Add(action);
                    td.Settings.DisallowStartIfOnBatteries = DisallowStartIfOnBatteries;
                    td.Settings.WakeToRun = WakeToRun;
					td.Settings.IdleSettings.RestartOnIdle = startOnIdle;
                    td.Settings.IdleSettings.StopOnIdleEnd = false;
					// A zero execution time limit means Task Scheduler never stops the task for
					// running too long.
					td.Settings.ExecutionTimeLimit = TimeSpan.Zero;
                    if (idleTime != TimeSpan.MinValue)
                    {
                        // Idle duration is fixed at five minutes; the caller's idleTime is used
                        // only as the wait timeout.
                        td.Settings.IdleSettings.IdleDuration = TimeSpan.FromMinutes(5);
                        td.Settings.IdleSettings.WaitTimeout = idleTime;
                    }
                    td.Settings.RunOnlyIfIdle = startOnIdle;
                    // A start missed while the machine was off or asleep runs as soon as possible
                    // afterwards.
                    td.Settings.StartWhenAvailable = true;
                    td.Principal.RunLevel = runLevel;
                    // With an interactive token, the action runs in a logged-on user's session
                    // rather than under stored credentials.
                    td.Principal.LogonType = TaskLogonType.InteractiveToken;
                    td.Principal.GroupId = "S-1-5-4"; // For Win 7+ S-1-5-4 - INTERACTIVE

                    // save it to secured folder
                    ts.RootFolder.RegisterTaskDefinition(CommonConstants.TaskRoot + taskName, td);
                }
            }
            catch (Exception e){ }

        }
        /// <summary>
        /// Only the copy under TaskRoot is deleted; a missing task or any error is silently
        /// ignored.
        /// </summary>
        public static void talneniaDeleteScheduledTask(string aTaskName)
        {
            try
            {
                using (TaskService ts = new TaskService())
                {

                    // check secured folder
                    if (ts.GetTask(CommonConstants.TaskRoot + aTaskName) != null)
                    {
                        ts.RootFolder.DeleteTask(CommonConstants.TaskRoot + aTaskName, true);
                    }
                }
            }
            catch {}

        }
        /// <summary>
        /// The argument is three space-separated tokens: AppExecutableName, the app's
        /// ExecutableName and the messenger mode. No idle time and runOnlyIfLoggedOn true give a
        /// daily trigger repeating at ToasterScheduledTaskRepetitionInterval. ForceUpdate is left
        /// false, so an existing task is kept.
        /// </summary>
        public static void ScheduleToaster() {
            string strActionToasterPath = TalneniaFolderPaths.AppLocation;
            strActionToasterPath = GetScheduledTaskActionPathFromReg(regValToasterPath, strActionToasterPath);
            string strArgument = CommonConstants.AppExecutableName
                    + " " + AppProperties.Instance.ExecutableName
                    + " " + CommonConstants.ActiveMessengerMode;

            // The folder itself is the working directory.
            string strExecutablePath = Path.Combine(strActionToasterPath, TaskSchedulerConstants.ToasterActionExecutableName);

            ScheduleATask(strActionToasterPath, strExecutablePath, AppProperties.Instance.ActiveMessengerScheduledTaskName, 
                TaskSchedulerConstants.ToasterScheduledTaskDesc, TaskSchedulerConstants.ToasterScheduledTaskRepetitionInterval, 
                strArgument, false, TimeSpan.MinValue, true, TaskRunLevel.Highest);
        }
        /// <summary>
        /// Uses the ST_PATH_UPDATER value and the ActiveSync executable, with a four-token argument
        /// that inserts SchedulerCheckForUpdate before the sync mode. Its other options match
        /// ScheduleToaster.
        /// </summary>
        private static void ScheduleAppUpdater() {
            string strActionSmartUpdaterPath = TalneniaFolderPaths.AppLocation;
            strActionSmartUpdaterPath = GetScheduledTaskActionPathFromReg(regValUpdaterPath, strActionSmartUpdaterPath);
            string strArgument = CommonConstants.AppExecutableName  
                    + " " + AppProperties.Instance.ExecutableName
                    + " " + TaskSchedulerConstants.SchedulerCheckForUpdate
                    + " " + CommonConstants.ActiveSyncMode;

            string strExecutablePath = Path.Combine(strActionSmartUpdaterPath, TalneniaFolderPaths.ActiveSyncExecutableName);

            ScheduleATask(strActionSmartUpdaterPath, strExecutablePath, AppProperties.Instance.ActiveSyncScheduledTaskName, 
                TaskSchedulerConstants.SmartUpdaterScheduledTaskDesc, TaskSchedulerConstants.SmartUpdaterScheduledTaskRepetitionInterval, 
                strArgument, false, TimeSpan.MinValue, true, TaskRunLevel.Highest);
        }

        /// <summary>
        /// Uses the same registry value, executable and repetition interval as ScheduleToaster;
        /// only the mode token, task name and description differ.
        /// </summary>
        private static void ScheduleActiveReporter()
        {

            string strActionReporterPath = TalneniaFolderPaths.AppLocation;
            strActionReporterPath = GetScheduledTaskActionPathFromReg(regValToasterPath, strActionReporterPath);
            string strArgument = CommonConstants.AppExecutableName
                    + " " + AppProperties.Instance.ExecutableName
                    + " " + CommonConstants.ActiveReporterMode;


            string strExecutablePath = Path.Combine(strActionReporterPath, TaskSchedulerConstants.ToasterActionExecutableName);

            ScheduleATask(strActionReporterPath, strExecutablePath, AppProperties.Instance.ActiveReporterScheduledTaskName,
                TaskSchedulerConstants.ReporterScheduledTaskDesc, TaskSchedulerConstants.ToasterScheduledTaskRepetitionInterval,
                strArgument, false, TimeSpan.MinValue, true, TaskRunLevel.Highest);
        }

        /// <summary>
        /// With isToaster false, the messenger task is deleted instead of created; the updater and
        /// reporter tasks are scheduled either way.
        /// </summary>
        public static void InstallerCreateScheduledTasks(bool isToaster = true)
        {
            if (isToaster)
            {
                ScheduleToaster();
            }
            else
            {
                talneniaDeleteScheduledTask(AppProperties.Instance.ActiveMessengerScheduledTaskName);
            }

            ScheduleAppUpdater();

            ScheduleActiveReporter();
        }
        /// <summary>
        /// Removes the three tasks that InstallerCreateScheduledTasks can create, from the secured
        /// folder only.
        /// </summary>
        public static void InstallerRemoveScheduledTasks()
        {
            talneniaDeleteScheduledTask(AppProperties.Instance.ActiveSyncScheduledTaskName);
            talneniaDeleteScheduledTask(AppProperties.Instance.ActiveMessengerScheduledTaskName);
            talneniaDeleteScheduledTask(AppProperties.Instance.ActiveReporterScheduledTaskName);
        }

        /// <summary>
        /// Deletes five further tasks, named in TaskSchedulerConstants, from the TaskRoot folder.
        /// </summary>
        public static void DeleteUnPaidTasks()
        {
            talneniaDeleteScheduledTask(TaskSchedulerConstants.GovernorScheduledTaskName);
            talneniaDeleteScheduledTask(TaskSchedulerConstants.ActiveCareScheduledTaskName);
            talneniaDeleteScheduledTask(TaskSchedulerConstants.TUDsDownloadScheduledTaskName);
            talneniaDeleteScheduledTask(TaskSchedulerConstants.AVDefsDownloadScheduledTaskName);
            talneniaDeleteScheduledTask(TaskSchedulerConstants.SSScheduledTaskName);
        }

        /// <summary>
        /// Fields default to true and index 6 when a task is found but reading its settings fails
        /// or it has no triggers.
        /// </summary>
        public class TaskScheduledSettings
        {
            public int HoursIntervalIndex = 6;
            public bool WakeToRun = true;
            public bool DisallowStartIfOnBatteryPower = true;
            public bool IsEnabled = true;


            /// <summary>
            /// Thirteen ascending values from 0 to 720; the slot at the default HoursIntervalIndex
            /// of 6 holds 72.
            /// </summary>
            public static int[] ScheduleTimes = new int[] { 0, 3, 6, 12, 24, 48, 72, 96, 120, 144, 168, 336, 720 };
        }
    }
}
