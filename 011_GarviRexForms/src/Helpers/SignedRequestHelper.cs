/*
 * Wraps outgoing DTOs in signed requests and decrypts responses, both with the current user's
 * device private key from app state. Build serializes the DTO to JSON and derives the public key
 * from that private key, then signs only after every field is set. Decrypt skips a null response.
 */
using Common.Crypto;
using GarviRex.Common.Unified;
using GarviRex.Forms.Configuration;
using Newtonsoft.Json;

namespace GarviRex.Forms.Helpers
{
    public static class SignedRequestHelper
    {
        public static SignedRequest<T> Build<T>(string intendedResource, T dto)
        {
            var request = new SignedRequest<T>
            {
                IntendedResource = intendedResource,
                PublicKey = RsaHelper.GetPublicKey(App.CurrentUserState.UserDevicePrivateKey),
                Json = JsonConvert.SerializeObject(dto)
            };
            request.Sign(x => RsaHelper.SignHash(App.CurrentUserState.UserDevicePrivateKey, x));
            return request;
        }

        public static void Decrypt<T>(EncryptedResponse<T> response)
        {
            response?.Decrypt(
                x => RsaHelper.Decrypt(App.CurrentUserState.UserDevicePrivateKey, x),
                JsonConvert.DeserializeObject<T>);
        }
    }
}
