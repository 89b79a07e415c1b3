using System;
using System.Globalization;
using Microsoft.Data.Sqlite;
using talnenia.SDK.Helper;

namespace welsaTra.Models
{
    /// <summary>
    /// The tracking attempts (EllaLioEntries) and fingerprint changes (UA_Intercept, the "DG"
    /// report) in the PG settings store.
    /// </summary>
    public class talneniaEntriesHelper
    {
        private static object Scalar(string sql, params object[] nameValuePairs)
        {
            using (SqliteConnection connection = ConfigKeyHelper.Open())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < nameValuePairs.Length; i += 2)
                    command.Parameters.AddWithValue((string)nameValuePairs[i], nameValuePairs[i + 1]);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// The newest tracking attempt's id when it is newer than current; else 0.
        /// </summary>
        public int GetLastTrackingActivityID(int current)
        {
            int last = Convert.ToInt32(Scalar("SELECT IFNULL(MAX(Id), 0) FROM EllaLioEntries"));
            return last > current ? last : 0;
        }

        /// <summary>
        /// How many tracking attempts came after the one last shown.
        /// </summary>
        public int GetLatestTrackingActivityCount(int lastShownId)
        {
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM EllaLioEntries WHERE Id > $id", "$id", lastShownId));
        }

        /// <summary>
        /// True when each of the latest count attempts was blocked.
        /// </summary>
        public bool CheckIfBlockedForLastRecord(int count)
        {
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM (SELECT IsBlocked FROM EllaLioEntries ORDER BY Id DESC LIMIT $count) WHERE IsBlocked = 0",
                "$count", count)) == 0;
        }

        public void DeleteTracking()
        {
            Scalar("DELETE FROM EllaLioEntries");
        }

        public void DeleteDG()
        {
            Scalar("DELETE FROM UA_Intercept");
        }

        internal void DeleteTrackingBefore(DateTime time)
        {
            Scalar("DELETE FROM EllaLioEntries WHERE EntryDateTime < $time", "$time", time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }
    }
}
