// Stands in for the Android head's NotificationService (010 registers it; its source is not in the
// tree): push notifications through the Plugin.FirebasePushNotification stand-in, with this service
// as the handler of what arrives. There is no OS notification setting on this host: notifications
// count as enabled and opening the app's settings is only shown.
using System;
using GarviRex.Forms.Notifications;
using Plugin.FirebasePushNotification;

namespace GarviRex.AndroidHost.Services
{
    public class NotificationService : NotificationServiceBase
    {
        public override void Initialize()
        {
            base.Initialize();
            CrossFirebasePushNotification.Current.NotificationHandler = this;
        }

        public override bool NotificationsEnabled() => true;

        public override void OpenAppSettings() => Console.WriteLine("[device] notification settings opened");
    }
}
