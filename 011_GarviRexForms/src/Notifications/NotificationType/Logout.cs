/*
 * Handles the "logout" push action by calling App.LogoutNoUI and returning a completed task,
 * ignoring the payload.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.Notifications.NotificationType
{
    public class Logout : NotificationAction
    {
        public override string Key => "logout";

        protected override Task ActionImplementation(string data)
        {
            App.LogoutNoUI();

            return Task.CompletedTask;
        }
    }
}
