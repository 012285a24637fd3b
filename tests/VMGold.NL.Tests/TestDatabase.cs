using System;
using System.Collections.Generic;
using System.IO;
using Bralerio.Shared.DataAccess;
using Microsoft.Data.Sqlite;

namespace VMGold.NL.Tests
{
    /// <summary>
    /// Makes a fresh in-memory SQLite database from db/VMGold.sql and hands a DataLib on it. A connection
    /// held for the test run keeps the database while the DataLib closes and reopens its own; nothing is
    /// left on disk.
    /// </summary>
    public static class TestDatabase
    {
        private static readonly List<SqliteConnection> heldConnections = new List<SqliteConnection>();

        public static DataLib Create()
        {
            string connectionString = "Data Source=vmgold-" + Guid.NewGuid().ToString("N") + ";Mode=Memory;Cache=Shared";
            SqliteConnection heldConnection = new SqliteConnection(connectionString);
            heldConnection.Open();
            lock (heldConnections)
            {
                heldConnections.Add(heldConnection);
            }
            DataLib dataLib = new DataLib(connectionString);
            dataLib.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "VMGold.sql")));
            return dataLib;
        }
    }
}
