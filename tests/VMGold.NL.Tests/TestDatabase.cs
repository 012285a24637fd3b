using System;
using System.IO;
using Bralerio.Shared.DataAccess;

namespace VMGold.NL.Tests
{
    /// <summary>
    /// Makes a fresh SQLite database file from db/VMGold.sql and hands a DataLib on it.
    /// </summary>
    public static class TestDatabase
    {
        public static DataLib Create()
        {
            string path = Path.Combine(Path.GetTempPath(), "vmgold-" + Guid.NewGuid().ToString("N") + ".db");
            DataLib dataLib = new DataLib("Data Source=" + path);
            dataLib.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "VMGold.sql")));
            return dataLib;
        }
    }
}
