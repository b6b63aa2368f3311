using System;
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Forms.Features.Mdl.Models
{
    /// <summary>
    /// The licence to provision and the solved device key challenge.
    /// </summary>
    public class MdlProvisionModel : IDeviceKeySolvedChallenge
    {
        public string DriversLicenseNumber { get; set; }
        public Guid ChallengeId { get; set; }
        public string KeyVerificationBase64 { get; set; }
    }
}
