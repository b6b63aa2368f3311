/*
 * Hands out the async SQLite connection and deletes the database.
 */
using System.Threading.Tasks;
using SQLite;

namespace GarviRex.Forms.Credentials.Configuration
{
    public interface ISQLiteService
    {
        Task<SQLiteAsyncConnection> GetDatabase();
        Task Delete();
    }
}
