namespace GarviRex.Forms.Features.Permission.Services
{
    /// <summary>
    /// The platform's fine location permission.
    /// </summary>
    public interface IFineLocationPermission : IPermission
    {
    }
}
