/*
 * Fetches a secret by id and checks a nonce against a device secret id.
 */
namespace GarviRex.Common.Features.VerifyYou
{
    public interface ISharedSecretProvider
    {
        SecretResult GetSecretById(int secretId);
        bool ValidNonce(long nonce, int resultDeviceSecretId);
    }
}
