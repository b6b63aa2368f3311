/*
 * Declares a Xamarin.Essentials platform permission whose single required Android permission is
 * fine location, flagged as runtime so it is asked of the user while the app runs.
 */
using System.Collections.Generic;
using Acr.UserDialogs;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;
using GarviRex.Forms.Features.Permission.Services;

namespace GarviRex.Droid.Features.Bluetooth;

public class FineLocationPermission : BasePlatformPermission,
        IFineLocationPermission
{
    public override (string androidPermission, bool isRuntime)[] RequiredPermissions
    {
        get
        {
            var results = new List<(string permission, bool isRuntime)>();
            results.Add((Android.Manifest.Permission.AccessFineLocation, true));
            return results.ToArray();
        }
    }
}
