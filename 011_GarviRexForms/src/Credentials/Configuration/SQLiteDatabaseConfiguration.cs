using SQLite;
using System;
using System.IO;

namespace GarviRex.Forms.Credentials.Configuration
{
    /// <summary>
    /// Location and open mode of the app's single SQLite file.
    /// </summary>
    public static class SQLiteDatabaseConfiguration
    {
        public const string DatabaseFilename = "garvirex.db3";
        public const SQLiteOpenFlags Flags =
            SQLiteOpenFlags.ReadWrite |  // open the database in read/write mode
            SQLiteOpenFlags.Create |     // create the database if it doesn't exist
            SQLiteOpenFlags.SharedCache;  // enable multi-threaded database access
        public static string DatabasePath => GetBasePath(DatabaseFilename);
        /// <summary>
        /// The argument is a file name, joined onto the local application data folder.
        /// </summary>
        private static string  GetBasePath(string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), fileName);
        }
    }
}
