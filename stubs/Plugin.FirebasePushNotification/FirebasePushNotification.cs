// Stand-in for the Plugin.FirebasePushNotification package: the push service as the app sees it.
// The token is made here instead of by Firebase, and a host delivers notifications through
// Receive (arrived) and Open (tapped), which go to the registered IPushNotificationHandler.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Plugin.FirebasePushNotification
{
    public interface IPushNotificationHandler
    {
        void OnError(string error);

        void OnOpened(NotificationResponse response);

        void OnReceived(IDictionary<string, object> parameters);
    }

    public class NotificationResponse
    {
        public NotificationResponse(IDictionary<string, object> data)
        {
            Data = data;
        }

        public IDictionary<string, object> Data { get; }
    }

    public class FirebasePushNotificationTokenEventArgs : EventArgs
    {
        public FirebasePushNotificationTokenEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }

    public delegate void FirebasePushNotificationTokenEventHandler(object source, FirebasePushNotificationTokenEventArgs e);

    public interface IFirebasePushNotification
    {
        /// <summary>The current token, null until one is issued.</summary>
        string Token { get; }

        IPushNotificationHandler NotificationHandler { get; set; }

        event FirebasePushNotificationTokenEventHandler OnTokenRefresh;

        Task<string> GetTokenAsync();

        void RegisterForPushNotifications();
    }

    public static class CrossFirebasePushNotification
    {
        public static IFirebasePushNotification Current { get; } = new FirebasePushNotificationManager();
    }

    public class FirebasePushNotificationManager : IFirebasePushNotification
    {
        readonly object gate = new object();
        string token;

        public string Token
        {
            get { lock (gate) return token; }
        }

        public IPushNotificationHandler NotificationHandler { get; set; }

        public event FirebasePushNotificationTokenEventHandler OnTokenRefresh;

        public Task<string> GetTokenAsync() => Task.FromResult(IssueToken());

        public void RegisterForPushNotifications() => IssueToken();

        /// <summary>A notification arrives with this data payload.</summary>
        public void Receive(IDictionary<string, object> data) => NotificationHandler?.OnReceived(data);

        /// <summary>The user taps a notification with this data payload.</summary>
        public void Open(IDictionary<string, object> data) => NotificationHandler?.OnOpened(new NotificationResponse(data));

        // The first call makes the token and tells OnTokenRefresh; later calls return it.
        string IssueToken()
        {
            string issued;
            lock (gate)
            {
                if (token != null)
                    return token;
                token = issued = Convert.ToBase64String(RandomNumberGenerator.GetBytes(105)).Replace('+', '-').Replace('/', '_');
            }
            OnTokenRefresh?.Invoke(this, new FirebasePushNotificationTokenEventArgs(issued));
            return issued;
        }
    }
}
