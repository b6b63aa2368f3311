// Stands in for the Android head's BiometricService/LegacyFingerprintService (IBiometricService;
// their source is not in the tree). This host has no biometric sensor: nothing is available and
// authentication cannot run.
using System.Threading;
using System.Threading.Tasks;
using GarviRex.Forms.PlatformServices;

namespace GarviRex.AndroidHost.Services
{
    public class BiometricService : IBiometricService
    {
        public Task<BiometricAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false) =>
            Task.FromResult(BiometricAvailability.NoSensor);

        public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false) => Task.FromResult(false);

        public Task<BiometricAuthenticationResult> AuthenticateAsync(string reason, CancellationToken cancellationToken = default) =>
            AuthenticateAsync(new AuthenticationRequestConfiguration(reason), cancellationToken);

        public Task<BiometricAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default) =>
            Task.FromResult(new BiometricAuthenticationResult
            {
                Status = FingerprintAuthenticationResultStatus.NotAvailable,
                ErrorMessage = "Biometric authentication is not available on this device."
            });

        public Task<AuthenticationType> GetAuthenticationTypeAsync() => Task.FromResult(AuthenticationType.None);
    }
}
