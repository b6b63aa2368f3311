namespace GarviRex.Forms.Features.Permission.Services
{
    /// <summary>
    /// The platform's Bluetooth permissions, checked and requested together.
    /// </summary>
    public interface IBluetoothPermission : IPermission
    {
    }
}
