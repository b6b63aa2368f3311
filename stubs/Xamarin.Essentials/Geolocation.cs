// Stand-in for the Xamarin.Essentials package's Geolocation, MediaPicker and FileSystem: the location
// is the one the host set in Platform.Location (null: no fix); capture goes through the host's
// camera stand-in; app data and cache folders live under Platform.DataFolder.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum GeolocationAccuracy
    {
        Default = 0,
        Lowest = 1,
        Low = 2,
        Medium = 3,
        High = 4,
        Best = 5
    }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }

        public TimeSpan Timeout { get; set; }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public static class Geolocation
    {
        public static Task<Location> GetLocationAsync(GeolocationRequest request) => Task.FromResult(Platform.Location);
    }

    public static class MediaPicker
    {
        public static bool IsCaptureSupported => true;
    }

    public static class FileSystem
    {
        public static string AppDataDirectory => Platform.Folder("files");

        public static string CacheDirectory => Platform.Folder("cache");
    }
}
