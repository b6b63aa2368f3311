/*
 * Kinds of credential log entry; Share is the only one.
 */
namespace GarviRex.Forms.CredentialLogs.Domain
{
    public enum LogType
    {
        Share
    }
}
