/*
 * Tests the PG app's helpers against inputs each test builds itself: cookie databases under the
 * temporary per-user folders from TestPlaces, App Paths keys in the current user's registry hive,
 * settings written through ConfigKeyHelper, and rows inserted into the app's SQLite store. Each
 * test instance makes its own TestPlaces before any helper exists, so the helpers read the
 * redirected folders. Dispose removes the registry keys, clears the SQLite pools and only then
 * deletes the temporary root. The VPN test points the account API setting at a local port and puts
 * the old value back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.Data.Sqlite;
using Microsoft.Win32;
using talnenia.SDK.Helper;
using welsaTra.ModelHelper;
using welsaTra.Models;
using Xunit;

namespace talnenia.Tests
{
    /// <summary>
    /// The PG app's helpers, on browser profiles, registry entries and store rows a test lays out.
    /// </summary>
    public class PgAppTests : IDisposable
    {
        /// <summary>
        /// Field initializers run in declaration order, so the per-user folders are already
        /// redirected when the store below and every TalneniaHelper are constructed.
        /// </summary>
        private readonly TestPlaces places = new TestPlaces();
        private readonly ConfigKeyHelper store = new ConfigKeyHelper();
        /// <summary>
        /// Creating a subkey named after a browser's executable under this path, in the current
        /// user's hive, is how these tests mark a browser as installed.
        /// </summary>
        private const string AppPaths = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\";

        public void Dispose()
        {
            // Both keys are deleted whether or not the test made them; passing false keeps a
            // missing key from throwing.
            foreach (string exe in new[] { "chrome.exe", "firefox.exe" })
                Registry.CurrentUser.DeleteSubKeyTree(AppPaths + exe, false);
            // Clearing the pools first means no pooled connection still holds the store or a
            // cookie database open while the root is deleted.
            SqliteConnection.ClearAllPools();
            places.Dispose();
        }

        private void AddTrackingAttempts(params string[] rows)
        {
            store.Update("HasSeenHowTo", "true");
            // The store sits under the redirected local app data folder, so the rows land in this
            // test's temporary root.
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(places.LocalAppData, "PrivacyGuardian", "PrivacyGuardian.db")))
            {
                connection.Open();
                foreach (string row in rows)
                {
                    string[] parts = row.Split('|');
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "INSERT INTO EllaLioEntries (Url, EntryDateTime, IsBlocked) VALUES ($url, $time, $blocked)";
                        command.Parameters.AddWithValue("$url", parts[0]);
                        command.Parameters.AddWithValue("$time", parts[1]);
                        command.Parameters.AddWithValue("$blocked", int.Parse(parts[2]));
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        [Fact]
        public void CookieCountsAndBrowserStatus_FromProfilesAndRegistry()
        {
            // Chrome's Default profile gets two cookie rows and Firefox's profile three, so the
            // expected counts are 2, 3 and 0 for Opera, totalling 5.
            TestPlaces.Database(Path.Combine(places.LocalAppData, "Google", "Chrome", "User Data", "Default", "Cookies"), "CREATE TABLE cookies (host_key TEXT); INSERT INTO cookies VALUES ('a'), ('b')");
            string firefox = Path.Combine(places.RoamingAppData, "Mozilla", "firefox");
            Directory.CreateDirectory(firefox);
            // profiles.ini names the profile by a path relative to the firefox folder, and the
            // cookie database is placed at exactly that relative path.
            File.WriteAllText(Path.Combine(firefox, "profiles.ini"), "[Profile0]\nPath=Profiles/p.default\nDefault=1\n");
            TestPlaces.Database(Path.Combine(firefox, "Profiles", "p.default", "cookies.sqlite"), "CREATE TABLE moz_cookies (host TEXT); INSERT INTO moz_cookies VALUES ('a'), ('b'), ('c')");
            // Only Chrome gets an App Paths key, so Firefox has cookies yet is expected to be
            // reported as not installed: counting and installation status are separate checks.
            Registry.CurrentUser.CreateSubKey(AppPaths + "chrome.exe").Dispose();

            var helper = new TalneniaHelper();
            BrowserCookieCount count = helper.GetCookieCount();
            Assert.Equal(2, count.GoogleChrome);
            Assert.Equal(3, count.MozillaFirefox);
            Assert.Equal(0, count.Opera);
            Assert.Equal(5, count.TotalCookies);

            BrowserStatus installed = helper.GetBrowserInstallationStatus();
            Assert.True(installed.Chrome);
            Assert.False(installed.Firefox);
        }

        [Fact]
        public void PrivacyScore_TwentyPointsAProtection()
        {
            var helper = new TalneniaHelper();
            Registry.CurrentUser.CreateSubKey(AppPaths + "chrome.exe").Dispose();
            store.Update("GlobalFGChangesNetFilter", "false");
            // In a new temporary root with the net filter written off, the score is expected to be
            // 0, so no protection counts until it is switched on.
            Assert.Equal(0, helper.GetPrivacyScore());

            store.Update("GlobalFGChangesNetFilter", "true");
            store.Update("EnabledSchedCookieClearing", "true");
            // Two protections on give 2 × 20 = 40.
            Assert.Equal(40, helper.GetPrivacyScore());

            // Every installed browser protected (only Chrome is installed).
            store.Update("GlobalFGChangesCH", "true");
            Assert.True(helper.GetFingerprintStatusforBrowsers().Chrome);
            // A third protection raises the score by another 20 to 60.
            Assert.Equal(60, helper.GetPrivacyScore());
        }

        [Fact]
        public void SchedulerAndEpoch_FromTheStoreAndTheClock()
        {
            var helper = new TalneniaHelper();
            store.Update("EnabledSchedCookieClearing", "true");
            // The interval is stored as text and comes back as the same string, not as a number.
            store.Update("ClearCookiesInterval", "24");
            store.Update("ScheduleClearCookiesFF", "true");
            CookieClearScheduler schedule = helper.GetCookieClearSchedulerParam();
            Assert.True(schedule.IsSchedulerOn);
            Assert.Equal("24", schedule.SchedulerString);
            Assert.True(schedule.IsFirefoxSchedulerEnabled);
            // The Chrome flag is never written, so it reads as off.
            Assert.False(schedule.IsChromeSchedulerEnabled);

            helper.DisableCookieClearingScheduler();
            Assert.False(helper.GetCookieClearSchedulerParam().IsSchedulerOn);

            // Seconds since the Unix epoch; the two-second margin either side allows for the clock
            // moving between the two readings.
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            Assert.InRange(helper.GetCurrentEpochTime(), now - 2, now + 2);
        }

        [Fact]
        public void TrackingRows_CountedTopFiveAndAnnounced()
        {
            // Today's date at 10:00, in the same text form the rows store, so one row counts as
            // today.
            string today = DateTime.Today.ToString("yyyy-MM-dd") + " 10:00:00";
            // Three rows: a blocked one with a past date, a blocked one today and an unblocked one
            // today, given ids 1, 2 and 3.
            AddTrackingAttempts("https://ads.example/a|2020-01-01 10:00:00|1", "https://ads.example/b|" + today + "|1", "https://cdn.example/x|" + today + "|0");
            var helper = new TalneniaHelper();

            TrackingAttempt attempts = helper.GetTrackingAttemptCount();
            // The unblocked row is left out of both counts: 2 blocked in all, 1 of them today.
            Assert.Equal(2, attempts.TrackingAttemptsBlocked_Total);
            Assert.Equal(1, attempts.TrackingAttemptsBlocked_Today);
            var top = helper.GetTopFiveTrackingWebsites();
            // Rows are grouped by host regardless of blocking: ads.example has 2, cdn.example 1,
            // so ads.example comes first.
            Assert.Equal(new[] { "ads.example", "cdn.example" }, top.Select(t => t.WebsiteName).ToArray());
            Assert.Equal(2, top[0].TrackingCount);

            var entries = new talneniaEntriesHelper();
            // Given 0 the expected id is 3, the last row inserted; given 3 the expected result is
            // 0.
            Assert.Equal(3, entries.GetLastTrackingActivityID(0));
            Assert.Equal(0, entries.GetLastTrackingActivityID(3));
            // With 1 as the argument the expected count is 2, matching the rows with ids 2 and 3.
            Assert.Equal(2, entries.GetLatestTrackingActivityCount(1));
            // The newest row so far is the unblocked cdn.example one, and the check with 1 is
            // expected to be false.
            Assert.False(entries.CheckIfBlockedForLastRecord(1));
            AddTrackingAttempts("https://ads.example/c|" + today + "|1");
            // A blocked fourth row turns the check with 1 true, while the check with 2 is expected
            // to stay false.
            Assert.True(entries.CheckIfBlockedForLastRecord(1));
            Assert.False(entries.CheckIfBlockedForLastRecord(2));

            // Of the four rows, three are expected to remain, so the one with the past date is the
            // one cleared.
            helper.ClearOldEllaLioEntires();
            Assert.Equal(3, entries.GetLatestTrackingActivityCount(0));
            // DeleteTracking is expected to leave no rows at all.
            entries.DeleteTracking();
            Assert.Equal(0, entries.GetLatestTrackingActivityCount(0));
        }

        [Fact]
        public void VPNHelper_TheAccountApiStandInRefuses()
        {
            // Binding to port 0 lets the system choose a free port; stopping the listener frees it
            // again, so nothing answers there at first.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // ServerSettings is static and shared, so the old value is saved and put back in the
            // finally block even if an assertion throws.
            string old = ServerSettings.VpnAccountApi;
            ServerSettings.VpnAccountApi = "http://127.0.0.1:" + port;
            try
            {
                // Nothing listens yet: an unreachable server is a refusal too.
                Assert.False(VPNHelper.IsActivationKeyValid("KEY-1"));
                using (PGServer.PGServer.Start("http://127.0.0.1:" + port + "/"))
                {
                    // A server now listens on the same port, and the key is still expected to be
                    // refused, with no clusters returned.
                    Assert.False(VPNHelper.IsActivationKeyValid("KEY-1"));
                    Assert.Empty(VPNHelper.GetVPNClusters("KEY-1"));
                }
            }
            finally
            {
                ServerSettings.VpnAccountApi = old;
            }
            // With no setting, the report server's own address is reached over HTTPS.
            Assert.StartsWith("https://", ServerSettings.ReportServer);
        }
    }
}
