/*
 * Asks for a device key challenge for a Base64 COSE key and states whether key agreement is
 * allowed.
 */
namespace GarviRex.Common.Unified.Features.Credentials
{
    public interface IDeviceKeyRequestChallenge
    {
        bool KeyAgreementAllowed { get; set; }
        string DeviceKeyBase64CoseKey { get; set; }
    }
}
