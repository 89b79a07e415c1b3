using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace talnenia.Tests
{
    /// <summary>
    /// Per-user folders in a temporary root (Mono takes them from the XDG variables), and
    /// registry keys that a test writes and removes.
    /// </summary>
    public sealed class TestPlaces : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "talnenia-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string oldDirectory = Environment.CurrentDirectory;

        public TestPlaces()
        {
            Directory.CreateDirectory(Root);
            // The Windows names the browser code reads, pointing at the same two folders.
            foreach (string name in new[] { "XDG_DATA_HOME", "LocalAppData", "localappdata" })
                Environment.SetEnvironmentVariable(name, Path.Combine(Root, "Local"));
            foreach (string name in new[] { "XDG_CONFIG_HOME", "appdata" })
                Environment.SetEnvironmentVariable(name, Path.Combine(Root, "Roaming"));
            Environment.CurrentDirectory = Root;
        }

        public string LocalAppData => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        public string RoamingAppData => Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        public static void SetValues(RegistryKey root, string path, params object[] nameValuePairs)
        {
            using (RegistryKey key = root.CreateSubKey(path))
            {
                for (int i = 0; i < nameValuePairs.Length; i += 2)
                    key.SetValue((string)nameValuePairs[i], nameValuePairs[i + 1]);
            }
        }

        /// <summary>
        /// Removes the current application's user database, closing the pooled connections first.
        /// </summary>
        public static void DeleteUserDatabase()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            File.Delete(Path.Combine(talnenia.Common.AppProperties.Instance.AppDataFolder, "user.db"));
        }

        /// <summary>
        /// Makes an SQLite database (a browser's store) with the given SQL.
        /// </summary>
        public static string Database(string path, string sql)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var connection = new Microsoft.Data.Sqlite.SqliteConnection(new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString()))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
            return path;
        }

        public static void DeleteKey(RegistryKey root, string path)
        {
            root.DeleteSubKeyTree(path, false);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            foreach (string name in new[] { "XDG_DATA_HOME", "LocalAppData", "localappdata", "XDG_CONFIG_HOME", "appdata" })
                Environment.SetEnvironmentVariable(name, null);
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
