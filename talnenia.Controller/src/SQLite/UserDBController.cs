/*
 * Keeps the user's tool history in a SQLite History table inside the application data folder. Each
 * call opens its own connection through Open, which first makes sure the folder and the table
 * exist, so the first read or write on a new machine creates the database. InsertHistory appends
 * one row. PrepareHistory reads all rows back in ID order into the shared HistoryTable, and rows
 * inserted later appear there only after PrepareHistory runs again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using talnenia.Common;

namespace talnenia.Controller.SQLite
{
    /// <summary>
    /// One row of the user's history: what a tool did, how many items, and when (TimeStamp holds
    /// DateTime ticks as decimal text).
    /// </summary>
    public class HistoryColumns
    {
        /// <summary>
        /// Every column is text, including ItemsCount and TimeStamp, so callers format and parse
        /// numbers themselves. A NULL column reads back as null.
        /// </summary>
        public string ToolID { get; set; }
        public string HistoryType { get; set; }
        public string ItemsCount { get; set; }
        public string Description { get; set; }
        public string TimeStamp { get; set; }
        public string ActionType { get; set; }
    }

    /// <summary>
    /// Data starts as an empty array, not null, so it can be enumerated before PrepareHistory has
    /// ever run.
    /// </summary>
    public class HistoryTable
    {
        /// <summary>
        /// The rows in the order they were written, oldest first.
        /// </summary>
        public HistoryColumns[] Data { get; internal set; } = new HistoryColumns[0];
    }

    /// <summary>
    /// The user database (SQLite) in the current application's data folder.
    /// </summary>
    public class UserDBController
    {
        private static readonly Lazy<UserDBController> lazy = new Lazy<UserDBController>(() => new UserDBController());

        public static UserDBController Instance { get { return lazy.Value; } }

        public HistoryTable HistoryTable { get; } = new HistoryTable();

        /// <summary>
        /// This follows AppProperties.Instance.AppDataFolder on each read, so it points at
        /// whichever application is current when the call is made.
        /// </summary>
        private static string DatabaseFile
        {
            get { return Path.Combine(AppProperties.Instance.AppDataFolder, "user.db"); }
        }

        /// <summary>
        /// Returns the connection already open; the caller owns it and must dispose it.
        /// </summary>
        private static SqliteConnection Open()
        {
            // CreateDirectory does nothing when the folder already exists. SQLite cannot create
            // user.db inside a folder that is missing.
            Directory.CreateDirectory(AppProperties.Instance.AppDataFolder);
            var connection = new SqliteConnection("Data Source=" + DatabaseFile);
            connection.Open();
            using (SqliteCommand command = connection.CreateCommand())
            {
                // IF NOT EXISTS makes this a no-op on every call after the first. AUTOINCREMENT
                // keeps IDs rising, so ORDER BY ID in PrepareHistory gives insertion order.
                command.CommandText = "CREATE TABLE IF NOT EXISTS History (ID INTEGER PRIMARY KEY AUTOINCREMENT, ToolID TEXT, HistoryType TEXT, " +
                                      "ItemsCount TEXT, Description TEXT, TimeStamp TEXT, ActionType TEXT)";
                command.ExecuteNonQuery();
            }
            return connection;
        }

        /// <summary>
        /// Loads the history rows into HistoryTable.Data.
        /// </summary>
        public void PrepareHistory()
        {
            var rows = new List<HistoryColumns>();
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT ToolID, HistoryType, ItemsCount, Description, TimeStamp, ActionType FROM History ORDER BY ID";
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each column is tested with IsDBNull, so a NULL stored by InsertHistory
                        // maps back to null here.
                        rows.Add(new HistoryColumns
                        {
                            ToolID = reader.IsDBNull(0) ? null : reader.GetString(0),
                            HistoryType = reader.IsDBNull(1) ? null : reader.GetString(1),
                            ItemsCount = reader.IsDBNull(2) ? null : reader.GetString(2),
                            Description = reader.IsDBNull(3) ? null : reader.GetString(3),
                            TimeStamp = reader.IsDBNull(4) ? null : reader.GetString(4),
                            ActionType = reader.IsDBNull(5) ? null : reader.GetString(5)
                        });
                    }
                }
            }
            // The rows are collected locally and the array is replaced in one step. An empty table
            // gives an empty array, and an exception while reading leaves the previous Data in
            // place.
            HistoryTable.Data = rows.ToArray();
        }

        /// <summary>
        /// Appends one row and does not touch HistoryTable.Data.
        /// </summary>
        public void InsertHistory(string toolId, string historyType, string itemsCount, string description, string timeStamp, string actionType)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "INSERT INTO History (ToolID, HistoryType, ItemsCount, Description, TimeStamp, ActionType) " +
                                      "VALUES ($toolId, $historyType, $itemsCount, $description, $timeStamp, $actionType)";
                // A null argument is passed as DBNull.Value and stored as SQL NULL. Values are
                // bound as parameters, so quotes in a description are stored exactly as given.
                command.Parameters.AddWithValue("$toolId", (object)toolId ?? DBNull.Value);
                command.Parameters.AddWithValue("$historyType", (object)historyType ?? DBNull.Value);
                command.Parameters.AddWithValue("$itemsCount", (object)itemsCount ?? DBNull.Value);
                command.Parameters.AddWithValue("$description", (object)description ?? DBNull.Value);
                command.Parameters.AddWithValue("$timeStamp", (object)timeStamp ?? DBNull.Value);
                command.Parameters.AddWithValue("$actionType", (object)actionType ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }
    }
}
