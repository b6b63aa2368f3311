/*
 * Names the three purposes an activation code can be issued for.
 */
namespace GarviRex.Common.Features.ActivationCodes
{
    public enum ActivationCodeType
    {
        NewAccountVerification,
        NewDeviceVerification,
        ChangeEmailAddresVerification,
    }
}
