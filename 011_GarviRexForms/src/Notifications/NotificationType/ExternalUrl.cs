/*
 * Handles the "externalUrl" push action by opening the payload as a URL with the system launcher
 * on the main thread. Success is logged with the URL, and any exception is logged with the same
 * URL.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Notifications.NotificationType
{
    public class ExternalUrl : NotificationAction
    {
        public override string Key => "externalUrl";

        public override bool OnlyOnUserAction => true;

        protected override Task ActionImplementation(string url)
        {
            return Device.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    // The success log is written only after OpenAsync returns without throwing. A
                    // failed launch is caught here, so the returned task does not fault.
                    await Launcher.OpenAsync(url);
                    
                    App.Logger.Log("User opened push notification URL", new Dictionary<string, string>()
                    {
                        {"Push externalUrl", url},
                    });
                }
                catch (Exception e)
                {
                    App.Logger.LogException(e, new Dictionary<string, string>()
                    {
                        {"Push externalUrl", url},
                    });
                }
            });
        }
    }
}
