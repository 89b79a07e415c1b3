/*
 * Clears the current user's browsing traces for four browsers, with one private method per
 * browser, each driven by a list of BrowserAttribute values that picks which kinds of data to
 * remove. Each method first resolves its data roots. It then loops over the list and maps each
 * attribute to fixed file or folder paths, which it hands to DeleteFolderAndFile or to the cookie
 * and places-database helpers. A per-attribute try keeps one failure from stopping the rest. The
 * HTTPCookies case in every method also writes a CookiesLastCleared timestamp through
 * ConfigKeyHelper. After the loop, each method raises a TotalCookieClears value under the current
 * user's registry hive once per call if either cookie attribute was chosen; two steps in
 * ClearEdgeHistory also start a Windows clearing routine through rundll32 and wait for it.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using talnenia.SDK.Helper;
using talnenia.SDK.Model;

namespace talnenia.SDK
{
    /// <summary>
    /// Functionality for BrowserFingerprinting
    /// </summary>
    public partial class BrowserFingerprinting : IBrowserFingerprinting
    {
        //Edge and IE -- clearing cookies and caches
        private void ClearEdgeHistory(List<BrowserAttribute> Attributes)
        {
            // Clears the selected traces for Edge and Internet Explorer one attribute at a time,
            // then raises the cookie-clear counter. Exceptions are logged and never reach the
            // caller.
            try
            {
                // Only the Recent folder path uses this helper root; the other roots come straight
                // from environment variables.
                string LocalAppData = Helper.Helper.GetLocalAppDataPath();
                // Windows looks up environment variables without regard to case, so this reads the
                // same value as "localappdata" in the other methods. An unset variable returns
                // null, which the string concatenations below treat as an empty string.
                string folderPath = Environment.GetEnvironmentVariable("LocalAppData");
                // Roaming root. In this method only the FlashCookies case uses it.
                string folderRoaming = Environment.GetEnvironmentVariable("appdata");
                // Package data folder under the LocalAppData environment path; most Edge paths
                // below are built from it.
                string linkPath = folderPath + "\\Packages" + "\\Microsoft.MicrosoftEdge_8wekyb3d8bbwe";
                // A shared scratch variable. Every step assigns a full path to it just before the
                // call that uses it, so no value carries over from one case or attribute to the
                // next.
                string strFolderPath1 = string.Empty;
                bool historyCleared = false;
                // One instance serves the whole loop. Only the HTTPCookies case calls it.
                ConfigKeyHelper key = new ConfigKeyHelper();
                // A null list throws here and is caught by the outer catch. An empty list goes
                // straight to the counter check, which then does nothing.
                foreach (BrowserAttribute attr in Attributes)
                {
                    //Here call delete per attr
                    try
                    {
                        // Each attribute has its own try. A failure on one attribute is logged
                        // (only with debugLogging) and the loop goes on with the next.
                        switch (attr)
                        {
                            case BrowserAttribute.AddressBarHistory:
                            case BrowserAttribute.WebsiteHistory:
                            case BrowserAttribute.Autocomplete:
                                // AddressBarHistory, WebsiteHistory and Autocomplete share this
                                // block. historyCleared makes it run only once per call when several
                                // of them, or duplicates, are in the list.
                                if (!historyCleared)
                                {
                                    // Resolved through Environment.GetFolderPath rather than the
                                    // environment variables, so this path follows the shell's own
                                    // History location even when it sits elsewhere.
                                    DeleteFolderAndFile(Environment.GetFolderPath(Environment.SpecialFolder.History), true);
                                    // Starts the Windows internet-options clearing entry point in
                                    // a separate rundll32 process. If Process.Start throws, the
                                    // per-attribute catch takes the exception and none of the
                                    // folder deletions below run for this attribute.
                                    Process clearHistoryProcess = Process.Start("rundll32.exe", "InetCpl.cpl,ClearMyTracksByProcess 1");
                                    // Blocks until the external process exits, so the folder
                                    // deletions that follow do not run while it is still working.
                                    clearHistoryProcess.WaitForExit();
                                    // From here on, paths are built by plain concatenation onto
                                    // the environment roots. An exception from any one
                                    // DeleteFolderAndFile call ends the block early, and the paths
                                    // after it are not reached for this attribute.
                                    strFolderPath1 = folderPath + "\\Microsoft" + "\\WebsiteCache";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    // The history.ie5 folder under the local Windows History
                                    // directory. It is separate from the special-folder History
                                    // deleted at the start of the block.
                                    strFolderPath1 = folderPath + "\\Microsoft" + "\\Windows" + "\\History" + "\\history.ie5";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    // Every linkPath-based path assumes the package folder sits
                                    // directly under the LocalAppData environment path. Only a
                                    // package at that location is targeted.
                                    strFolderPath1 = linkPath + "\\AppData" + "\\User" + "\\Default" + "\\Indexed DB" + "\\";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    strFolderPath1 = linkPath + "\\AC" + "\\MicrosoftEdge" + "\\User" + "\\Default" + "\\Recovery" + "\\Active";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    strFolderPath1 = linkPath + "\\AC" + "\\MicrosoftEdge" + "\\User" + "\\Default" + "\\ImageStore";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    // The #!001 and #!002 subfolders are handled as a pair
                                    // throughout this method. Each store listed for one is also
                                    // listed for the other, and for several stores the plain AC
                                    // folder is listed as well.
                                    strFolderPath1 = linkPath + "\\AC" + "\\#!001" + "\\MicrosoftEdge" + "\\User" + "\\Default" + "\\DOMStore";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    strFolderPath1 = linkPath + "\\AC" + "\\#!002" + "\\MicrosoftEdge" + "\\User" + "\\Default" + "\\DOMStore";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    strFolderPath1 = linkPath + "\\AC" + "\\#!001" + "\\MicrosoftEdge" + "\\History";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    strFolderPath1 = linkPath + "\\AC" + "\\#!002" + "\\MicrosoftEdge" + "\\History";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    strFolderPath1 = linkPath + "\\AC" + "\\MicrosoftEdge" + "\\History";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    strFolderPath1 = linkPath + "\\AC" + "\\MicrosoftEdge" + "\\User" + "\\Default" + "\\Recovery" + "\\Active";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    // Set only after every step above has returned. If the block
                                    // fails partway through, a later history attribute in the same
                                    // list runs the whole block again.
                                    historyCleared = true;
                                }
                                break;
                            // This case has no run-once flag, so a duplicate BrowserCache entry
                            // repeats every deletion in it.
                            case BrowserAttribute.BrowserCache:
                                // InternetCache comes from the shell special folder. The other
                                // cache paths sit under the package folder or, for WebCache,
                                // directly under the LocalAppData environment root.
                                DeleteFolderAndFile(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache), true);
                                strFolderPath1 = linkPath + "\\AC" + "\\#!001" + "\\MicrosoftEdge" + "\\Cache";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = linkPath + "\\AC" + "\\#!002" + "\\MicrosoftEdge" + "\\Cache";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = linkPath + "\\AC" + "\\#!001" + "\\MicrosoftEdge" + "\\User" + "\\Default" + "\\AppCache";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = linkPath + "\\AC" + "\\#!002" + "\\MicrosoftEdge" + "\\User" + "\\Default" + "\\AppCache";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = linkPath + "\\AC" + "\\MicrosoftEdge" + "\\Cache";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = linkPath + "\\AC" + "\\MicrosoftEdge" + "\\User" + "\\Default" + "\\DOMStore";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = folderPath + "\\Microsoft" + "\\Windows" + "\\WebCache";
                                DeleteFolderAndFile(strFolderPath1, true);
                                break;
                            // Both paths hang off the roaming environment root rather than a
                            // browser folder. They name the same shared folders that the other
                            // methods' FlashCookies cases reach through their own roots.
                            case BrowserAttribute.FlashCookies:
                                strFolderPath1 = folderRoaming + "\\Macromedia" + "\\Flash Player" + "\\#SharedObjects";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = folderRoaming + "\\Macromedia" + "\\Flash Player" + "\\macromedia.com";
                                DeleteFolderAndFile(strFolderPath1, true);
                                break;
                            case BrowserAttribute.HTTPCookies:
                                // Every cookie path in this case goes through
                                // DeleteFolderAndFileIE. All other cases in this method use
                                // DeleteFolderAndFile.
                                DeleteFolderAndFileIE(Environment.GetFolderPath(Environment.SpecialFolder.Cookies), true);
                                 strFolderPath1 = linkPath + "\\AC" + "\\#!001" + "\\MicrosoftEdge" + "\\Cookies";
                                 DeleteFolderAndFileIE(strFolderPath1, true);
                                 strFolderPath1 = linkPath + "\\AC" + "\\#!002" + "\\MicrosoftEdge" + "\\Cookies";
                                 DeleteFolderAndFileIE(strFolderPath1, true);
                                 strFolderPath1 = linkPath + "\\AC" + "\\MicrosoftEdge" + "\\Cookies";
                                 DeleteFolderAndFileIE(strFolderPath1, true);
                                 // The history block also deletes the #!001 and #!002 DOMStore
                                 // folders, so choosing HTTPCookies together with a history
                                 // attribute deletes them twice.
                                 strFolderPath1 = linkPath + "\\AC" + "\\#!001" + "\\MicrosoftEdge" + "\\User" + "\\Default" + "\\DOMStore";
                                 DeleteFolderAndFileIE(strFolderPath1, true);
                                 strFolderPath1 = linkPath + "\\AC" + "\\#!002" + "\\MicrosoftEdge" + "\\User" + "\\Default" + "\\DOMStore";
                                 DeleteFolderAndFileIE(strFolderPath1, true);
                                // Stored with the invariant culture so the timestamp reads back
                                // the same under any user locale, in month/day/year order with a
                                // 24-hour time.
                                key.Update("CookiesLastCleared", DateTime.Now.ToString(CultureInfo.InvariantCulture)); 
                                break;
                            case BrowserAttribute.MicrosoftSilverlight:
                                // Built from the LocalAppData environment path. Its parent is the
                                // AppData folder and LocalLow is a sibling of Local, so
                                // ...\AppData\Local gives
                                // ...\AppData\LocalLow\Microsoft\Silverlight\is. A null
                                // environment value makes Directory.GetParent throw, and the
                                // per-attribute catch takes that exception.
                                string strFolderMS = Directory.GetParent(folderPath).FullName + "\\LocalLow" + "\\Microsoft" + "\\Silverlight" + "\\is";
                                DeleteFolderAndFile(strFolderMS, true);                                
                                break;
                            // This case uses three sources: the environment root for Temporary
                            // Internet Files, the helper root's parent for Recent, and the
                            // rundll32 routine for the rest.
                            case BrowserAttribute.TemporaryInternetFiles:
                                strFolderPath1 = folderPath + "\\Microsoft" + "\\Windows" + "\\Temporary Internet Files";
                                DeleteFolderAndFile(strFolderPath1, true);
                                // The parent of the local folder is the AppData folder, so for
                                // example ...\AppData\Local becomes
                                // ...\AppData\Roaming\Microsoft\Windows\Recent.
                                strFolderPath1 = Directory.GetParent(LocalAppData).FullName + "\\Roaming" + "\\Microsoft" + "\\Windows" + "\\Recent"; DeleteFolderAndFile(strFolderPath1, true);                                
                                // The history block above starts the same process, so selecting
                                // both runs it twice.
                                Process clearTempFilesProcess = Process.Start("rundll32.exe", "InetCpl.cpl,ClearMyTracksByProcess 8");
                                // Waiting keeps the loop from moving on to the next attribute
                                // while the clearing process still runs. A process that never
                                // exits blocks the whole call.
                                clearTempFilesProcess.WaitForExit();
                                break;
                        }
                    }
                    catch (Exception ex) { if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearEdgeHistory => switch (attr)"); }
                }
                //Update TotalCookieClears count.
                try
                {
                    // Runs after the loop, so the counter rises once per call even when both
                    // HTTPCookies and FlashCookies are selected. It also rises when a cookie
                    // deletion above failed.
                    if (Attributes.Contains(BrowserAttribute.HTTPCookies) || Attributes.Contains(BrowserAttribute.FlashCookies))
                    {
                        // The counter lives in the current user's hive, so each Windows user
                        // account keeps its own count.
                        RegistryKey userRoot = Registry.CurrentUser;
                        // OpenSubKey returns null when the key does not exist. The next line then
                        // throws and the count is skipped; the catch below keeps that from ending
                        // the method.
                        RegistryKey uninstallRootKey = userRoot.OpenSubKey(StringConstants.RegistryPath.UninstallTalneniaTimeVersionPath, true);
                        // Convert.ToInt32 turns a missing value (null) into 0, so the first
                        // recorded clear stores 1. A non-numeric string throws FormatException,
                        // which the catch below takes, and the count stays unchanged.
                        int TotalCookieClears = Convert.ToInt32(uninstallRootKey.GetValue("TotalCookieClears"));
                        // A negative stored value is left as it is rather than incremented.
                        if (TotalCookieClears >= 0)
                        {
                            // In C#'s default unchecked context, 2147483647 + 1 wraps to
                            // -2147483648. That stored value then fails the >= 0 test on every
                            // later call and stays as it is.
                            TotalCookieClears += 1;
                            // Written back as a string, so a stored "4" becomes "5".
                            uninstallRootKey.SetValue("TotalCookieClears", TotalCookieClears.ToString());
                        }
                        uninstallRootKey.Close();
                    }

                }
                catch (Exception ex)
                {
                    // Inner failures are logged only with debugLogging. When it is off, a missing
                    // registry key or a non-numeric stored count leaves no record.
                    if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearEdgeHistory => Attributes");
                }
            }
            catch (Exception ex)
            {
                // This outer catch logs whether or not debugLogging is on, unlike the Opera and
                // Firefox methods.
                Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearEdgeHistory");
            }
        }

        //Google Chrome
        private void ClearChromeHistory(List<BrowserAttribute> Attributes)
        {
            // Same pattern as the Edge method: per-attribute deletions in the Default profile
            // under the local application data root, then the counter update. Nothing is thrown to
            // the caller.
            try
            {
                // Root for every Chrome profile path in the cases below. Two paths read their own
                // roots instead: the Silverlight case reads the environment, and the post-loop
                // History delete uses the shell folder.
                string LocalAppData = Helper.Helper.GetLocalAppDataPath();
                string strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Cache";
                // When the resolved root contains "Local Settings", browser data is looked for
                // under its "Application Data" subfolder. strFolderPath above was built before
                // this and keeps the unadjusted root until a case reassigns it.
                if (LocalAppData.Contains("Local Settings"))
                {
                    // Path.Combine returns the subfolder with a trailing separator, for example
                    // ...\Local Settings\Application Data\. Each suffix below then starts with
                    // another backslash.
                    LocalAppData = Path.Combine(LocalAppData, "Application Data\\");
                }
                // Only the HTTPCookies case below uses this instance.
                ConfigKeyHelper key = new ConfigKeyHelper();
                // A duplicate entry in Attributes runs its case again, because this method has no
                // run-once flag.
                foreach (BrowserAttribute attr in Attributes)
                {
                    //Here call delete per attr
                    try
                    {
                        // An attribute value with no matching case falls through the switch and
                        // has no effect.
                        switch (attr)
                        {
                            // Deletes the history database, its journal, and the session, tab,
                            // top-sites and shortcut files of the Default profile. Most of these
                            // are listed again under WebsiteHistory, so selecting both attributes
                            // deletes them twice.
                            case BrowserAttribute.AddressBarHistory:
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\History Provider Cache";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\History";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\History-journal";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Top Sites";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\TopSites.json";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Top Sites-journal";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Current Session";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Current Tabs";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Shortcuts";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Shortcuts-journal";
                                DeleteFolderAndFile(strFolderPath, false);
                                break;
                            case BrowserAttribute.Autocomplete:
                                // Deletes the Login Data and Web Data files and the Web Data
                                // journal from the Default profile.
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Login Data";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Login Data-journal";
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Web Data";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Web Data-journal";
                                DeleteFolderAndFile(strFolderPath, false);

                                // Creates a GoogleChrome instance and calls its GetHistory after
                                // the deletions. Nothing it returns is kept here.
                                new GoogleChrome().GetHistory();
                                break;
                            case BrowserAttribute.BrowserCache:
                                // Deletes whatever strFolderPath holds at this moment. That is the
                                // initial Cache path only if no earlier attribute in this call
                                // reassigned it.
                                DeleteFolderAndFile(strFolderPath, true);
                                DeleteFolderAndFile(strFolderPath, true);
                                // Deletes Cache again by its full path, so this case reaches the
                                // Cache folder whatever strFolderPath held when the case began.
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Cache";
                                DeleteFolderAndFile(strFolderPath, true);
                                // The remaining folders are application cache, history provider
                                // cache, IndexedDB, Local Storage and Pepper Data. The
                                // TemporaryInternetFiles case also deletes Local Storage.
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Application Cache\\Cache";
                                DeleteFolderAndFile(strFolderPath, true);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\History Provider Cache";
                                DeleteFolderAndFile(strFolderPath, true);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\IndexedDB";
                                DeleteFolderAndFile(strFolderPath, true);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Local Storage";
                                DeleteFolderAndFile(strFolderPath, true);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Pepper Data";
                                DeleteFolderAndFile(strFolderPath, true);
                                break;
                            case BrowserAttribute.FlashCookies:
                                // Clears the plugin shared-objects folder inside the profile
                                // first, then the user-wide roaming folders.
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Pepper Data\\Shockwave Flash\\WritableRoot\\#SharedObjects";
                                DeleteFolderAndFile(strFolderPath, true);
                                // Roaming is reached as a sibling of the local root, for example
                                // ...\AppData\Local becomes ...\AppData\Roaming\Macromedia\Flash
                                // Player.
                                strFolderPath = Directory.GetParent(LocalAppData).FullName + "\\Roaming" + "\\Macromedia" + "\\Flash Player" + "\\#SharedObjects";
                                DeleteFolderAndFile(strFolderPath, true);
                                strFolderPath = Directory.GetParent(LocalAppData).FullName + "\\Roaming" + "\\Macromedia" + "\\Flash Player" + "\\macromedia.com";
                                DeleteFolderAndFile(strFolderPath, true);
                                break;
                            case BrowserAttribute.HTTPCookies:
                                // This journal sits in User Data, one level above the Default
                                // profile, unlike the other paths in this case.
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Safe Browsing Cookies-journal";
                                DeleteFolderAndFile(strFolderPath, false);

                                // ChromeHTTPCookieClear takes no arguments, so it does not receive
                                // the adjusted LocalAppData root computed above.
                                ChromeHTTPCookieClear();
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Cookies-journal";
                                // Skipped when ChromeHTTPCookieClear throws, because the exception
                                // leaves the case before this line.
                                key.Update("CookiesLastCleared", DateTime.Now.ToString(CultureInfo.InvariantCulture));
                                break;
                            case BrowserAttribute.MicrosoftSilverlight:
                                // Read again from the environment rather than taken from
                                // LocalAppData, so the Local Settings adjustment does not apply to
                                // this path.
                                string appDataFolder = Environment.GetEnvironmentVariable("localappdata");
                                // The parent of LocalAppData is the AppData folder, so LocalLow is
                                // its sibling. For example, ...\AppData\Local gives
                                // ...\AppData\LocalLow\Microsoft\Silverlight\is.
                                appDataFolder = Directory.GetParent(appDataFolder).FullName;
                                string strFolderMS = appDataFolder + "\\LocalLow" + "\\Microsoft" + "\\Silverlight" + "\\is";
                                DeleteFolderAndFile(strFolderMS, true);
                                break;
                            // Targets only the web-storage folders of the Default profile. No
                            // shell folder or rundll32 step runs here, unlike the
                            // TemporaryInternetFiles case in ClearEdgeHistory.
                            case BrowserAttribute.TemporaryInternetFiles:
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Local Storage";
                                DeleteFolderAndFile(strFolderPath, true);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Session Storage";
                                DeleteFolderAndFile(strFolderPath, true);
                                break;
                            // Files are deleted one at a time. The list tries both the "Top
                            // Sites.json" and "TopSites.json" spellings and also deletes Login
                            // Data-journal.
                            case BrowserAttribute.WebsiteHistory:
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Current Session";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Current Tabs";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Login Data-journal";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\History-journal";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Favicons-journal";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Top Sites.json";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\TopSites.json";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Top Sites-journal";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\History-journal";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\History";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\History Provider Cache";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Shortcuts";
                                DeleteFolderAndFile(strFolderPath, false);
                                strFolderPath = LocalAppData + "\\Google\\Chrome\\User Data\\Default\\Shortcuts-journal";
                                DeleteFolderAndFile(strFolderPath, false);
                                break;
                        }

                    }
                    catch (Exception ex) { if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearChromeHistory => switch (attr)"); }
                }
                //Update TotalCookieClears count.
                try
                {
                    // Runs after the loop and uses SpecialFolder.LocalApplicationData instead of
                    // the helper's root. The History file at the standard location is targeted
                    // even when the two roots differ.
                    if (Attributes.Contains(BrowserAttribute.WebsiteHistory) || Attributes.Contains(BrowserAttribute.Autocomplete))
                    {
                        string strFolderHistoryPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Google\\Chrome\\User Data\\Default\\History";
                        DeleteFolderAndFile(strFolderHistoryPath, true);
                       
                    }
                     // Same counter rule as the Edge method: one increment per call when either
                     // cookie attribute was chosen.
                     if (Attributes.Contains(BrowserAttribute.HTTPCookies) || Attributes.Contains(BrowserAttribute.FlashCookies))
                    {
                        // Same open, read, increment and write steps as in ClearEdgeHistory, with
                        // the same rules for a missing key, a missing value, a non-numeric value
                        // and a negative value.
                        RegistryKey userRoot = Registry.CurrentUser;
                        RegistryKey uninstallRootKey = userRoot.OpenSubKey(StringConstants.RegistryPath.UninstallTalneniaTimeVersionPath, true);
                        int TotalCookieClears = Convert.ToInt32(uninstallRootKey.GetValue("TotalCookieClears"));
                        if (TotalCookieClears >= 0)
                        {
                            TotalCookieClears += 1;
                            uninstallRootKey.SetValue("TotalCookieClears", TotalCookieClears.ToString());
                        }
                        uninstallRootKey.Close();
                    }
                   
                }
                catch (Exception ex)
                {
                    if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearChromeHistory => Attributes");
                }
            }
            catch (Exception ex)
            {
                // Logged unconditionally, as in ClearEdgeHistory.
                Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearChromeHistory");
            }
        }
        //Opera 
        private void ClearOperaHistory(List<BrowserAttribute> Attributes)
        {
            // Cache folders come from the local profile (userLocal) and the other profile data
            // from the roaming one (userRoaming), both read from environment variables. Failures
            // reaching the outer catch are logged only when debugLogging is on.
            try
            {
                // The helper root only sets the initial strFolderPath1 value. Every deletion below
                // uses the two environment roots instead.
                string LocalAppData = Helper.Helper.GetLocalAppDataPath();
                // History, login, session, storage and plugin data are all taken from the roaming
                // profile under this root.
                string userRoaming = Environment.GetEnvironmentVariable("appdata");
                // Only the Cache and Media Cache folders are built from the local root. The
                // Silverlight case reads the variable again itself.
                string userLocal = Environment.GetEnvironmentVariable("localappdata");
                string strFolderPath = userLocal + "\\Opera Software\\Opera Stable\\Cache";
                // Every case reassigns strFolderPath1 before using it, so this initial value is
                // never deleted.
                string strFolderPath1 = LocalAppData + "\\Opera Software\\Opera Stable\\";
                // Only the HTTPCookies case uses this instance.
                ConfigKeyHelper key = new ConfigKeyHelper();
                // As in ClearChromeHistory, there is no run-once flag, so a duplicate attribute
                // runs its case again.
                foreach (BrowserAttribute attr in Attributes)
                {
                    //Here call delete per attr
                    try
                    {
                        switch (attr)
                        {
                            // Deletes four files from the roaming profile. All four appear again
                            // in the WebsiteHistory case, and History Provider Cache also appears
                            // in BrowserCache.
                            case BrowserAttribute.AddressBarHistory:
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\History";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\History-journal";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\History Provider Cache";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Current Session";
                                DeleteFolderAndFile(strFolderPath1, false);
                                break;
                            // HTTPCookies and WebsiteHistory also delete Login Data and its
                            // journal, so selecting several of these attributes removes the same
                            // files more than once.
                            case BrowserAttribute.Autocomplete:
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Web Data";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Web Data-journal";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Login Data";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Login Data-journal";
                                DeleteFolderAndFile(strFolderPath1, false);
                                break;
                            case BrowserAttribute.BrowserCache:
                                // strFolderPath is changed only in this case and is always left at
                                // the Cache path, so this first call always targets Cache.
                                DeleteFolderAndFile(strFolderPath, true);  
                                strFolderPath = userLocal + "\\Opera Software\\Opera Stable\\Media Cache";
                                DeleteFolderAndFile(strFolderPath, true);
                                strFolderPath = userLocal + "\\Opera Software\\Opera Stable\\Cache";
                                DeleteFolderAndFile(strFolderPath, true);
                                // The last two entries switch to strFolderPath1 and the roaming
                                // root, for Local Storage and History Provider Cache.
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Local Storage";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\History Provider Cache";
                                DeleteFolderAndFile(strFolderPath1, false);
                                break;
                            case BrowserAttribute.FlashCookies:
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Pepper Data\\Shockwave Flash\\WritableRoot\\#SharedObjects";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = userRoaming + "\\Macromedia" + "\\Flash Player" + "\\#SharedObjects";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = userRoaming + "\\Macromedia" + "\\Flash Player" + "\\macromedia.com";
                                DeleteFolderAndFile(strFolderPath1, true);
                                break;
                            // Besides the cookie store handled by OperaHTTPCookieClear, this case
                            // deletes the Current Session and Login Data files. Choosing
                            // HTTPCookies alone therefore also removes Login Data.
                            case BrowserAttribute.HTTPCookies:
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Current Session";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Login Data";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Login Data-journal";
                                DeleteFolderAndFile(strFolderPath1, false);
                                // Takes no path, so it does not receive userRoaming. The location
                                // it works on is fixed inside that method.
                                OperaHTTPCookieClear();
                                // Skipped when OperaHTTPCookieClear throws, since the exception
                                // leaves the case before this line.
                                key.Update("CookiesLastCleared", DateTime.Now.ToString(CultureInfo.InvariantCulture));
                                break;
                            case BrowserAttribute.MicrosoftSilverlight:
                                string appDataFolder = Environment.GetEnvironmentVariable("localappdata");
                                // Same LocalLow derivation as in the Chrome method: the parent of
                                // the local folder, then its LocalLow sibling.
                                appDataFolder = Directory.GetParent(appDataFolder).FullName;
                                string strFolderMS = appDataFolder + "\\LocalLow" + "\\Microsoft" + "\\Silverlight" + "\\is";
                                DeleteFolderAndFile(strFolderMS, true); 
                                break;
                            // Clears web-storage folders from the roaming profile only. The local
                            // root is not touched in this case.
                            case BrowserAttribute.TemporaryInternetFiles:
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Local Storage";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Session Storage";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Session Storage";
                                DeleteFolderAndFile(strFolderPath1, false);
                                break;
                            // The widest history case. Besides the history, login and session
                            // files, it also removes Favicons-journal, Last Session, Local State
                            // and default_partner_content from the roaming profile folder.
                            case BrowserAttribute.WebsiteHistory:
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Current Session";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Login Data";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Login Data-journal";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\History";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\History-journal";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\History Provider Cache";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Favicons-journal";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Last Session";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\Local State";
                                DeleteFolderAndFile(strFolderPath1, false);
                                strFolderPath1 = userRoaming + "\\Opera Software\\Opera Stable\\default_partner_content";
                                DeleteFolderAndFile(strFolderPath1, false);
                                break;
                        }
                    }
                    catch (Exception ex) { if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearOperaHistory => switch (attr)"); }
                }
                //Update TotalCookieClears count.
                try
                {
                    // Same once-per-call counter rule as the other browser methods.
                    if (Attributes.Contains(BrowserAttribute.HTTPCookies) || Attributes.Contains(BrowserAttribute.FlashCookies))
                    {
                        // Same counter steps and edge cases as in ClearEdgeHistory.
                        RegistryKey userRoot = Registry.CurrentUser;
                        RegistryKey uninstallRootKey = userRoot.OpenSubKey(StringConstants.RegistryPath.UninstallTalneniaTimeVersionPath, true);
                        int TotalCookieClears = Convert.ToInt32(uninstallRootKey.GetValue("TotalCookieClears"));
                        if (TotalCookieClears >= 0)
                        {
                            TotalCookieClears += 1;
                            uninstallRootKey.SetValue("TotalCookieClears", TotalCookieClears.ToString());
                        }
                        uninstallRootKey.Close();
                    }
                   
                }
                catch (Exception ex)
                {
                    if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearOperaHistory => Attributes");
                }
            }
            catch (Exception ex)
            {
                if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearOperaHistory");
            }
        }
        //Mozilla Firefox
        private void ClearFirefoxHistory(List<BrowserAttribute> Attributes)
        {
            // The profile folder name comes from ReadFirefoxProfile. Caches are cleared under the
            // local copy (localProfile); databases, session and form data are cleared under the
            // roaming copy (roamingProfile).
            try
            {
                // Supplies the profile entry. Its folder name is reused for both the local and the
                // roaming profile paths below.
                string path = ReadFirefoxProfile();
                // Root for the local profile copy and, through its parent, for the Flash folders
                // in the FlashCookies case.
                string LocalAppData = Helper.Helper.GetLocalAppDataPath();
                // Expects an entry with at least one '/', for example "Profiles/abc.default" gives
                // "abc.default" at index 1. With no '/' the index throws, and a null path throws
                // on Split. Either way the outer catch ends the method with nothing cleared.
                string[] profilePathParts = path.Split('/');
                // Path.Combine inserts the separators, so the local profile becomes
                // <root>\Mozilla\firefox\Profiles\<name>; for example, "Profiles/abc.default"
                // gives <root>\Mozilla\firefox\Profiles\abc.default.
                string mozillaFolder = Path.Combine(LocalAppData, "Mozilla");
                string firefoxFolder = Path.Combine(mozillaFolder, "firefox");
                string profilesFolder = Path.Combine(firefoxFolder, "Profiles");
                // Local-side profile folder, used for the cache, thumbnails and safebrowsing
                // entries below.
                string localProfile = Path.Combine(profilesFolder, profilePathParts[1]);
                string strFolderPath1 = string.Empty;
                // Roaming root from the shell's ApplicationData folder. The same three variables
                // are then reassigned to build the roaming side with the same
                // Mozilla\firefox\Profiles chain.
                string roamingAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                mozillaFolder = Path.Combine(roamingAppData, "Mozilla");
                firefoxFolder = Path.Combine(mozillaFolder, "firefox");
                profilesFolder = Path.Combine(firefoxFolder, "Profiles");
                // Roaming-side profile folder with the same name, used for the SQLite databases
                // and session backups.
                string roamingProfile = Path.Combine(profilesFolder, profilePathParts[1]);
                bool autocompleteCleared = false;
                // Only the HTTPCookies case uses this instance.
                ConfigKeyHelper key = new ConfigKeyHelper();
                // Both profile paths are fixed before the loop. A failure in ReadFirefoxProfile or
                // the split stops the whole method, while a failure inside the loop skips only one
                // attribute.
                foreach (BrowserAttribute attr in Attributes)
                {
                    //Here call delete per attr
                    try
                    {
                        switch (attr)
                        {
                            case BrowserAttribute.AddressBarHistory:
                                // The places database is passed as a SQLite connection string
                                // ("Data Source=" plus the file path), not as a bare path.
                                strFolderPath1 = "Data Source=" + roamingProfile + "\\places.sqlite";
                                // DeleteFFPlacesDB receives the connection string. Autocomplete
                                // and WebsiteHistory pass the same places.sqlite string.
                                DeleteFFPlacesDB(strFolderPath1);
                                strFolderPath1 = roamingProfile + "\\sessionstore-backups";
                                DeleteFolderAndFile(strFolderPath1, true);
                                // Autocomplete, WebsiteHistory and the step after the loop also
                                // delete formhistory.sqlite.
                                strFolderPath1 = roamingProfile + "\\formhistory.sqlite";
                                DeleteFolderAndFile(strFolderPath1,false);
                                break;
                            case BrowserAttribute.Autocomplete:
                                // autocompleteCleared is set only in this case, so it only keeps a
                                // repeated Autocomplete entry from running this block twice.
                                if (!autocompleteCleared)
                                {
                                    // Autocomplete clears the local caches and thumbnails as well
                                    // as the roaming search and form data, so it overlaps both
                                    // BrowserCache and AddressBarHistory.
                                    strFolderPath1 = localProfile + "\\cache2\\";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    strFolderPath1 = localProfile + "\\OfflineCache\\";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    strFolderPath1 = localProfile + "\\startupCache";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    strFolderPath1 = localProfile + "\\thumbnails";
                                    DeleteFolderAndFile(strFolderPath1, true);
                                    strFolderPath1 = "Data Source=" + roamingProfile + "\\places.sqlite";
                                    DeleteFFPlacesDB(strFolderPath1);
                                    // Both search.sqlite and search.json are passed, so either
                                    // file name is covered.
                                    strFolderPath1 = roamingProfile + "\\search.sqlite";
                                    DeleteFolderAndFile(strFolderPath1,false);
                                    strFolderPath1 = roamingProfile + "\\search.json";
                                    DeleteFolderAndFile(strFolderPath1, false);
                                    strFolderPath1 = roamingProfile + "\\formhistory.sqlite";
                                    DeleteFolderAndFile(strFolderPath1, false);
                                    autocompleteCleared = true;
                                }
                                break;
                            // All five folders in this case are on the local side. safebrowsing is
                            // cleared only here.
                            case BrowserAttribute.BrowserCache:
                                strFolderPath1 = localProfile + "\\cache2\\";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = localProfile + "\\OfflineCache\\";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = localProfile + "\\startupCache\\";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = localProfile + "\\thumbnails\\";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = localProfile + "\\safebrowsing\\";
                                DeleteFolderAndFile(strFolderPath1, true);
                                break;
                            case BrowserAttribute.FlashCookies:
                                // Roaming is reached as the sibling of the local root, for example
                                // ...\AppData\Local becomes ...\AppData\Roaming\Macromedia\Flash
                                // Player\#SharedObjects.
                                strFolderPath1 = Directory.GetParent(LocalAppData).FullName + "\\Roaming" + "\\Macromedia" + "\\Flash Player" + "\\#SharedObjects";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = Directory.GetParent(LocalAppData).FullName + "\\Roaming" + "\\Macromedia" + "\\Flash Player" + "\\macromedia.com";
                                DeleteFolderAndFile(strFolderPath1, true);
                                break;
                            case BrowserAttribute.HTTPCookies:
                                // Same connection-string form, here for the cookies database.
                                strFolderPath1 = "Data Source=" + roamingProfile + "\\cookies.sqlite";
                                DeleteFFCookiesDB(strFolderPath1);
                                // Skipped when DeleteFFCookiesDB throws.
                                key.Update("CookiesLastCleared", DateTime.Now.ToString(CultureInfo.InvariantCulture));
                                break;
                            case BrowserAttribute.MicrosoftSilverlight:
                                // Reads the environment variable again rather than using
                                // LocalAppData, the same way as the Chrome and Opera methods.
                                string appDataFolder = Environment.GetEnvironmentVariable("localappdata");
                                // The parent of the local folder. LocalLow is appended below as
                                // its sibling, so ...\AppData\Local gives
                                // ...\AppData\LocalLow\Microsoft\Silverlight\is.
                                appDataFolder = Directory.GetParent(appDataFolder).FullName;
                                string strFolderMS = appDataFolder + "\\LocalLow" + "\\Microsoft" + "\\Silverlight" + "\\is";
                                DeleteFolderAndFile(strFolderMS, true);
                                break;
                            // Uses both sides: thumbnails, cache2 and startupCache come from the
                            // local profile, and sessionstore-backups comes from the roaming one.
                            case BrowserAttribute.TemporaryInternetFiles:
                                strFolderPath1 = localProfile + "\\thumbnails";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = roamingProfile + "\\sessionstore-backups";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = localProfile + "\\cache2\\";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = localProfile + "\\startupCache\\";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = localProfile + "\\thumbnails\\";
                                DeleteFolderAndFile(strFolderPath1, true);
                                break;
                            // Deletes the places database, the form history and the session
                            // backups from the roaming profile.
                            case BrowserAttribute.WebsiteHistory:
                                strFolderPath1 = "Data Source=" + roamingProfile + "\\places.sqlite";
                                DeleteFFPlacesDB(strFolderPath1);
                                strFolderPath1 = roamingProfile + "\\formhistory.sqlite";
                                DeleteFolderAndFile(strFolderPath1, true);
                                strFolderPath1 = roamingProfile + "\\sessionstore-backups";
                                DeleteFolderAndFile(strFolderPath1, true);
                                break;
                        }
                    }
                    catch (Exception ex) { if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearFirefoxHistory => switch (attr)"); }
                }
                //Update TotalCookieClears count.
                try
                {
                    // formhistory.sqlite is deleted again after the loop whenever Autocomplete is
                    // selected, regardless of the autocompleteCleared flag.
                    if (Attributes.Contains(BrowserAttribute.Autocomplete))
                    {
                        strFolderPath1 = roamingProfile + "\\formhistory.sqlite";
                        DeleteFolderAndFile(strFolderPath1, false);
                    }
                    // Same once-per-call counter rule as the other browser methods.
                    if (Attributes.Contains(BrowserAttribute.HTTPCookies) || Attributes.Contains(BrowserAttribute.FlashCookies))
                    {
                        // Same counter steps and edge cases as in ClearEdgeHistory.
                        RegistryKey userRoot = Registry.CurrentUser;
                        RegistryKey uninstallRootKey = userRoot.OpenSubKey(StringConstants.RegistryPath.UninstallTalneniaTimeVersionPath, true);
                        int TotalCookieClears = Convert.ToInt32(uninstallRootKey.GetValue("TotalCookieClears"));
                        if (TotalCookieClears >= 0)
                        {
                            TotalCookieClears += 1;
                            uninstallRootKey.SetValue("TotalCookieClears", TotalCookieClears.ToString());
                        }
                        uninstallRootKey.Close();
                    }
                }
                catch (Exception ex)
                {
                    if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearFirefoxHistory- Update TotalCookieClears count.");
                }
            }
            catch (Exception ex)
            {
                // Logged only when debugLogging is on, so a failure here can pass with no record.
                if (StringConstants.debugLogging) Helper.Helper.WriteLogEntries(ex, "BrowserFingerprinting => ClearFirefoxHistory");
            }
        }
    }
}
