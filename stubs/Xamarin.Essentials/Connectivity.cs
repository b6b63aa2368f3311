// Stand-in for the Xamarin.Essentials package's Connectivity: reports Platform.NetworkAccess
// (Internet unless the host says otherwise) and raises ConnectivityChanged when it changes.
using System;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => Platform.NetworkAccess;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        internal static void OnConnectivityChanged(NetworkAccess access) =>
            ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(access));
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access)
        {
            NetworkAccess = access;
        }

        public NetworkAccess NetworkAccess { get; }
    }
}
