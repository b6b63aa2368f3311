/*
 * Routes Firebase push notifications to handler actions. OnReceived and OnOpened hand the payload
 * to Process, which matches each payload key against the static NotificationTypes registry by Key
 * and runs the matching action. OnlyOnUserAction decides whether an action runs when a
 * notification arrives or when the user taps it, and an external URL that arrives untapped is
 * shown as a popup first. Initialize keeps the stored Firebase token current.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Plugin.FirebasePushNotification;
using System;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Controls.Popups;
using Xamarin.Forms;

namespace GarviRex.Forms.Notifications
{
    public abstract class NotificationAction : INotificationAction
    {
        public abstract string Key { get; }
        
        /// <summary>
        /// when a notification is received, we need to actually request the data
        /// </summary>
        protected abstract Task ActionImplementation(string data);

        /// <summary>
        /// Logs the key, then runs the subclass work; any exception is logged with device metadata
        /// and not rethrown, so one failing action does not stop Process from handling later
        /// payload keys.
        /// </summary>
        public async Task Action(string data)
        {
            App.Logger.Log("Notification - " + Key);
            try{
                await ActionImplementation(data);
            }
            catch (Exception e)
            {
                App.Logger.LogException(e, DeviceInfo.Metadata);
            }
        }
        
        /// <summary>
        /// Defaults to false. Process runs an action only when this equals its flag, so
        /// false-valued actions run on receipt and true-valued ones run when the notification is
        /// opened.
        /// </summary>
        public virtual bool OnlyOnUserAction { get; }
        
        /// <summary>
        /// Searched by Key with SingleOrDefault, so two entries sharing a Key would make the lookup
        /// throw InvalidOperationException.
        /// </summary>
        public static INotificationAction[] NotificationTypes = new INotificationAction[]
        {
            new NotificationType.LogoutAction(),
            new NotificationType.ExternalUrlAction(),
            new NotificationType.RefreshLicenseAction(),
            new NotificationType.LicenseUnlinkedAction(),
            new NotificationType.UpdateLegalPopupAction(),
        };
    }

    public abstract class NotificationServiceBase : IPushNotificationHandler, INotificationService
    {
        public abstract bool NotificationsEnabled();

        public abstract void OpenAppSettings();

        /// <summary>
        /// Each call adds another token-refresh handler, so calling it twice stores every new token
        /// twice.
        /// </summary>
        public virtual void Initialize()
        {
            CrossFirebasePushNotification.Current.OnTokenRefresh +=
                (s, e) => {
                    DeviceInfo.SetFirebaseToken(e.Token);
                };
        }

        /// <summary>
        /// A null payload does nothing, and keys with no registered action are skipped. Example: a
        /// received payload {"logout": "1"} matches LogoutAction, whose flag false equals
        /// onlyOnUserAction false, so it runs.
        /// </summary>
        private async Task Process(System.Collections.Generic.IDictionary<string, object> data, bool onlyOnUserAction)
        {
            if (data != null)
            {
                foreach (var key in data.Keys)
                {
                    var match = NotificationAction.NotificationTypes.SingleOrDefault(x => x.Key == key);
                    if (match != null)
                    {
                        // On receipt rather than a tap, an external URL is not opened at once;
                        // when the platform's title and body keys are present, a popup shows them
                        // and "Read More" opens the URL, otherwise the action runs directly.
                        if (match is NotificationType.ExternalUrlAction && !onlyOnUserAction)
                        {
                            //external URL notification, call popup instead
                            const string androidTitle = "title";
                            const string iosTitle = "aps.alert.title";
                            const string androidBody = "body";
                            const string iosBody = "aps.alert.body";

                            // Android payloads are read from the plain "title"/"body" keys, other
                            // platforms from the dotted "aps.alert" keys.
                            var title = Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android
                                ? androidTitle
                                : iosTitle;

                            var body = Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android
                                ? androidBody
                                : iosBody;

                            if (data.TryGetValue(title, out var titleValue) && data.TryGetValue(body, out var bodyValue))
                            {
                                var url = data[key].ToString();
                                var popup = new Popup(string.Empty, titleValue.ToString());
                                popup.AddText(bodyValue.ToString(), false);
                                var button = new PositiveButton
                                {
                                    Text = "Read More"
                                };
                                // The button callback does not await Action, but Action still
                                // catches and logs its own exceptions.
                                popup.AddActionButton(button,
                                    () => { match.Action(url); }, true);
                                await popup.Show(true);
                            }
                            else
                            {
                                await match.Action(data[key].ToString());
                            }
                        }
                        else if(match.OnlyOnUserAction == onlyOnUserAction)
                        {
                            
                            await match.Action(data[key].ToString());
                        }
                    }
                }
            }
        }
        
        public virtual Task RequestPermission()
        {
            CrossFirebasePushNotification.Current.RegisterForPushNotifications();
            return Task.CompletedTask;
        }

        public void OnError(string error)
        {
            App.Logger.Log("Notification Error - " + error,  DeviceInfo.Metadata);
        }

        /// <summary>
        /// The tap path: passes true, so only actions with OnlyOnUserAction true run.
        /// </summary>
        public async void OnOpened(NotificationResponse response)
        {
            App.Logger.Log("Notification Opened", DeviceInfo.Metadata);
            await Process(response.Data, true);
        }

        /// <summary>
        /// The arrival path: passes false, so actions with OnlyOnUserAction false run, plus the
        /// external-URL popup.
        /// </summary>
        public async void OnReceived(System.Collections.Generic.IDictionary<string, object> parameters)
        {
            App.Logger.Log("Notification Received", DeviceInfo.Metadata);
            await Process(parameters, false);
        }
    }
}
