/*
 * Holds a single settable string Key, with no other state or behavior.
 */
namespace GarviRex.Forms.Features.Users
{
  public class SQLiteDatabaseConnectionState
  {
    public string Key { get; set; }
  }
}
