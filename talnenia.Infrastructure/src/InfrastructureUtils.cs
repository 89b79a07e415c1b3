using System;
using Microsoft.Win32.TaskScheduler;
using talnenia.Common;
using talnenia.Common.Settings;

namespace talnenia.Infrastructure
{
    public static class InfrastructureUtils
    {
        /// <summary>
        /// The definitions-download task: ActiveSync with -avdefs for the current application,
        /// every hoursInterval hours.
        /// </summary>
        public static void ScheduleAVDefsDownload(int hoursInterval)
        {
            string argument = CommonConstants.AppExecutableName + " " + AppProperties.Instance.ExecutableName
                              + " " + TaskSchedulerConstants.AVDefs + " " + CommonConstants.ActiveSyncMode;
            TaskScheduleUtils.ScheduleATask(TalneniaFolderPaths.AppLocation,
                System.IO.Path.Combine(TalneniaFolderPaths.AppLocation, TalneniaFolderPaths.ActiveSyncExecutableName),
                TaskSchedulerConstants.AVDefsDownloadScheduledTaskName, TaskSchedulerConstants.AVDefsDownloadScheduledTaskDesc,
                TimeSpan.FromHours(hoursInterval), argument, false, TimeSpan.MinValue, true, TaskRunLevel.Highest, ForceUpdate: true);
        }

        /// <summary>
        /// Puts back the definitions-download task when automatic downloads are on and it is gone.
        /// </summary>
        public static void VerifyScheduledTasks()
        {
            if (UserData.SSAutoDownloadDefs && TaskScheduleUtils.GetTaskScheduledSettings(TaskSchedulerConstants.AVDefsDownloadScheduledTaskName) == null)
                ScheduleAVDefsDownload(UserData.SSCheckForUpdatesIdx + 1);
        }
    }
}
