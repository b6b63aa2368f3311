using System;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using GarviRex.Droid.Configuration;
using GarviRex.Forms.PlatformServices;
using Xamarin.Essentials;
using Permission = Android.Content.PM.Permission;

namespace GarviRex.Droid.Features.Bluetooth;

[Obsolete("Use MdlPermissionService")]
public class ObsoleteMdlPermissionService : IObsoleteMdlPermissionService
{
    private const int PermissionRequestCode = 12344;

    public Task<bool> RequestMdlPermissions()
    {
        var activity = Platform.CurrentActivity;
        var result = new TaskCompletionSource<bool>();
        // Registers the pending result under a fixed request code, so a later call replaces an
        // earlier unfinished one. MainActivity is expected to complete it from the permission
        // callback.
        MainActivity.OutstandingPermissionChecks[PermissionRequestCode] = result;

        if (IsNewerSdkBuild())
        {
            // On Android 12 we need to request bluetooth advertise, connect, and scan permissions. Coarse location permission has been deprecated in favour of these
            if (!HasRequiredPermissions(activity))
            {
                // No result is set here; the task completes only once the permission callback
                // resolves it.
                ActivityCompat.RequestPermissions(activity,
                    new[]
                    {
                        Manifest.Permission.BluetoothConnect,
                        Manifest.Permission.BluetoothAdvertise,
                        Manifest.Permission.BluetoothScan,
                        Manifest.Permission.AccessFineLocation
                    }, PermissionRequestCode);
            }
            else result.SetResult(true);
        }
        else
        {
            // On older versions we just need the low-powered permission, Fine Location has too much trouble
            if (!HasSimpleBluetoothPermission(activity))
            {
                ActivityCompat.RequestPermissions(activity,
                    new[]
                    {
                        Manifest.Permission.Bluetooth,
                    }, PermissionRequestCode);
            }
            else result.SetResult(true);
        }

        return result.Task;
    }

    public Task<bool> HasGrantedMdlPermissions()
    {
        var activity = Platform.CurrentActivity;
        var result = new TaskCompletionSource<bool>();
        // The result is set synchronously below, so it is registered only when no request is
        // already held under this code.
        if (!MainActivity.OutstandingPermissionChecks.ContainsKey(PermissionRequestCode))
            MainActivity.OutstandingPermissionChecks[PermissionRequestCode] = result;
                            
        if (IsNewerSdkBuild())
        {
            result.SetResult(HasRequiredPermissions(activity));
        }
        else
        {
            result.SetResult(HasSimpleBluetoothPermission(activity));
        }

        return result.Task;
    }

    private bool IsNewerSdkBuild() => (int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.S;

    /// <summary>
    /// Returns true only if all four permissions are granted.
    /// </summary>
    private bool HasRequiredPermissions(Activity activity) => 
        ContextCompat.CheckSelfPermission(activity, Manifest.Permission.BluetoothConnect) == Permission.Granted &&
        ContextCompat.CheckSelfPermission(activity, Manifest.Permission.BluetoothAdvertise) == Permission.Granted &&
        ContextCompat.CheckSelfPermission(activity, Manifest.Permission.BluetoothScan) == Permission.Granted &&
        ContextCompat.CheckSelfPermission(activity, Manifest.Permission.AccessFineLocation) == Permission.Granted;
    
    private bool HasSimpleBluetoothPermission(Activity activity) =>
        ContextCompat.CheckSelfPermission(activity, Manifest.Permission.Bluetooth) == Permission.Granted;
}
