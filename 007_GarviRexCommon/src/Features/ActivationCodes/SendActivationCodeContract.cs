/*
 * Request body that carries the email address and device identifier used when asking for an
 * activation code to be sent.
 */
namespace GarviRex.Common.Features.ActivationCodes;

public class SendActivationCodeContract
{
    public string EmailAddress { get; set; }

    public string DeviceIdentifier { get; set; }
}
