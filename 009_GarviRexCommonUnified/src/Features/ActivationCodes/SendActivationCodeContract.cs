/*
 * Request data pairing an email address with a device identifier.
 */
namespace GarviRex.Common.Unified.Features.ActivationCodes
{
    public class SendActivationCodeContract
    {
        public string EmailAddress { get; set; }
        public string DeviceIdentifier { get; set; }
    }
}
