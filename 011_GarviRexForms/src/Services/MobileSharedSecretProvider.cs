using System.Collections.Generic;
using GarviRex.Common.Unified.Features.VerifyYou;
using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.Services
{
    /// <summary>
    /// The device knows only the secret issued with its own licence (App.LicenseState), which it
    /// uses to sign VerifyYou codes. A nonce is accepted once per secret while the app runs.
    /// </summary>
    public class MobileSharedSecretProvider : ISharedSecretProvider
    {
        private static readonly HashSet<(long, int)> usedNonces = new HashSet<(long, int)>();

        public SecretResult GetSecretById(int secretId)
        {
            var license = App.LicenseState;
            if (license?.SecretBytes == null || license.SecretId != secretId)
            {
                return new SecretResult
                {
                    DeviceSecretId = secretId,
                    ErrorType = InternalVerifyYouErrorType.NoSuchSecretId,
                    ErrorMessage = "Your license is not available on this device. Please refresh your license and try again."
                };
            }

            return new SecretResult { SecretKey = license.SecretBytes, DeviceSecretId = secretId };
        }

        public bool ValidNonce(long nonce, int resultDeviceSecretId)
        {
            lock (usedNonces)
            {
                return usedNonces.Add((nonce, resultDeviceSecretId));
            }
        }
    }
}
