/*
 * Carries the device identifier, email address and code that are sent together to check an
 * activation code.
 */
namespace GarviRex.Common.Features.ActivationCodes
{
    public class VerifyActivationCodeContract
    {
        public string DeviceIdentifier { get; set; }

        public string EmailAddress { get; set; }

        public string Code { get; set; }
    }
}
