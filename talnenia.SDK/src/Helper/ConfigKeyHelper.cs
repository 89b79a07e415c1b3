/*
 * Keeps the settings and two activity logs in one SQLite database, reached through short-lived
 * connections. Every public method opens its own connection through Open, which creates the folder
 * and the three tables if they are missing, so callers need no setup step. Writes go through
 * Execute, which binds name/value pairs as parameters. Table and column names cannot be bound, so
 * schema upgrades quote them instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace talnenia.SDK.Helper
{
    /// <summary>
    /// The PG settings store: an SQLite database in PG's local data folder, holding the settings
    /// (AppConfig), the tracking attempts (EllaLioEntries) and the fingerprint changes
    /// (UA_Intercept).
    /// </summary>
    public class ConfigKeyHelper
    {
        /// <summary>
        /// The path is built again on each read and is not cached.
        /// </summary>
        internal static string DatabaseFile
        {
            get { return Path.Combine(Helper.GetAppDataFolder(), "PrivacyGuardian.db"); }
        }

        /// <summary>
        /// The caller owns the returned open connection and must dispose it. The tables are checked
        /// on every open, so a deleted database file is rebuilt empty.
        /// </summary>
        internal static SqliteConnection Open()
        {
            Directory.CreateDirectory(Helper.GetAppDataFolder());
            var connection = new SqliteConnection("Data Source=" + DatabaseFile);
            connection.Open();
            Execute(connection,
                "CREATE TABLE IF NOT EXISTS AppConfig (Key TEXT PRIMARY KEY, Value TEXT);" +
                "CREATE TABLE IF NOT EXISTS EllaLioEntries (Id INTEGER PRIMARY KEY AUTOINCREMENT, Url TEXT, EntryDateTime TEXT, " +
                "Category NVARCHAR(64) NOT NULL DEFAULT 'generic', TrackingScore NVARCHAR(32), IsBlocked BIT NOT NULL DEFAULT 1, BrowserFor NVARCHAR(32));" +
                "CREATE TABLE IF NOT EXISTS UA_Intercept (Id INTEGER PRIMARY KEY AUTOINCREMENT, UserAgent TEXT, InterceptDateTime TEXT, BrowserFor NVARCHAR(32));");
            return connection;
        }

        /// <summary>
        /// nameValuePairs alternates parameter name and value, so its count must be even, or the i
        /// + 1 read goes out of range. A null value is bound as SQL NULL: ("$key", "a", "$value",
        /// null) binds $key='a' and $value=NULL.
        /// </summary>
        private static void Execute(SqliteConnection connection, string sql, params object[] nameValuePairs)
        {
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < nameValuePairs.Length; i += 2)
                    command.Parameters.AddWithValue((string)nameValuePairs[i], nameValuePairs[i + 1] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Key is the primary key, so INSERT OR REPLACE overwrites the row of an existing key and
        /// adds a row for a new one.
        /// </summary>
        public void Update(string key, string value)
        {
            using (SqliteConnection connection = Open())
                Execute(connection, "INSERT OR REPLACE INTO AppConfig (Key, Value) VALUES ($key, $value)", "$key", key, "$value", value);
        }

        /// <summary>
        /// The stored value; null when the key is absent.
        /// </summary>
        public string GetAppValue(string key)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT Value FROM AppConfig WHERE Key = $key";
                command.Parameters.AddWithValue("$key", key);
                // ExecuteScalar gives null when no row matches and DBNull when the stored value is
                // NULL. Both return null, so an absent key and a stored null look the same.
                object value = command.ExecuteScalar();
                return value == null || value is DBNull ? null : (string)value;
            }
        }

        /// <summary>
        /// Fills in the stored value of each key given; absent keys get null.
        /// </summary>
        public void GetAppConfigItemValues(ref Dictionary<string, string> keyValues)
        {
            // The loop walks a copy of the keys so that assigning values cannot disturb the
            // enumeration. Each key opens its own connection.
            foreach (string key in keyValues.Keys.ToList())
                keyValues[key] = GetAppValue(key);
        }

        /// <summary>
        /// Adds the column when the table lacks it. The type and the default are SQL text, as the
        /// schema upgrade gives them; an empty default adds none.
        /// </summary>
        public void CreateFieldIfNotExists(string table, string column, string sqlType, bool nullable, string defaultSqlLiteral)
        {
            using (SqliteConnection connection = Open())
            {
                var columns = new List<string>();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT name FROM pragma_table_info($table)";
                    command.Parameters.AddWithValue("$table", table);
                    using (SqliteDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            columns.Add(reader.GetString(0));
                }
                // The comparison ignores case, as SQLite does for column names.
                if (columns.Contains(column, StringComparer.OrdinalIgnoreCase))
                    return;
                // With nullable false and a default of 0, this builds ADD COLUMN "X" INTEGER NOT
                // NULL DEFAULT 0. SQLite refuses a NOT NULL column without a non-null default. The
                // type and the default go into the SQL as raw text.
                Execute(connection, "ALTER TABLE " + Quote(table) + " ADD COLUMN " + Quote(column) + " " + sqlType
                                    + (nullable ? "" : " NOT NULL")
                                    + (string.IsNullOrEmpty(defaultSqlLiteral) ? "" : " DEFAULT " + defaultSqlLiteral));
            }
        }

        private static string Quote(string identifier)
        {
            // Doubling embedded quotes keeps the name one identifier: a"b becomes "a""b".
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }
    }
}
