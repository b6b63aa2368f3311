/*
 * Request payload holding an email address, password, activation code, device details and an XML
 * public key; every property except Password is marked with Audit.
 */
using GarviRex.Common.Unified.Features.Audits;
using GarviRex.Common.Unified.Features.Users;

namespace GarviRex.Common.Unified.Features.Authentication
{
    public class AuthenticateMobileUserContract
    {
        [Audit]
        public string EmailAddress { get; set; }
        public string Password { get; set; }

        [Audit]
        public string ActivationCode { get; set; }

        [Audit]
        public DeviceContract Device { get; set; }

        [Audit]
        public string PublicKeyXml { get; set; }
    }
}
