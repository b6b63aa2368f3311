/*
 * Request payload with a new email address, the current password, device and activation code; only
 * EmailAddress is marked Audit.
 */
using GarviRex.Common.Unified.Features.Audits;
using GarviRex.Common.Unified.Features.Users;

namespace GarviRex.Common.Unified.Features.Authentication
{
    public class ChangeEmailAddressContract
    {
        [Audit]
        public string EmailAddress { get; set; }

        public string CurrentPassword { get; set; }

        public DeviceContract Device { get; set; }
        public string ActivationCode { get; set; }
    }
}
