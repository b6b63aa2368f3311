/*
 * Opens the URL carried by an externalUrl push. Because OnlyOnUserAction is true, the notification
 * service runs it directly only on a tap; on arrival the URL is offered through a popup.
 */
using GarviRex.Forms.Configuration;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Notifications.NotificationType;

public class ExternalUrlAction : NotificationAction
{
    public override string Key => "externalUrl";

    public override bool OnlyOnUserAction => true;

    protected override Task ActionImplementation(string url)
    {
        // Launch runs on the main thread; a failure is logged together with the URL and is not
        // rethrown.
        return Device.InvokeOnMainThreadAsync(async () =>
        {
            try
            {
                await Launcher.OpenAsync(url);
                App.Logger.Log("User opened push notification URL",
                    new Dictionary<string, string> { { "Push externalUrl", url } });
            }
            catch (System.Exception ex)
            {
                App.Logger.LogException(ex, new Dictionary<string, string> { { "Push externalUrl", url } });
            }
        });
    }
}
