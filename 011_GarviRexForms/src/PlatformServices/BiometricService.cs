/*
 * Declares the platform biometric contract and the enums it reports. Availability checks take an
 * optional flag that allows alternative authentication. Authentication accepts either a reason
 * string or an AuthenticationRequestConfiguration, and both forms can be cancelled.
 */
using System.Threading;
using System.Threading.Tasks;

namespace GarviRex.Forms.PlatformServices
{
    public interface IBiometricService
    {
        Task<BiometricAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false);
        Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);
        Task<BiometricAuthenticationResult> AuthenticateAsync(
            string reason,
            CancellationToken cancellationToken = default);
        Task<BiometricAuthenticationResult> AuthenticateAsync(
            AuthenticationRequestConfiguration authRequestConfig,
            CancellationToken cancellationToken = default);

        Task<AuthenticationType> GetAuthenticationTypeAsync();
    }

    /// <summary>
    /// Available is the first member and therefore the default value, so an unassigned
    /// BiometricAvailability reads as Available, not Unknown.
    /// </summary>
    public enum BiometricAvailability
    {
        Available,
        NoImplementation,
        NoApi,
        NoPermission,
        NoSensor,
        NoBiometric,
        Unknown,
        Denied
    }

    public enum FingerprintAuthenticationResultStatus
    {
        Unknown,
        Succeeded,
        FallbackRequested,
        Failed,
        Canceled,
        TooManyAttempts,
        UnknownError,
        NotAvailable,
        Denied
    }

    public enum AuthenticationType
    {
        None,
        Fingerprint,
        Face
    }
}
