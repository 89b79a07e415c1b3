using welsaTra.Models;
using System;
using System.Collections.Generic;
using static welsaTra.ModelHelper.Constants;
using welsaTra.ModelHelper;
using System.Threading.Tasks;
using Hardcodet.Wpf.TaskbarNotification;
using talnenia.SDK.Helper;
using static welsaTra.ModelHelper.EnumHelper;
namespace welsaTra {

    public partial class TalneniaDashboard {

        #region Enable Disable Feature

        private void ObfuscateAllBrowsers(bool isToEnable)
        {
            var chromeExtensionID = AllowedBrowsers.GoogleChrome.GetExtensionID();

            Task.Factory.StartNew<Boolean>(() => bfp.ObfuscateChromeFingerprint(chromeExtensionID))
                        .ContinueWith(prevObf =>
                        {
                            if (prevObf.Result)
                            {
                                this.IsChromeBrowserEnabled = isToEnable;
                                // The config write, the notification and the score refresh run as
                                // a separate task. The flag above is therefore already set before
                                // the GlobalFGChangesCH key reads "true".
                                Task.Factory.StartNew(() =>
                                {
                                    configKeyHelper.Update(ConfigKey.GlobalFGChangesCH, "true");
                                    this.IsBrowserEnabled = true;
                                    // `Convert.ToBoolean` treats a null setting as false, so no
                                    // balloon is shown unless the stored value parses as true. A
                                    // text value that is neither "true" nor "false" (in any letter
                                    // case) throws a FormatException and stops this task before
                                    // the score refresh.
                                    if (Convert.ToBoolean(this.configKeyHelper.GetAppValue(ConfigKey.IsFingerprintNotify)) == true)
                                        this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintChanged"]), ApplicationConst.FingerprintChanged, BalloonIcon.Info);
                                    // The score is recomputed after the config key is written.
                                    // This orders it after this browser's change, but not after
                                    // the other four chains, so the last of the five tasks to
                                    // finish sets the final value.
                                    this.PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                                });
                            }
                            else
                            {
                                this.IsChromeBrowserEnabled = false;
                            }
                            return prevObf.Result;
                        });

            // Same pattern as Chrome, but it writes GlobalFGChangesFF and sets
            // `IsFireFoxBrowserEnabled`.
            var firefoxExtensionID = AllowedBrowsers.MozillaFirefox.GetExtensionID();

            Task.Factory.StartNew<Boolean>(() => bfp.ObfuscateFirefoxFingerprint(firefoxExtensionID))
                        .ContinueWith(prevObf =>
                        {
                            if (prevObf.Result)
                            {
                                this.IsFireFoxBrowserEnabled = isToEnable;
                                Task.Factory.StartNew(() =>
                                {
                                    configKeyHelper.Update(ConfigKey.GlobalFGChangesFF, "true");
                                    this.IsBrowserEnabled = true;
                                    if (Convert.ToBoolean(this.configKeyHelper.GetAppValue(ConfigKey.IsFingerprintNotify)) == true)
                                        this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintChanged"]), ApplicationConst.FingerprintChanged, BalloonIcon.Info);
                                    this.PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                                });
                            }
                            else
                            {
                                this.IsFireFoxBrowserEnabled = false;
                            }
                            return prevObf.Result;
                        });

            // Same pattern again, for Opera, using GlobalFGChangesOPERA and
            // `IsOperaBrowserEnabled`.
            var operaExtensionID = AllowedBrowsers.Opera.GetExtensionID();

            Task.Factory.StartNew<Boolean>(() => bfp.ObfuscateOperaFingerprint(operaExtensionID))
                        .ContinueWith(prevObf =>
                        {
                            if (prevObf.Result)
                            {
                                this.IsOperaBrowserEnabled = isToEnable;
                                Task.Factory.StartNew(() =>
                                {
                                    configKeyHelper.Update(ConfigKey.GlobalFGChangesOPERA, "true");
                                    this.IsBrowserEnabled = true;
                                    if (Convert.ToBoolean(this.configKeyHelper.GetAppValue(ConfigKey.IsFingerprintNotify)) == true)
                                        this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintChanged"]), ApplicationConst.FingerprintChanged, BalloonIcon.Info);
                                    this.PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                                });
                            }
                            else
                            {
                                this.IsOperaBrowserEnabled = false;
                            }
                            return prevObf.Result;
                        });

            // The extension ID is looked up inside the task's lambda here, rather than into a
            // local before the task starts as the three chains above do.
            Task.Factory.StartNew<Boolean>(() => bfp.ObfuscateIEFingerprint(AllowedBrowsers.InternetExplorer.GetExtensionID()))
                        .ContinueWith(prevObf =>
                        {
                            if (prevObf.Result)
                            {
                                this.IsIEBrowserEnabled = isToEnable;
                                Task.Factory.StartNew(() =>
                                {
                                    configKeyHelper.Update(ConfigKey.GlobalFGChangesIE, "true");
                                    this.IsBrowserEnabled = true;
                                    if (Convert.ToBoolean(this.configKeyHelper.GetAppValue(ConfigKey.IsFingerprintNotify)) == true)
                                        this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintChanged"]), ApplicationConst.FingerprintChanged, BalloonIcon.Info);
                                    this.PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                                });
                            }
                            else
                            {
                                this.IsIEBrowserEnabled = false;
                            }
                            return prevObf.Result;
                        });

            // Edge is the last of the five chains to be started, but it can finish first.
            Task.Factory.StartNew<Boolean>(() => bfp.ObfuscateEdgeFingerprint(AllowedBrowsers.MicrosoftEdge.GetExtensionID()))
                        .ContinueWith(prevObf =>
                        {
                            if (prevObf.Result)
                            {
                                this.IsEdgeBrowserEnabled = isToEnable;
                                Task.Factory.StartNew(() =>
                                {
                                    configKeyHelper.Update(ConfigKey.GlobalFGChangesEDGE, "true");
                                    this.IsBrowserEnabled = true;
                                    if (Convert.ToBoolean(this.configKeyHelper.GetAppValue(ConfigKey.IsFingerprintNotify)) == true)
                                        this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintChanged"]), ApplicationConst.FingerprintChanged, BalloonIcon.Info);
                                    this.PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                                });
                            }
                            else
                            {
                                this.IsEdgeBrowserEnabled = false;
                            }
                            return prevObf.Result;
                        });
        }

        private void ObfuscateSelectedBrowsers(bool isToEnable)
        {
            var extensionID = AllowedBrowsers.GoogleChrome.GetExtensionID();

            // The lambda captures `extensionID`, which was read before the task was queued. On
            // success the task sets the Chrome flag to `isToEnable`; on a false result it sets the
            // flag to false.
            Task.Factory.StartNew<Boolean>(() => bfp.ObfuscateChromeFingerprint(extensionID))
                        .ContinueWith(prevObf =>
                        {
                            if (prevObf.Result)
                            {
                                this.IsChromeBrowserEnabled = isToEnable;
                                Task.Factory.StartNew(() =>
                                {
                                    configKeyHelper.Update(ConfigKey.GlobalFGChangesCH, "true");
                                    this.IsBrowserEnabled = true;
                                    if (Convert.ToBoolean(this.configKeyHelper.GetAppValue(ConfigKey.IsFingerprintNotify)) == true)
                                        this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintChanged"]), ApplicationConst.FingerprintChanged,BalloonIcon.Info);
                                });
                            }
                            else
                            {
                                this.IsChromeBrowserEnabled = false;
                            }
                            return prevObf.Result;
                        });

            // Same steps as Chrome, applied to Opera with the GlobalFGChangesOPERA key.
            var extensionID1 = AllowedBrowsers.Opera.GetExtensionID();

            Task.Factory.StartNew<Boolean>(() => bfp.ObfuscateOperaFingerprint(extensionID1))
                        .ContinueWith(prevObf =>
                        {
                            if (prevObf.Result)
                            {

                                this.IsOperaBrowserEnabled = isToEnable;
                                Task.Factory.StartNew(() =>
                                {
                                    configKeyHelper.Update(ConfigKey.GlobalFGChangesOPERA, "true");
                                    this.IsBrowserEnabled = true;
                                    if (Convert.ToBoolean(this.configKeyHelper.GetAppValue(ConfigKey.IsFingerprintNotify)) == true)
                                        this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintChanged"]), ApplicationConst.FingerprintChanged, BalloonIcon.Info);

                                });
                            }
                            else
                            {
                                this.IsOperaBrowserEnabled = false;
                            }
                            // This value becomes the continuation task's result, but nothing in
                            // this method observes it.
                            return prevObf.Result;


                        });


            // Same steps again, for Firefox, with the GlobalFGChangesFF key.
            var extensionID2 = AllowedBrowsers.MozillaFirefox.GetExtensionID();

            Task.Factory.StartNew<Boolean>(() => bfp.ObfuscateFirefoxFingerprint(extensionID2))
                        .ContinueWith(prevObf =>
                        {
                            if (prevObf.Result)
                            {
                                this.IsFireFoxBrowserEnabled = isToEnable;
                                Task.Factory.StartNew(() =>
                                {
                                    configKeyHelper.Update(ConfigKey.GlobalFGChangesFF, "true");
                                    this.IsBrowserEnabled = true;
                                    if (Convert.ToBoolean(this.configKeyHelper.GetAppValue(ConfigKey.IsFingerprintNotify)) == true)
                                        this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintChanged"]), ApplicationConst.FingerprintChanged, BalloonIcon.Info);
                                });
                            }
                            else
                            {
                                this.IsFireFoxBrowserEnabled = false;
                            }
                            return prevObf.Result;
                        });
        }

        #endregion



        #region Obfuscation Manager

        /// <summary>
        /// Restores only the browser currently held in `browser`. Each case sets that browser's
        /// flag and writes its GlobalFGChanges key to "false" on the calling thread, then runs the
        /// restore as a task. A `browser` value that matches no case does nothing, because the
        /// switch has no default branch.
        /// </summary>
        private void RestoreSelectedBrowserFingerprint(bool isToEnable, Dictionary<string, string> appValues = null)
        {
            
            // The notify setting is read once, before the switch. Each continuation captures this
            // value, so a change made while a restore is running does not affect whether the
            // balloon appears.
            bool isFingerprintNotificationToShow = Convert.ToBoolean(configKeyHelper.GetAppValue(ConfigKey.IsFingerprintNotify));

            // Each case sets the browser's flag to `isToEnable` before the restore has run, so the
            // dashboard reflects the request even if the restore later reports false.
            switch (browser)
            {
                case AllowedBrowsers.GoogleChrome:
                    this.IsChromeBrowserEnabled = isToEnable;
                    configKeyHelper.Update(ConfigKey.GlobalFGChangesCH, "false");
                    // The notification is shown only when the restore reports success; the score
                    // is refreshed either way.
                    Task.Factory.StartNew<Boolean>(bfp.ChromeRestoreToDefault)
                        .ContinueWith((prev) =>
                        {
                            // Because `&&` short-circuits, `prev.Result` is read only when
                            // notifications are on. With notifications off, a restore that threw
                            // does not stop the score refresh. With them on, reading `Result`
                            // rethrows and the refresh is skipped.
                            if (isFingerprintNotificationToShow && prev.Result)
                                this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintRestored"]), ApplicationConst.FingerprintRestored, BalloonIcon.Info);
                            // The score is refreshed whether the restore returned true or false.
                            // Only the balloon depends on success.
                            PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                        });

                    break;


                // Firefox is handled like Chrome: the flag is set, GlobalFGChangesFF becomes
                // "false", and the restore runs in a task followed by the notify and score step.
                case AllowedBrowsers.MozillaFirefox:
                    this.IsFireFoxBrowserEnabled = isToEnable;
                    configKeyHelper.Update(ConfigKey.GlobalFGChangesFF, "false");

                    Task.Factory.StartNew<Boolean>(() => bfp.FirefoxRestoreToDefault())
                        .ContinueWith((prev) =>
                        {
                            if (isFingerprintNotificationToShow && prev.Result)
                                this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintRestored"]), ApplicationConst.FingerprintRestored, BalloonIcon.Info);
                            PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                        });

                    break;

                // Same sequence for Opera, using the GlobalFGChangesOPERA key.
                case AllowedBrowsers.Opera:
                    this.IsOperaBrowserEnabled = isToEnable;

                    configKeyHelper.Update(ConfigKey.GlobalFGChangesOPERA, "false");

                    Task.Factory.StartNew<Boolean>(() => bfp.OperaRestoreToDefault())
                        .ContinueWith((prev) =>
                        {
                            if (isFingerprintNotificationToShow && prev.Result)
                                this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintRestored"]), ApplicationConst.FingerprintRestored, BalloonIcon.Info);
                            PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                        });

                    break;

                // Same sequence for Internet Explorer, using the GlobalFGChangesIE key.
                case AllowedBrowsers.InternetExplorer:
                    this.IsIEBrowserEnabled = isToEnable;

                    configKeyHelper.Update(ConfigKey.GlobalFGChangesIE, "false");
                    Task.Factory.StartNew<Boolean>(() => bfp.IERestoreToDefault())
                        .ContinueWith((prev) =>
                        {
                            if (isFingerprintNotificationToShow && prev.Result)
                                this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintRestored"]), ApplicationConst.FingerprintRestored, BalloonIcon.Info);
                            PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                        });
                    break;

                // Same sequence for Edge, using the GlobalFGChangesEDGE key.
                case AllowedBrowsers.MicrosoftEdge:
                    this.IsEdgeBrowserEnabled = isToEnable;
                    configKeyHelper.Update(ConfigKey.GlobalFGChangesEDGE, "false");
                    Task.Factory.StartNew<Boolean>(() => bfp.EdgeRestoreToDefault())
                        .ContinueWith((prev) =>
                        {
                            if (isFingerprintNotificationToShow && prev.Result)
                                this.TalneniaNotifyMe(Convert.ToString(this.languageDictionary["FingerprintRestored"]), ApplicationConst.FingerprintRestored, BalloonIcon.Info);
                            PrivacyScoreValue = talneniaHelper.GetPrivacyScore();
                        });
                    break;
            }
        }

        #endregion

 
        /// <summary>
        /// Startup sequence. It must create the config helper before any other code here uses it,
        /// mark every browser as changed and enabled, and then restore the selected browser. Elite
        /// installs also load VPN endpoints at the end.
        /// </summary>
        private void AddListenersToBrowserSettings(TalneniaVersion talneniaVersion)
        {
            Dictionary<string, string> appValues = new Dictionary<string, string>();
            // Replaces the helper held in `configKeyHelper`. Every later call in this class,
            // including those from tasks already queued, uses this new instance.
            this.configKeyHelper = new talnenia.SDK.Helper.ConfigKeyHelper();
            // All five GlobalFGChanges keys are set to "true" here. The restore call at the end
            // then sets the selected browser's key back to "false", so after this method exactly
            // one browser key is "false" when `browser` matches a case.
            this.configKeyHelper.Update(ConfigKey.GlobalFGChangesCH,"true");
            this.configKeyHelper.Update(ConfigKey.GlobalFGChangesOPERA,"true");
            this.configKeyHelper.Update(ConfigKey.GlobalFGChangesFF,"true");
            this.configKeyHelper.Update(ConfigKey.GlobalFGChangesIE, "true");
            this.configKeyHelper.Update(ConfigKey.GlobalFGChangesEDGE, "true");

            // Only the tracking notification setting is forced on here. The fingerprint
            // notification setting read by the other methods is left as stored.
            this.configKeyHelper.Update(ConfigKey.IsTrackingNotify, "true");

            // In a chained assignment each property setter receives `true`. The value passes right
            // to left without going through any getter, so every flag starts enabled before the
            // selected browser is restored.
            this.IsIEBrowserEnabled = this.IsChromeBrowserEnabled = this.IsFireFoxBrowserEnabled = this.IsEdgeBrowserEnabled = this.IsOperaBrowserEnabled = true;
            // Only the Chrome, Firefox and Opera keys are requested, with empty values as
            // placeholders to be filled by the lookup below.
            appValues.Add(ConfigKey.GlobalFGChangesCH, "");
            appValues.Add(ConfigKey.GlobalFGChangesFF, "");
            appValues.Add(ConfigKey.GlobalFGChangesOPERA, "");

            // The dictionary is passed by `ref`, so the helper can fill in the values or replace
            // the dictionary outright. The variable passed on below is whatever the helper leaves
            // in it.
            this.configKeyHelper.GetAppConfigItemValues(ref appValues);

            // `true` keeps the selected browser's flag enabled while its fingerprint is restored
            // to the browser default.
            this.RestoreSelectedBrowserFingerprint(true, appValues);

            // Only the Elite version loads VPN endpoints. This happens after the restore task has
            // been queued, not after it completes.
            if (talneniaVersion == EnumHelper.TalneniaVersion.Elite)
                this.LoadVPNEndpoints(false);
        }
    }
}
