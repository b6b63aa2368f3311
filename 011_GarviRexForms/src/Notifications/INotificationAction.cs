/*
 * Describes a keyed notification action that runs asynchronously on string data.
 */
using System.Threading.Tasks;

namespace GarviRex.Forms.Notifications
{
    public interface INotificationAction
    {
        string Key { get; }
        bool OnlyOnUserAction { get; }

        Task Action(string data);
    }
}
