/*
 * Opens and hands out the single SQLite connection used by the repositories, keyed by a GUID kept
 * in the app settings. GetDatabase initialises under an async lock. On first use it makes a key if
 * none is stored, opens the connection, turns on write-ahead logging and creates the tables.
 * Delete resets this state, so the next call rebuilds from scratch.
 */
using NeoSmart.AsyncLock;
using SQLite;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.PresentationLogs.Domain;
using GarviRex.Forms.Features.Mdl.Domain;
using System;
using System.Threading.Tasks;

namespace GarviRex.Forms.Credentials.Configuration
{
    public class SQLiteService : ISQLiteService
    {
        /// <summary>
        /// Static, so every instance shares one connection; null means it is not opened yet or was
        /// deleted.
        /// </summary>
        private static SQLiteAsyncConnection database;

        private readonly AsyncLock asyncLock = new AsyncLock();

        private async Task Initialize()
        {
            if (database != null)
            {
                return;
            }

            try
            {
                await ConfigureDatabase();
            }
            catch (Exception)
            {
                // On any setup failure the stored key is dropped and setup runs once more. That
                // second run makes a new key and, if a connection was open, deletes the old file.
                // A second failure reaches the caller.
                GarviRex.Forms.Configuration.App.SQLiteDatabaseState = null;
                await ConfigureDatabase();
            }
        }

        private async Task ConfigureDatabase()
        {
            if (GarviRex.Forms.Configuration.App.SQLiteDatabaseState == null || string.IsNullOrEmpty(GarviRex.Forms.Configuration.App.SQLiteDatabaseState.Key))
            {
                await Delete();

                var key = Guid.NewGuid().ToString();

                GarviRex.Forms.Configuration.App.SQLiteDatabaseState = new GarviRex.Forms.Features.Users.SQLiteDatabaseConnectionState
                {
                    Key = key
                };
            }

            var dbOptions = new SQLiteConnectionString(
                databasePath: SQLiteDatabaseConfiguration.DatabasePath,
                storeDateTimeAsTicks: false,
                key: GarviRex.Forms.Configuration.App.SQLiteDatabaseState.Key,
                openFlags: SQLiteDatabaseConfiguration.Flags,
                dateTimeStringFormat: "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff");

            database = new SQLiteAsyncConnection(dbOptions);

            await database.EnableWriteAheadLoggingAsync();

            await database.CreateTableAsync<CredentialCacheModel>();
            await database.CreateTableAsync<CredentialLog>();
            await database.CreateTableAsync<MdlShareLog>();
        }

        public async Task Delete()
        {
            if (database == null)
            {
                return;
            }

            using (await asyncLock.LockAsync())
            {
                // The connection is closed before its file is deleted. Clearing the stored key
                // makes the next GetDatabase generate a new one.
                await database.CloseAsync();
                database = null;

                GarviRex.Forms.Configuration.App.SQLiteDatabaseState = null;

                System.IO.File.Delete(SQLiteDatabaseConfiguration.DatabasePath);
            }
        }

        public async Task<SQLiteAsyncConnection> GetDatabase()
        {
            using (await asyncLock.LockAsync())
            {
                await Initialize();
            }

            return database;
        }        
    }
}
