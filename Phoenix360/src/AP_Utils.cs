using System.IO;
using System.Linq;
using System.Windows;

using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;

using talnenia.Common;

namespace Phoenix360
{
    internal static class AP_Utils
    {
        const string AP_TASKNAME = "Phoenix360";
        const string AP_TASKDESC = "Phoenix360 ActivePanel";
        public static bool IsAppAutoStarted()
        {
            try
            {
                var taskSettings = TaskScheduleUtils.GetTaskScheduledSettings(AP_TASKNAME);
                return taskSettings != null;
            }
            catch (System.Exception ex)
            {
                // Any exception from the task lookup is logged and reported as false.
                CommonUtil.Log("IsAppAutoStarted Exception: " + ex.ToString());
            }
            return false;
        }

        public static void SetAutostartedApp(bool value)
        {
            // Always true, so passing true always schedules the task.
            bool runAtStartup = true;//no  option to choose for now so always run it 
            try
            {
                if (value)
                {
                    if (value == runAtStartup)
                    {
                        // CodeBase is a URI, and UnescapeDataString turns escapes back, e.g.
                        // "My%20Apps" becomes "My Apps", before the directory is taken.
                        System.UriBuilder uri = new System.UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                        string appPath = Path.GetDirectoryName(System.Uri.UnescapeDataString(uri.Path));
                        appPath = Path.Combine(appPath, TalneniaFolderPaths.Phoenix360ExecutableName);
                        // Runs at the highest run level. IgnoreNew skips starting a second
                        // instance while one is running.
                        TaskScheduleUtils.ScheduleATask("", appPath, AP_TASKNAME, AP_TASKDESC, System.TimeSpan.MinValue, "", false, System.TimeSpan.MinValue, false, TaskRunLevel.Highest, TaskInstancesPolicy.IgnoreNew, false, false, true, false);
                    }

                }
                else
                {
                    TaskScheduleUtils.talneniaDeleteScheduledTask(AP_TASKNAME);
                }
            }
            catch (System.Exception ex)
            {
                // Failures are logged and swallowed, so the caller gets no sign that scheduling or
                // deleting failed.
                CommonUtil.Log("SetAutostartedApp Exception: " + ex.ToString());   // This exception can happen if the user is not an Admin.
            }
        }


        public static Point GetWindowSavedLocation()
        {
            // This default is returned when the key or value is missing or the stored text does
            // not parse.
            Point savedPosition = new Point(-100, -100);  // If the window point saved in the registry is some value which is not on the monitor it will be positioned off the monitor.
            var position        = string.Empty;

            try
            {
                // Uses the 32-bit view of HKLM, the same view SetWindowPosition writes.
                using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                using (RegistryKey key1 = key.OpenSubKey(ApplicationConstants.AppRegistryRootPath))
                {
                    if (key1 != null)
                    {                        
                        // A missing value makes GetValue return null, so ToString throws and the
                        // catch returns the default.
                        position = key1.GetValue(ApplicationConstants.APWindowPosition).ToString();
                    }
                }

                if (!string.IsNullOrEmpty(position))
                {
                    // Expects two integers as "x,y", e.g. "120,340" gives (120, 340). Fractional
                    // or incomplete text throws and gives the default.
                    var location   = position.Split(',').Select(text => int.Parse(text, System.Globalization.CultureInfo.InvariantCulture)).ToList();
                    savedPosition.X = location[0];
                    savedPosition.Y = location[1];
                }
            }
            catch 
            {
            }
            return savedPosition;
        }

        /// <summary>
        /// Writes only if the key already exists. Unlike the reader, exceptions here reach the
        /// caller.
        /// </summary>
        public static void SetWindowPosition(Point position)
        {
            string strLocationCoordinates = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0},{1:0}", position.X, position.Y);

            using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (RegistryKey key1 = key.OpenSubKey(ApplicationConstants.AppRegistryRootPath, true))
            {
                if (key1 != null)
                {
                    key1.SetValue(ApplicationConstants.APWindowPosition, strLocationCoordinates);
                }
            }         
        }
    }
}
