/*
 * Contract for an asynchronous biometric authentication that yields a
 * BiometricAuthenticationResult, reports failed tries and help to a listener, and honors a
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using GarviRex.Droid.PlatformServices.Contract;
using GarviRex.Forms.PlatformServices;

namespace GarviRex.Droid.Features.Biometric
{
    public interface IAndroidBiometricImplementation
    {
        Task<BiometricAuthenticationResult> AuthenticateNoDialogAsync(IAuthenticationFailedListener failedListener, CancellationToken cancellationToken);
    }
}
