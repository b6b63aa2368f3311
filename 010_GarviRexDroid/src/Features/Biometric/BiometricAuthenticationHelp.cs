/*
 * Kinds of biometric help event passed to IAuthenticationFailedListener.OnHelp.
 */
namespace GarviRex.Droid.Features.Biometric
{
    public enum BiometricAuthenticationHelp
    {
        MovedTooFast,
        MovedTooSlow,
        Partial,
        Insufficient,
        Dirty        
    }
}
