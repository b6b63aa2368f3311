/*
 * Handles a licenseUnlinked push by broadcasting a "LicenseUnlinked" message from
 * App.MessageCenterSubscriber for subscribers to react to; the payload value is ignored.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.Notifications.NotificationType;

public class LicenseUnlinkedAction : NotificationAction
{
    public override string Key => "licenseUnlinked";

    protected override Task ActionImplementation(string data)
    {
        MessagingCenter.Send(App.MessageCenterSubscriber, "LicenseUnlinked");

        return Task.CompletedTask;
    }
}
