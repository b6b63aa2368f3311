/*
 * Sets the current user's HasShownLegalPopup from the push value and writes the state back; text
 * that is not a boolean yields false.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Users;

namespace GarviRex.Forms.Notifications.NotificationType;

public class UpdateLegalPopupAction : NotificationAction
{
    public override string Key => "updateLegalPopup";

    protected override Task ActionImplementation(string data)
    {
        bool.TryParse(data, out var hasShownLegalPopup);

        var state = App.CurrentUserState;

        state.HasShownLegalPopup = hasShownLegalPopup;

        App.CurrentUserState = state;

        return Task.CompletedTask;
    }
}
