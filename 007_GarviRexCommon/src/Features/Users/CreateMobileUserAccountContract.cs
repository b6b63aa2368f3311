/*
 * Carries the email, passwords, activation code, device and public key XML used to create a mobile
 * account; only the two password properties carry AuditIgnore.
 */
using Torvevik.Core.Auditing;

namespace GarviRex.Common.Features.Users
{
    [AuditClass]
    public class CreateMobileUserAccountContract
    {
        public string EmailAddress { get; set; }

        [AuditIgnore]
        public string Password { get; set; }

        [AuditIgnore]
        public string ConfirmPassword { get; set; }
        public string ActivationCode { get; set; }
        public DeviceContract Device { get; set; }
        public string PublicKeyXml { get; set; }

    }
}
