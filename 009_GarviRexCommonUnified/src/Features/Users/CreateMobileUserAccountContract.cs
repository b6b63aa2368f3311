/*
 * Account creation request carrying email, password and confirmation, activation code, device
 * details and public key XML. The class is tagged AuditClass, and both password fields are tagged
 * AuditIgnore.
 */
using GarviRex.Common.Unified.Features.Audits;

namespace GarviRex.Common.Unified.Features.Users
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
