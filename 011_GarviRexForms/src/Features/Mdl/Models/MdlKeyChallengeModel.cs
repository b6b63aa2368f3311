using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Forms.Features.Mdl.Models
{
    /// <summary>
    /// The new device key for which a provisioning challenge is requested.
    /// </summary>
    public class MdlKeyChallengeModel : IDeviceKeyRequestChallenge
    {
        public bool KeyAgreementAllowed { get; set; }
        public string DeviceKeyBase64CoseKey { get; set; }
    }
}
