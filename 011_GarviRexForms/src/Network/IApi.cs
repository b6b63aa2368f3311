namespace GarviRex.Forms.Network
{
    /// <summary>
    /// Marks the Refit API interfaces that the API services can call.
    /// </summary>
    public interface IApi
    {
    }
}
