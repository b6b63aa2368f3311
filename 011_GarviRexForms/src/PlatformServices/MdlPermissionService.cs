/*
 * Both interfaces request permission asynchronously and return a bool. The second is marked
 * obsolete, so any reference to it raises a warning.
 */
using System.Threading.Tasks;

namespace GarviRex.Forms.PlatformServices
{
    public interface IMdlPermissionService
    {
        Task<bool> RequestAsync();
    }

    [System.Obsolete("Use IMdlPermissionService")]
    public interface IObsoleteMdlPermissionService
    {
        Task<bool> RequestMdlPermissions();
    }
}
