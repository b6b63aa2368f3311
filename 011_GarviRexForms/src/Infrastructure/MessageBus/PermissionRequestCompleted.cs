namespace GarviRex.Forms.Infrastructure.MessageBus
{
    /// <summary>
    /// Published on Topic.ReceivedPermissionResult when a permission request is answered.
    /// </summary>
    public class PermissionRequestCompleted
    {
    }
}
