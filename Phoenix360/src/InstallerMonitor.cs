using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;

using talnenia.Common;
using talnenia.Controller;

namespace Phoenix360
{
    /// <summary>
    /// This class monitors the smart installer with the process name sent
    /// </summary>
    internal class InstallerMonitor
    {
        /// <summary>
        /// Holds the last state reported, so OnStarted and OnFinished fire only when the state
        /// changes. The monitoring thread writes it and other callers read it.
        /// </summary>
        public bool IsRunning = false;
        private Thread thread = null;

        public event EventHandler OnStarted;
        public event EventHandler OnFinished;
        public event EventHandler OnStopped;

        #region " Thread Code "

        /// <summary>
        /// Polls once a second until the thread is aborted. Started fires when the named process
        /// appears, and Finished fires when it disappears.
        /// </summary>
        private void MonitoringThread(string ProcessName)
        {
            int cnt = 0;
            while (true)
            {
                if (IsProcessRunning(ProcessName))
                {
                    if (!IsRunning)
                    {
                        DoEvent(true);
                        IsRunning = true;
                    }
                }
                else
                {
                    if (IsRunning)
                    {
                        DoEvent(false);
                        IsRunning = false;
                    }
                    else
                    {
                        // This runs only while the process has never been seen. Each pass without
                        // ActiveSync waits 20 s and adds 1, so after 7 such passes (about 140 s)
                        // Finished is raised.
                        if (!IsProcessRunning(TalneniaFolderPaths.ActiveSyncExecutableName))
                        {
                            cnt++;
                            Thread.Sleep(20 * 1000);//wait for 20 seconds if ActiveSync is not running
                        }
                        // cnt starts again after Finished is raised, so the give-up raises it once and
                        // not on every later pass.
                        if (cnt > 6)
                        {
                            DoEvent(false);
                            IsRunning = false;
                            cnt = 0;
                        }
                    }
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// The update counts as in progress while either the updater or ActiveSync runs. There is
        /// no give-up count here.
        /// </summary>
        private void MonitoringUpdatingThread()
        {
            while (true)
            {
                bool smartUpdaterRunning   = IsProcessRunning(SmartUpdaterConstants.talneniaUpdaterAppFile);
                bool activeSyncRunning     = IsProcessRunning(TalneniaFolderPaths.ActiveSyncExecutableName);
                bool inProgress            = smartUpdaterRunning || activeSyncRunning;
                if (inProgress)
                {
                    if (!IsRunning)
                    {
                        DoEvent(true);
                        IsRunning = true;
                    }
                }
                else
                {
                    if (IsRunning)
                    {
                        DoEvent(false);
                        IsRunning = false;
                    }
                }
                Thread.Sleep(1000);
            }
        }

        #endregion

        /// <summary>
        /// Names are matched with ".exe" removed, e.g. "setup.exe" looks up processes named
        /// "setup". Several matches still count as running.
        /// </summary>
        public static bool IsProcessRunning(string ProcessName)
        {
            bool isByePass     = false;
            bool isRunning     = false;
            Process[] processes = Process.GetProcessesByName(ProcessName.Replace(".exe", ""));

            // If process is running
            if (processes != null && processes.Length > 0)
            {
                isRunning = true;
            }
            else
            {
                isRunning  = false;
            }

            // This applies only when the name equals the Chrome enum name. If ByePass is
            // installed for Chrome, the process is reported as not running.
            if (ProcessName.Equals(WebBrowsers.Chrome.ToString()))
            {
                isByePass  = CommonUtil.IsByePassInstalled(WebBrowsers.Chrome);
                isRunning &= !isByePass;
            }

            return isRunning;
        }

        protected virtual void DoOnStarted(EventArgs e)
        {
            OnStarted?.Invoke(this, e);
        }

        protected virtual void DoOnFinished(EventArgs e)
        {
            OnFinished?.Invoke(this, e);
        }

        private void DoEvent(bool started)
        {
            // Queued to the UI dispatcher, so handlers run on the UI thread. They may run after
            // the caller has already updated IsRunning.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (started)
                {
                    DoOnStarted(EventArgs.Empty);
                }
                else
                {
                    DoOnFinished(EventArgs.Empty);
                }
            }));
        }

        /// <summary>
        /// OnStopped is raised with null sender and args, and only if a live thread exists. The
        /// thread is then aborted.
        /// </summary>
        public void StopMonitoring()
        {
            if (thread != null && thread.IsAlive)
            {
                OnStopped?.Invoke(null, null);
                thread.Abort();
                thread = null;
            }
        }

        public void StartMonitoring(string ProcessName)
        {
            try
            {
                // Only the latest thread is kept in the thread field, and StopMonitoring can abort only that one.
                // Callers check IsRunning before starting.
                thread = new Thread(() => MonitoringThread(ProcessName));
                thread.Start();
            }
            catch (Exception ex)
            {
                Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Critical, LogPriority.Medium, true);
            }
        }

        public void StartMonitoringUpdate()
        {
            try
            {
                thread = new Thread(() => MonitoringUpdatingThread());
                thread.Start();
            }
            catch (Exception ex)
            {
                Controller.Log(CommonUtil.GetCurrentMethodName(), ex, LogCategory.Critical, LogPriority.Medium, true);
            }
        }
    }
}
