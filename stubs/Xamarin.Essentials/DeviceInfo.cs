// Stand-in for the Xamarin.Essentials package's DeviceInfo and DeviceDisplay: the machine the host
// runs on (name, OS version, DMI vendor/product where Linux has them) and the display the host set
// in Platform.MainDisplayInfo.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Model => ReadDmi("product_name") ?? RuntimeInformation.OSDescription;

        public static string Manufacturer => ReadDmi("sys_vendor") ?? "Unknown";

        public static string Name => Environment.MachineName;

        public static string VersionString => Environment.OSVersion.Version.ToString();

        public static Version Version => Environment.OSVersion.Version;

        public static DevicePlatform Platform => new DevicePlatform(
            OperatingSystem.IsLinux() ? "Linux" : OperatingSystem.IsWindows() ? "Windows" : OperatingSystem.IsMacOS() ? "macOS" : "Unknown");

        private static string ReadDmi(string name)
        {
            var path = Path.Combine("/sys/class/dmi/id", name);
            return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }
    }

    public readonly struct DevicePlatform
    {
        private readonly string name;

        internal DevicePlatform(string name)
        {
            this.name = name;
        }

        public override string ToString() => name ?? string.Empty;
    }

    public static class DeviceDisplay
    {
        public static bool KeepScreenOn { get; set; }

        public static DisplayInfo MainDisplayInfo => Platform.MainDisplayInfo;
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        /// <summary>Width in pixels.</summary>
        public double Width { get; }

        /// <summary>Height in pixels.</summary>
        public double Height { get; }

        /// <summary>Pixels per device-independent unit.</summary>
        public double Density { get; }
    }
}
