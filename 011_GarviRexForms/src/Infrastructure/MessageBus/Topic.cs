namespace GarviRex.Forms.Infrastructure.MessageBus
{
    public enum Topic
    {
        /// <summary>
        /// The platform has the user's answer to a permission request.
        /// </summary>
        ReceivedPermissionResult
    }
}
