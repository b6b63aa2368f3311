// Stand-in for the Xamarin.Essentials package's Permissions, as on a new phone: each permission
// starts not granted (Denied, as Android reports a permission it has not granted); a request of one
// not granted is answered as the user answers the OS's prompt (Deny when Platform.DenyPermissions,
// else Allow), and a grant is kept in Platform.DataFolder/permissions.json, as the OS keeps it.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4
    }

    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();

            public abstract Task<PermissionStatus> RequestAsync();
        }

        public class BasePlatformPermission : BasePermission
        {
            static readonly FileStore Grants = new FileStore("permissions.json");

            public override Task<PermissionStatus> CheckStatusAsync() =>
                Task.FromResult(Grants.ContainsKey(GetType().Name) ? PermissionStatus.Granted : PermissionStatus.Denied);

            public override Task<PermissionStatus> RequestAsync()
            {
                if (!Grants.ContainsKey(GetType().Name))
                {
                    if (Platform.DenyPermissions)
                        return Task.FromResult(PermissionStatus.Denied);
                    Grants.Set(GetType().Name, "granted");
                }
                return Task.FromResult(PermissionStatus.Granted);
            }
        }

        public class Camera : BasePlatformPermission
        {
        }

        public class LocationWhenInUse : BasePlatformPermission
        {
        }

        public class StorageWrite : BasePlatformPermission
        {
        }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message)
        {
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }
}
