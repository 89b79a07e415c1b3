/*
 * Schedules and shows a fixed sequence of in-product balloon messages to free and trial users. The
 * constructor seeds the shared Constants.IPMConfig.IPMRule list once, builds the timer without
 * starting it, and opens the HKCU key holding the schedule plus an HKLM key for the installer
 * language; a caller must then run SyncIPMTimer to arm the timer. Each tick runs IpmExecute, which
 * reads freemiumIPMSeen and epochForNextIPM, advances them when due, re-arms through SyncIPMTimer
 * and hands the chosen model to ShowIPMNotification. UpdateTimer is the only method that starts
 * the timer, and it stops it instead once ExceptionTry passes MaxTryOnException.
 */
using Hardcodet.Wpf.TaskbarNotification;
using talnenia.SDK.Helper;
using welsaTra.CustomControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using static welsaTra.ModelHelper.EnumHelper;

namespace welsaTra.ModelHelper
{
    public class IPMHelper
    {
        /// <summary>
        /// DispatcherTimer raises Tick on the dispatcher of the thread that created it, so
        /// IPMHelper must be constructed on the UI thread for IpmExecute to start there; it keeps
        /// ticking at its last Interval until stopped.
        /// </summary>
        private DispatcherTimer ipmTimer;
        /// <summary>
        /// Static, so every IPMHelper shares them and each new construction reopens and replaces
        /// them. A missing HKCU key leaves RegCU null, and then every tick that gets past the
        /// licence and language check throws and counts as a failed try.
        /// </summary>
        public static Microsoft.Win32.RegistryKey RegCU;
        public static Microsoft.Win32.RegistryKey RegLM;

        private TalneniaDashboard Dashboard;
        /// <summary>
        /// Failed-tick counter shared by all instances; UpdateTimer stops rescheduling once it
        /// exceeds MaxTryOnException.
        /// </summary>
        public static int ExceptionTry = 0;

        public IPMHelper(TalneniaDashboard dashboard)
        {
            try
            {
                Dashboard = dashboard;

                // The list is seeded only when null or empty, so an existing list is kept and
                // later instances reuse the text resolved by the first one, in whatever language
                // LanguageDictionary held then.
                if (Constants.IPMConfig.IPMRule == null || !Constants.IPMConfig.IPMRule.Any())
                {
                    Constants.IPMConfig.IPMRule = new List<IPMModel>();

                    Constants.IPMConfig.IPMRule.AddRange(new List<IPMModel>()
                    {
                        new IPMModel()
                        {
                            // IpmExecute reads SecondsForNext at index freemiumIPMSeen + 1, so
                            // each entry's value is the wait before that entry is shown and the
                            // first entry's 64800 is never read there. IDs skip 7 and 8 and play
                            // no part in ordering.
                            ID = 2,
                            SecondsForNext = 64800,

                            Title = GetResourceByKey("IPMTitle2"),
                            Paragraph = GetResourceByKey("IPMParagraph2"),
                            CTAText = GetResourceByKey("IPMCTAText2"),
                            CTAAction = "Destination",
                            CTAParam = "reportsprivacyscore",
                            Position = BalloonPosition.BottomRight,
                            CloseVisible = true
                        },
                        new IPMModel()
                        {
                            ID = 3,
                            SecondsForNext = 86400,

                            Title = GetResourceByKey("IPMTitle3"),
                            Paragraph = GetResourceByKey("IPMParagraph3"),
                            CTAText = GetResourceByKey("IPMCTAText3"),
                            CTAAction = "Destination",
                            CTAParam = "browsers",
                            Position = BalloonPosition.BottomRight,
                            CloseVisible = true
                        },
                        new IPMModel()
                        {
                            ID = 4,
                            SecondsForNext = 86400,

                            Title = GetResourceByKey("IPMTitle4"),
                            Paragraph = GetResourceByKey("IPMParagraph4"),
                            CTAText = GetResourceByKey("IPMCTAText4"),
                            CTAAction = "Destination",
                            CTAParam = "mytracks",
                            Position = BalloonPosition.BottomRight,
                            CloseVisible = true
                        },
                        new IPMModel()
                        {
                            ID = 5,
                            SecondsForNext = 172800,

                            Title = GetResourceByKey("IPMTitle5"),
                            Paragraph = GetResourceByKey("IPMParagraph5"),
                            CTAText = GetResourceByKey("IPMCTAText5"),
                            CTAAction = "OpenLinkInBrowser",
                            CTAParam = "https://shop.example/order/checkout.php?PRODS=14052079&QTY=1&CART=1&CARD=1&__c=1&DESIGN_TYPE=2&LANGUAGES=EN&SRC=collectionen&utm_source=pgf&utm_medium=product&utm_campaign=promo2018",
                            Position = BalloonPosition.BottomRight,
                            CloseVisible = true
                        },
                        new IPMModel()
                        {
                            ID = 6,
                            SecondsForNext = 432000,

                            Title = GetResourceByKey("IPMTitle6"),
                            Paragraph = GetResourceByKey("IPMParagraph6"),
                            CTAText = GetResourceByKey("IPMCTAText6"),
                            CTAAction = "Destination",
                            CTAParam = "reportstrackingactivity",
                            Position = BalloonPosition.BottomRight,
                            CloseVisible = true
                        },
                        new IPMModel()
                        {
                            ID = 9,
                            SecondsForNext = 432000,

                            Title = GetResourceByKey("IPMTitle9"),
                            Paragraph = GetResourceByKey("IPMParagraph9"),
                            CTAText = GetResourceByKey("IPMCTAText9"),
                            CTAAction = "OpenLinkInBrowser",
                            CTAParam = "https://shop.example/order/checkout.php?PRODS=14052079&QTY=1&CART=1&CARD=1&__c=1&DESIGN_TYPE=2&LANGUAGES=EN&SRC=collectionen&utm_source=pgf&utm_medium=product&utm_campaign=promo2018",
                            Position = BalloonPosition.BottomRight,
                            CloseVisible = true
                        },
                        new IPMModel()
                        {
                            ID = 10,
                            SecondsForNext = 86400,

                            Title = GetResourceByKey("IPMTitle10"),
                            Paragraph = GetResourceByKey("IPMParagraph10"),
                            CTAText = GetResourceByKey("IPMCTAText10"),
                            CTAAction = "OpenLinkInBrowser",
                            CTAParam = "https://shop.example/order/checkout.php?PRODS=14052079&QTY=1&CART=1&CARD=1&__c=1&DESIGN_TYPE=2&LANGUAGES=EN&SRC=collectionen&utm_source=pgf&utm_medium=product&utm_campaign=promo2018",
                            Position = BalloonPosition.BottomRight,
                            CloseVisible = true
                        },
                        new IPMModel()
                        {
                            ID = 11,
                            SecondsForNext = 86400,

                            Title = GetResourceByKey("IPMTitle11"),
                            Paragraph = GetResourceByKey("IPMParagraph11"),
                            CTAText = GetResourceByKey("IPMCTAText11"),
                            CTAAction = "OpenLinkInBrowser",
                            CTAParam = "https://shop.example/order/checkout.php?PRODS=14052079&QTY=1&CART=1&CARD=1&__c=1&DESIGN_TYPE=2&LANGUAGES=EN&SRC=collectionen&utm_source=pgf&utm_medium=product&utm_campaign=promo2018",
                            Position = BalloonPosition.BottomRight,
                            CloseVisible = true
                        },
                        new IPMModel()
                        {
                            ID = 12,
                            SecondsForNext = 172800,

                            Title = GetResourceByKey("IPMTitle12"),
                            Paragraph = GetResourceByKey("IPMParagraph12"),
                            CTAText = GetResourceByKey("IPMCTAText12"),
                            CTAAction = "OpenLinkInBrowser",
                            CTAParam = "https://shop.example/order/checkout.php?PRODS=14052079&QTY=1&CART=1&CARD=1&__c=1&DESIGN_TYPE=2&LANGUAGES=EN&SRC=collectionen&utm_source=pgf&utm_medium=product&utm_campaign=promo2018",
                            Position = BalloonPosition.BottomRight,
                            CloseVisible = true
                        }
                    });
                }

                // Created but not started; nothing runs until SyncIPMTimer or UpdateTimer arms it.
                ipmTimer = new DispatcherTimer();
                ipmTimer.Tick += new EventHandler(IpmExecute);
                // Opened writable because IpmExecute stores the count and epochs here.
                RegCU = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Constants.RegistryPath.UninstallTalneniaTimeVersionPath, true);
                RegLM = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Constants.RegistryPath.UninstallTalneniaPath); // Trying get Info for 64 bit Windows
                if (RegLM == null) // Trying get Info for 32 bit Windows
                    RegLM = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Constants.RegistryPath.UninstallTalneniaPathWow64);

            }
            catch (Exception ex)
            {
                // Failures are only logged; if the throw came before ipmTimer was assigned, later
                // calls on it throw too and are caught by their own handlers.
                Helper.WriteLogEntries(ex, "IPMHelper");
            }

        }

        private string GetResourceByKey(string key)
        {
            try
            {
                // Convert.ToString turns a null result into an empty string, and a null
                // LanguageDictionary throws and is caught below, so on these failures callers get
                // an empty string rather than an exception.
                return Convert.ToString(Constants.Dictionary.LanguageDictionary[key]);
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IPMHelper => GetResourceByKey");
                return string.Empty;
            }
        }

        /// <summary>
        /// This is the tick handler. The registry reads, writes and the decision run on a pool
        /// thread, and ShowIPMNotification hands the balloon back to the dispatcher. The handler
        /// awaits that work, so an exception thrown in it reaches the catch below.
        /// </summary>
        public async void IpmExecute(object sender, EventArgs e)
        {
            try
            {
                await Task.Factory.StartNew(() =>
                {
                    int userLanguageCode = 1033;
                    // A null RegLM throws here inside the task; the catch at the end then
                    // increments ExceptionTry and retries in ExceptionWait seconds.
                    int.TryParse(Convert.ToString(RegLM.GetValue(Constants.RegistryPath.InstallerLanguage)), out userLanguageCode);

                    // If the licence or language test fails the task does nothing, and since no
                    // UpdateTimer call happens the timer keeps repeating at its previous interval.
                    if ((Constants.ApplicationConst.License == TalneniaVersion.Free || Constants.ApplicationConst.License == TalneniaVersion.Trial)
                            && Constants.IPMConfig.ALlowedLanguages.Any(a => a == userLanguageCode)
                        )
                    {
                        int now = GetCurrentEpochTime();
                        int nextIPMTime = now;
                        // A missing or unparsable value leaves 0, which is never later than now,
                        // so the message is treated as due at once.
                        int.TryParse(Convert.ToString(RegCU.GetValue(Constants.IPMConfig.epochForNextIPM)), out nextIPMTime);

                        int tillIPMSeen = 0;
                        // A missing count leaves 0, the first entry
                        // (FreemiumIPMSeen.FirstTimeFreeLicense).
                        int.TryParse(Convert.ToString(RegCU.GetValue(Constants.IPMConfig.freemiumIPMSeen)), out tillIPMSeen);

                        IPMModel IPM = null;

                        if (nextIPMTime <= now)
                        {
                            // Worked case with the nine seeded rules and a count of 0: the count
                            // becomes 1 and the next epoch is now + IPMRule[1].SecondsForNext =
                            // now + 86400, while IPMRule[0] (ID 2) is shown below. With a count of
                            // 8, index 9 is out of range, so Last() supplies 172800.
                            RegCU.SetValue(Constants.IPMConfig.freemiumIPMSeen, tillIPMSeen + 1);
                            RegCU.SetValue(Constants.IPMConfig.epochAtLastIPM, GetCurrentEpochTime());
                            RegCU.SetValue(Constants.IPMConfig.epochForNextIPM, GetCurrentEpochTime() + (Constants.IPMConfig.IPMRule.Count > tillIPMSeen + 1
                                      ? Constants.IPMConfig.IPMRule[tillIPMSeen + 1].SecondsForNext : Constants.IPMConfig.IPMRule.Last().SecondsForNext));
                            // Runs after the writes so it reads the new count; once the count
                            // reaches IPMRule.Count (9) it stops the timer instead of re-arming
                            // it.
                            SyncIPMTimer();
                        }

                        // This pick uses the count read before the increment and sits outside the
                        // due check, so every tick that passes the licence and language test shows
                        // a message; a count at or past the end falls back to the last rule.
                        if (Constants.IPMConfig.IPMRule.Count > tillIPMSeen)
                            IPM = Constants.IPMConfig.IPMRule[tillIPMSeen];
                        else
                            IPM = Constants.IPMConfig.IPMRule.LastOrDefault();

                        if (IPM != null)
                        {
                            // ShowIPMNotification blocks this pool thread until the dispatcher has
                            // shown the balloon.
                            ShowIPMNotification(IPM);
                        }
                    }
                    
                });
            }
            catch (Exception ex)
            {
                // Incrementing before UpdateTimer means the sixth failure already finds
                // ExceptionTry at 6 and stops the timer instead of waiting ExceptionWait.
                ExceptionTry++;
                UpdateTimer(Constants.IPMConfig.ExceptionWait);
                Helper.WriteLogEntries(ex, "IPMHelper => IpmExecute");
            }
        }

        public void ShowIPMNotification(IPMModel ipmModel)
        {
            try
            {
                // Invoke is synchronous; an exception while building or showing the balloon comes
                // back here and is logged, so it never reaches IpmExecute's catch or ExceptionTry.
                TalneniaDashboard.CustDispatcher.Invoke(() =>
                    {
                        IpmNotification notification = new IpmNotification(ipmModel, Dashboard, ipmModel.Position);
                        TalneniaDashboard.notifyIcon.ShowCustomBalloon(notification, PopupAnimation.Slide, -1, ipmModel.Position);
                    });
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IPMHelper => ShowIPMNotification");
            }
        }

        public void StopIPMTimer()
        {
            try
            {
                // Checking IsEnabled first makes repeated calls do nothing extra; the count and
                // epochs in the registry are left as they are, so a later SyncIPMTimer resumes the
                // schedule.
                if (ipmTimer.IsEnabled)
                    ipmTimer.Stop();
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IPMHelper => StopIPMTimer");
            }
        }

        public void SyncIPMTimer()
        {
            try
            {
                int tillIPMSeen = 0;
                int.TryParse(Convert.ToString(RegCU.GetValue(Constants.IPMConfig.freemiumIPMSeen)), out tillIPMSeen);

                // With a count at or past the list length every message has been shown, so the
                // timer is stopped rather than re-armed.
                if (tillIPMSeen < Constants.IPMConfig.IPMRule.Count)
                {

                    double currentTime = (double)GetCurrentEpochTime();
                    double nextIPMTime;
                    // A missing or unparsable value leaves 0, which counts as overdue.
                    double.TryParse(Convert.ToString(RegCU.GetValue(Constants.IPMConfig.epochForNextIPM)), out nextIPMTime);

                    if (nextIPMTime <= currentTime)
                    {
                        // Overdue messages fire after AfterWait (60 seconds) rather than
                        // immediately.
                        UpdateTimer(Constants.IPMConfig.AfterWait);
                    }
                    else
                    {
                        // Example: with the next epoch 3600 seconds ahead, the timer fires in one
                        // hour.
                        UpdateTimer(nextIPMTime - currentTime);
                    }
                }
                else
                {
                    if (ipmTimer.IsEnabled)
                        ipmTimer.Stop();
                }

            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IPMHelper => SyncIPMTimer");
            }
        }

        private void UpdateTimer(double seconds)
        {
            try
            {
                // ExceptionTry is 0 in normal running, so the interval is applied; after the sixth
                // counted failure the count is 6, above MaxTryOnException (5), and every later
                // reschedule, including those from SyncIPMTimer, only stops the timer.
                if (ExceptionTry <= Constants.IPMConfig.MaxTryOnException)
                {
                    if (ipmTimer.IsEnabled)
                        ipmTimer.Stop();

                    // Set while stopped, and Start then counts the full new interval from now.
                    ipmTimer.Interval = TimeSpan.FromSeconds(seconds);
                    ipmTimer.Start();
                }
                else
                {
                    ipmTimer.Stop();
                }
            }
            catch(Exception ex)
            {
                Helper.WriteLogEntries(ex, "IPMHelper => UpdateTimer");
            }
        }

        public int GetCurrentEpochTime()
        {
            try
            {
                // Subtracting DateTime values ignores Kind, so the unspecified 1970 value acts as
                // the Unix epoch against UtcNow; the cast to int drops fractional seconds.
                TimeSpan timeSpan = (DateTime.UtcNow - new DateTime(1970, 1, 1));
                return (int)timeSpan.TotalSeconds;
            }
            catch (Exception ex)
            {
                Helper.WriteLogEntries(ex, "IPMHelper => GetCurrentEpochTime");
                return 0;
            }
        }
    }

    /// <summary>
    /// Plain data for one message; IpmExecute uses SecondsForNext, and ShowIPMNotification passes
    /// the model and its Position to the balloon.
    /// </summary>
    public class IPMModel
    {
        public int ID { get; set; }

        public int SecondsForNext { get; set; }

        public string Title { get; set; }

        public string Paragraph { get; set; }

        public string CTAText { get; set; }

        public string CTAAction { get; set; }

        public string CTAParam { get; set; }

        public bool CloseVisible { get; set; }

        public BalloonPosition Position { get; set; }
    }
}
