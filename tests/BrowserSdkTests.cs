/*
 * Exercises BrowserFingerprinting's clearing of Chrome, Firefox and Opera data, the
 * ConfigKeyHelper settings store, and the tracking and fingerprint reports read from that store.
 * Each test lays out browser profile files and SQLite databases under the temporary roots of a
 * TestPlaces, runs an SDK call, and checks the resulting files, row counts and registry values.
 * Row counts come from Count, which opens its own unpooled connection so it sees each file as the
 * SDK left it. Dispose deletes the registry keys the tests write and clears SQLite's connection
 * pools before the temporary folders are removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.Win32;
using talnenia.SDK;
using talnenia.SDK.Helper;
using talnenia.SDK.Model;
using Xunit;

namespace talnenia.Tests
{
    /// <summary>
    /// Browser profiles laid out under a temporary local-data root (the SDK's Windows paths are
    /// read through MONO_IOMAP).
    /// </summary>
    public class BrowserSdkTests : IDisposable
    {
        private readonly TestPlaces places = new TestPlaces();
        private readonly BrowserFingerprinting sdk = new BrowserFingerprinting();
        /// <summary>
        /// A key under HKCU where the SDK keeps the TotalCookieClears counter as a string.
        /// </summary>
        private const string CountKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\PGTimenVersion";

        public void Dispose()
        {
            // The false argument makes the delete do nothing when a test never created the key.
            Registry.CurrentUser.DeleteSubKeyTree(CountKey, false);
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe", false);
            // Pooled connections left open by the SDK would keep the database files in use, so the
            // pools are cleared before places.Dispose removes the folders.
            SqliteConnection.ClearAllPools();
            places.Dispose();
        }

        /// <summary>
        /// Creates any missing parent folders, writes the text (x by default) and returns the path,
        /// so a file can be made and stored in one expression. The name hides System.IO.File inside
        /// this class, which is why the tests spell that class out in full.
        /// </summary>
        private static string File(string path, string text = "x")
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        private static long Count(string path, string table)
        {
            // Pooling is off so the file is released as soon as the using block ends.
            // Microsoft.Data.Sqlite returns COUNT(*) as a long, hence the cast. The table name is
            // joined into the SQL text, and every call passes one of the tests' own fixed table
            // names.
            using (var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString()))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM " + table;
                    return (long)command.ExecuteScalar();
                }
            }
        }

        [Fact]
        public void ClearChrome_RemovesWhatEachAttributeNamesAndCountsCookieClears()
        {
            string profile = Path.Combine(places.LocalAppData, "Google", "Chrome", "User Data", "Default");
            string history = File(Path.Combine(profile, "History"));
            string cache = File(Path.Combine(profile, "Cache", "data_0"));
            string cookies = TestPlaces.Database(Path.Combine(profile, "Cookies"), "CREATE TABLE cookies (host_key TEXT); INSERT INTO cookies VALUES ('a.com'), ('b.com')");
            // Seeded at 4, so the single cookie clear below shows up as the step to 5.
            Registry.CurrentUser.CreateSubKey(CountKey).SetValue("TotalCookieClears", "4");

            // Only HttpCookies is named, so the cookie rows are deleted but the table stays, and
            // the History and cache files are untouched. The Firefox and Opera calls use the
            // separately named HTTPCookies.
            Assert.True(sdk.ClearChromeHistoryAndStoredData(new List<BrowserAttribute> { BrowserAttribute.HttpCookies }));
            Assert.Equal(0, Count(cookies, "cookies"));
            Assert.True(System.IO.File.Exists(history));
            Assert.True(System.IO.File.Exists(cache));
            Assert.Equal("5", Registry.CurrentUser.OpenSubKey(CountKey).GetValue("TotalCookieClears"));
            Assert.NotNull(new ConfigKeyHelper().GetAppValue("CookiesLastCleared"));

            // BrowserCache removes the cache file and leaves History in place.
            sdk.ClearChromeHistoryAndStoredData(new List<BrowserAttribute> { BrowserAttribute.BrowserCache });
            Assert.False(System.IO.File.Exists(cache));
            Assert.True(System.IO.File.Exists(history));

            // AddressBar removes the History file. The counter stays at 5, so only cookie clears
            // are counted.
            sdk.ClearChromeHistoryAndStoredData(new List<BrowserAttribute> { BrowserAttribute.AddressBar });
            Assert.False(System.IO.File.Exists(history));
            Assert.Equal("5", Registry.CurrentUser.OpenSubKey(CountKey).GetValue("TotalCookieClears"));
        }

        [Fact]
        public void ClearFirefox_UsesTheDefaultProfileOfProfilesIni()
        {
            // Since Firefox 67 the [Install...] section names the profile in use; Default=1 stays on an older one.
            string firefox = Path.Combine(places.RoamingAppData, "Mozilla", "firefox");
            // Both layouts appear in one file: the Install section names abc.default, while
            // Profile1 (other.default) carries Default=1. The assertions below expect abc.default
            // to be the profile used.
            File(Path.Combine(firefox, "profiles.ini"),
                "[Install308046B0AF4A39CB]\nDefault=Profiles/abc.default\nLocked=1\n\n[Profile1]\nName=other\nPath=Profiles/other.default\nDefault=1\n\n[Profile0]\nName=default-release\nPath=Profiles/abc.default\n");
            string roaming = Path.Combine(firefox, "Profiles", "abc.default");
            string cookies = TestPlaces.Database(Path.Combine(roaming, "cookies.sqlite"), "CREATE TABLE moz_cookies (host TEXT); INSERT INTO moz_cookies VALUES ('a.com')");
            string otherCookies = TestPlaces.Database(Path.Combine(firefox, "Profiles", "other.default", "cookies.sqlite"), "CREATE TABLE moz_cookies (host TEXT); INSERT INTO moz_cookies VALUES ('a.com')");
            string placesDb = TestPlaces.Database(Path.Combine(roaming, "places.sqlite"),
                "CREATE TABLE moz_places (id INTEGER); CREATE TABLE moz_historyvisits (place_id INTEGER); CREATE TABLE moz_bookmarks (fk INTEGER);" +
                "INSERT INTO moz_places VALUES (1), (2); INSERT INTO moz_historyvisits VALUES (1); INSERT INTO moz_bookmarks VALUES (2)");
            // The cache sits under LocalAppData at the same relative profile path as the roaming
            // profile, so cache clearing has to follow the chosen profile into the local root.
            string cacheEntry = File(Path.Combine(places.LocalAppData, "Mozilla", "firefox", "Profiles", "abc.default", "cache2", "entry"));

            // Cookies are removed from the chosen profile only, so other.default keeps its row.
            // places.sqlite keeps both rows, since history wasn't named.
            sdk.ClearFirefoxHistoryAndStoredData(new List<BrowserAttribute> { BrowserAttribute.HTTPCookies, BrowserAttribute.BrowserCache });
            Assert.Equal(0, Count(cookies, "moz_cookies"));
            Assert.Equal(1, Count(otherCookies, "moz_cookies"));
            Assert.False(System.IO.File.Exists(cacheEntry));
            Assert.Equal(2, Count(placesDb, "moz_places"));

            // WebsiteHistory drops moz_places from 2 rows to 1 and moz_historyvisits from 1 to 0.
            // Place 1 had the visit, and place 2 is the one a bookmark points at.
            sdk.ClearFirefoxHistoryAndStoredData(new List<BrowserAttribute> { BrowserAttribute.WebsiteHistory });
            Assert.Equal(1, Count(placesDb, "moz_places"));
            Assert.Equal(0, Count(placesDb, "moz_historyvisits"));

            // Enabled follows each add-on's active flag in extensions.json: true for pg@example,
            // false for off@example.
            File(Path.Combine(roaming, "extensions.json"), "{\"addons\": [{\"id\": \"pg@example\", \"active\": true}, {\"id\": \"off@example\", \"active\": false}]}");
            Assert.True(sdk.IsFirefoxExtensionEnabled("pg@example"));
            Assert.False(sdk.IsFirefoxExtensionEnabled("off@example"));

            // The older layout: no [Install...] section, the profile in use marked Default=1.
            File(Path.Combine(firefox, "profiles.ini"),
                "[Profile1]\nName=other\nPath=Profiles/other.default\n\n[Profile0]\nName=default\nPath=Profiles/abc.default\nDefault=1\n");
            // With Default=1 now on abc.default, the same profile is found, so the extension still
            // reads as enabled.
            Assert.True(sdk.IsFirefoxExtensionEnabled("pg@example"));
        }

        [Fact]
        public void ClearOpera_FlashCookiesAreOperasOwnAndCookiesAreInNetwork()
        {
            string cookies = TestPlaces.Database(Path.Combine(places.RoamingAppData, "Opera Software", "Opera Stable", "Network", "Cookies"), "CREATE TABLE cookies (host_key TEXT); INSERT INTO cookies VALUES ('a.com')");
            string opera = File(Path.Combine(places.RoamingAppData, "Opera Software", "Opera Stable", "Pepper Data", "Shockwave Flash", "WritableRoot", "#SharedObjects", "o.sol"));
            string chrome = File(Path.Combine(places.LocalAppData, "Google", "Chrome", "User Data", "Default", "Pepper Data", "Shockwave Flash", "WritableRoot", "#SharedObjects", "c.sol"));

            // FlashCookie clears only Opera's own Pepper Data shared objects. Chrome's .sol file
            // and the Opera cookie rows stay.
            sdk.ClearOperaHistoryAndStoredData(new List<BrowserAttribute> { BrowserAttribute.FlashCookie });

            Assert.False(System.IO.File.Exists(opera));
            Assert.True(System.IO.File.Exists(chrome));
            Assert.Equal(1, Count(cookies, "cookies"));

            // Opera's cookies database sits in the Network folder, and HTTPCookies empties it.
            sdk.ClearOperaHistoryAndStoredData(new List<BrowserAttribute> { BrowserAttribute.HTTPCookies });
            Assert.Equal(0, Count(cookies, "cookies"));
        }

        [Fact]
        public void Store_RoundTripsValuesAndAddsAColumnOnce()
        {
            var store = new ConfigKeyHelper();
            // A key that was never set reads back as null.
            Assert.Null(store.GetAppValue("IsTrackingNotify"));
            store.Update("IsTrackingNotify", "true");
            // Updating the same key twice keeps the last value.
            store.Update("IsTrackingNotify", "false");
            var values = new Dictionary<string, string> { { "IsTrackingNotify", null }, { "Missing", "x" } };
            // Values are filled in place through ref. A stored key gets its value, and a key the
            // store lacks is set to null, overwriting the x.
            store.GetAppConfigItemValues(ref values);
            Assert.Equal("false", values["IsTrackingNotify"]);
            Assert.Null(values["Missing"]);

            store.CreateFieldIfNotExists("UA_Intercept", "Note", "NVARCHAR(32)", false, "'none'");
            store.CreateFieldIfNotExists("UA_Intercept", "Note", "NVARCHAR(32)", false, "'none'");
            SqliteConnection.ClearAllPools();
            // The store's database file, under the temporary local-data root.
            string db = Path.Combine(places.LocalAppData, "PrivacyGuardian", "PrivacyGuardian.db");
            using (var connection = new SqliteConnection("Data Source=" + db))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM pragma_table_info('UA_Intercept') WHERE name = 'Note'";
                    Assert.Equal(1L, (long)command.ExecuteScalar());
                }
            }
        }

        [Fact]
        public void Reports_NewestFirstFromTheStore()
        {
            // Writes through the store first, so the database that the raw INSERT below targets is
            // in place.
            new ConfigKeyHelper().Update("HasSeenHowTo", "true");
            string db = Path.Combine(places.LocalAppData, "PrivacyGuardian", "PrivacyGuardian.db");
            using (var connection = new SqliteConnection("Data Source=" + db))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "INSERT INTO EllaLioEntries (Url, EntryDateTime, Category, IsBlocked, BrowserFor) VALUES " +
                                          "('a.com', '2026-12-01 10:00:00', 'ads', 1, 'Chrome'), ('b.com', '2026-12-02 10:00:00', 'social', 0, 'Firefox'), " +
                                          "('c.com', '2026-12-03 10:00:00', 'generic', 1, 'Opera')";
                    command.ExecuteNonQuery();
                }
            }

            // Asks for 2 of the 3 rows. Newest first by EntryDateTime gives c.com, then b.com, and
            // a.com, the oldest, is left out.
            List<TrackingDetails> attempts = sdk.GetPotentialTrackingAttempts(2);
            Assert.Equal(new[] { "c.com", "b.com" }, attempts.Select(a => a.Url).ToArray());
            Assert.Equal("social", attempts[1].CategoryType);
            // b.com's IsBlocked value of 0 maps to false, and its text date is parsed back into a
            // DateTime.
            Assert.False(attempts[1].isBlocked);
            Assert.Equal(new DateTime(2026, 12, 2, 10, 0, 0), attempts[1].TrackingDateTime);

            // Fingerprint protection needs the browser and the enabled extension.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe").Dispose();
            string preferences = Path.Combine(places.LocalAppData, "Google", "Chrome", "User Data", "Default", "Preferences");
            File(preferences, "{\"extensions\": {\"settings\": {\"pgext\": {\"state\": 0}}}}");
            // Extension state 0 refuses the change, and the refusal adds no row, as the count of 2
            // below shows.
            Assert.False(sdk.ObfuscateChromeFingerprint("pgext"));
            File(preferences, "{\"extensions\": {\"settings\": {\"pgext\": {\"state\": 1}}}}");
            Assert.True(sdk.ObfuscateChromeFingerprint("pgext"));
            Assert.True(sdk.ObfuscateChromeFingerprint("pgext"));
            // Two successful calls give two rows, newest (higher Id) first.
            List<ObfuscationDetails> changes = sdk.GetFingerprintChanges(10);
            Assert.Equal(2, changes.Count);
            Assert.True(changes[0].Id > changes[1].Id);
            Assert.Equal("Chrome", changes[0].BrowserFor);
        }
    }
}
