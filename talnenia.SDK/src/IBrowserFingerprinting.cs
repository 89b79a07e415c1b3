/*
 * Declares the browser-facing contract. It covers clearing stored data for five browsers, changing
 * and restoring their fingerprints, and checking installs and extensions. It also starts and stops
 * a filter, and reads back tracking attempts and fingerprint changes.
 */
using System.Collections.Generic;
using talnenia.SDK.Model;

namespace talnenia.SDK
{
    /// <summary>
    /// The PG browser SDK: clearing browsing data, fingerprint protection, browser and extension
    /// checks, the tracking filter and the reports.
    /// </summary>
    public interface IBrowserFingerprinting
    {
        /// <summary>
        /// attributes picks what to clear; several BrowserAttribute names share a value, so either
        /// spelling selects the same data.
        /// </summary>
        bool ClearChromeHistoryAndStoredData(List<BrowserAttribute> attributes);
        bool ClearFirefoxHistoryAndStoredData(List<BrowserAttribute> attributes);
        bool ClearOperaHistoryAndStoredData(List<BrowserAttribute> attributes);
        bool ClearIEHistoryAndStoredData(List<BrowserAttribute> attributes);
        bool ClearEdgeHistoryAndStoredData(List<BrowserAttribute> attributes);
        bool ObfuscateChromeFingerprint(string extensionId);
        bool ObfuscateFirefoxFingerprint(string extensionId);
        bool ObfuscateOperaFingerprint(string extensionId);
        bool ObfuscateIEFingerprint(string extensionId);
        bool ObfuscateEdgeFingerprint(string extensionId);
        bool ChromeRestoreToDefault();
        bool FirefoxRestoreToDefault();
        bool OperaRestoreToDefault();
        bool IERestoreToDefault();
        bool EdgeRestoreToDefault();
        bool FontsRestoreToDefault();
        bool IsChromeBrowserInstalled();
        bool IsFirefoxBrowserInstalled();
        bool IsOperaBrowserInstalled();
        bool IsIEBrowserInstalled();
        bool IsMicrosoftEdgeBrowserInstalled();
        bool IsChromeExtensionEnabled(string extensionId);
        bool IsOperaExtensionEnabled(string extensionId);
        bool IsFirefoxExtensionEnabled(string extensionId);
        bool RunTalneniaFilter();
        bool StopTalneniaFilter();
        /// <summary>
        /// Each TrackingDetails carries the EllaLioEntries columns: Url, time, category, score,
        /// blocked flag and browser.
        /// </summary>
        List<TrackingDetails> GetPotentialTrackingAttempts(int max);
        List<ObfuscationDetails> GetFingerprintChanges(int max);
        string GetMachineConfiguration();
    }
}
