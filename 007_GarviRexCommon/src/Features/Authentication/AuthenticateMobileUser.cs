/*
 * Defines the request payloads for mobile sign-in and for changing the account email address. Both
 * carry the device and an activation code, and sign-in also carries a public key in XML form. Only
 * some properties are marked with Audit; the password fields are not.
 */
using Torvevik.Core.Auditing;
using GarviRex.Common.Features.Users;

namespace GarviRex.Common.Features.Authentication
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

    public class ChangeEmailAddressContract
    {
        [Audit]
        public string EmailAddress { get; set; }

        public string CurrentPassword { get; set; }

        public DeviceContract Device { get; set; }
        
        public string ActivationCode { get; set; }
    }
}
