/*
 * Callbacks for each failed biometric try and for help events, which carry a
 * BiometricAuthenticationHelp kind plus the platform's native text.
 */
using GarviRex.Droid.Features.Biometric;
using GarviRex.Forms.PlatformServices;

namespace GarviRex.Droid.PlatformServices.Contract
{
    public interface IAuthenticationFailedListener
    {
        void OnFailedTry();
        void OnHelp(BiometricAuthenticationHelp help, string nativeHelpText);
    }
}
