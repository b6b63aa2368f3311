/*
 * Logs the user out on a logout push. Logout is queued on the main thread and not awaited, so the
 * returned task finishes first.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.Notifications.NotificationType;

public class LogoutAction : NotificationAction
{
    public override string Key => "logout";

    protected override Task ActionImplementation(string data)
    {
        Device.BeginInvokeOnMainThread(async () =>
        {
            await App.Logout();
        });

        return Task.CompletedTask;
    }
}
