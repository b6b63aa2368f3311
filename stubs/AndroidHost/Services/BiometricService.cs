// Stands in for the Android head's BiometricService/LegacyFingerprintService (IBiometricService;
// their source is not in the tree). The host's --biometric option sets the sensor: "yes" is a
// sensor whose prompt the user passes, "no" one whose prompt the user cancels; without it there is
// no sensor: nothing is available and authentication cannot run.
using System;
using System.Threading;
using System.Threading.Tasks;
using GarviRex.Forms.PlatformServices;

namespace GarviRex.AndroidHost.Services
{
    public class BiometricService : IBiometricService
    {
        /// <summary>True: the user passes the prompt; false: the user cancels it; null: no sensor.</summary>
        public static bool? UserPasses { get; set; }

        public Task<BiometricAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false) =>
            Task.FromResult(UserPasses == null ? BiometricAvailability.NoSensor : BiometricAvailability.Available);

        public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false) => Task.FromResult(UserPasses != null);

        public Task<BiometricAuthenticationResult> AuthenticateAsync(string reason, CancellationToken cancellationToken = default) =>
            AuthenticateAsync(new AuthenticationRequestConfiguration(reason), cancellationToken);

        public Task<BiometricAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default)
        {
            if (UserPasses == null)
                return Task.FromResult(new BiometricAuthenticationResult
                {
                    Status = FingerprintAuthenticationResultStatus.NotAvailable,
                    ErrorMessage = "Biometric authentication is not available on this device."
                });
            Console.WriteLine($"[device] biometric prompt \"{authRequestConfig.Reason}\": the user {(UserPasses == true ? "passes" : "cancels")}");
            return Task.FromResult(new BiometricAuthenticationResult
            {
                Status = UserPasses == true ? FingerprintAuthenticationResultStatus.Succeeded : FingerprintAuthenticationResultStatus.Canceled
            });
        }

        public Task<AuthenticationType> GetAuthenticationTypeAsync() =>
            Task.FromResult(UserPasses == null ? AuthenticationType.None : AuthenticationType.Fingerprint);
    }
}
