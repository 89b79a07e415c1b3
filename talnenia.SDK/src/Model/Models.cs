using System;

namespace talnenia.SDK.Model
{
    /// <summary>
    /// What to clear. The clear-data popup's names (AddressBar, FlashCookie, HttpCookies,
    /// TempInternetFiles) are the same values as the SDK's.
    /// </summary>
    public enum BrowserAttribute
    {
        AddressBarHistory,
        WebsiteHistory,
        Autocomplete,
        BrowserCache,
        FlashCookies,
        HTTPCookies,
        MicrosoftSilverlight,
        TemporaryInternetFiles,
        AddressBar = AddressBarHistory,
        FlashCookie = FlashCookies,
        HttpCookies = HTTPCookies,
        TempInternetFiles = TemporaryInternetFiles
    }

    /// <summary>
    /// A potential tracking attempt (a row of EllaLioEntries).
    /// </summary>
    public class TrackingDetails
    {
        public long Id { get; set; }
        public string Url { get; set; }
        public DateTime TrackingDateTime { get; set; }
        public string CategoryType { get; set; }
        public string TrackingScore { get; set; }
        public bool isBlocked { get; set; }
        public string BrowserFor { get; set; }
        public string TrackHeader { get; set; }
    }

    /// <summary>
    /// A fingerprint change (a row of UA_Intercept).
    /// </summary>
    public class ObfuscationDetails
    {
        public long Id { get; set; }
        public string BrowserFor { get; set; }
        public DateTime ObfuscatedDateTime { get; set; }
        public string ObfuscationStatus { get; set; }
    }
}
