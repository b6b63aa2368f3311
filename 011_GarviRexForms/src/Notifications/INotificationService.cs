/*
 * Covers notification setup, permission requests, checking the enabled state and opening app
 * settings.
 */
using System.Threading.Tasks;

namespace GarviRex.Forms.Notifications
{
    public interface INotificationService
    {
        void Initialize();

        Task RequestPermission();

        bool NotificationsEnabled();

        void OpenAppSettings();
    }
}
