/*
 * Alert implementation whose ShowError passes the message to DialogService under a fixed "Oops"
 * title and a "Close" button.
 */
using System;
using INotificationService = GarviRex.Forms.Notifications.INotificationService;
using Acr.UserDialogs;
using GarviRex.Forms.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.PlatformServices
{
    public class AlertView : IAlertView
    {
        public void Show(string title, string message, string cancelTitle = "OK", Action cancelAction = null) { }

        public void ShowError(string message, string cancelTitle = "OK")
        {
            DialogService.ShowError(message, "Oops", "Close", null, false);
        }
    }
}
