// Stands in for the Android head's SettingsService (ISettingsService; its source is not in the
// tree), which opens the OS settings page of the app. There is no OS settings page on this host:
// the request is only shown.
using System;
using GarviRex.Forms.PlatformServices;

namespace GarviRex.AndroidHost.Services
{
    public class SettingsService : ISettingsService
    {
        public void OpenSettings() => Console.WriteLine("[device] app settings opened");
    }
}
