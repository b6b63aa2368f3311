namespace GarviRex.Common.Unified
{
    /// <summary>
    /// Marks a response that carries its data encrypted, see EncryptedResponse.
    /// </summary>
    public interface IEncryptedResponse
    {
    }
}
