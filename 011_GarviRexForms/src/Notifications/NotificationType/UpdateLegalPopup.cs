/*
 * Handles the "updateLegalPopup" push action by parsing the payload as a bool and storing it as
 * HasShownLegalPopup on the current user state.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Users;

namespace GarviRex.Forms.Notifications.NotificationType
{
    public class UpdateLegalPopup : NotificationAction
    {
        public override string Key => "updateLegalPopup";

        protected override Task ActionImplementation(string data)
        {
            // TryParse ignores case, so "True" gives true. Any payload it cannot parse, such as
            // "yes" or null, gives false.
            bool.TryParse(data, out var popupStatus);
            var currentUserState = App.CurrentUserState;
            currentUserState.HasShownLegalPopup = popupStatus;
            App.CurrentUserState = currentUserState;
            return Task.CompletedTask;
        }
    }
}
