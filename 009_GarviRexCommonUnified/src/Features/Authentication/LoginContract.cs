/*
 * Carries an API key and a server-issued public key, both marked Audit, plus an optional
 * activation code status.
 */
using GarviRex.Common.Unified.Features.Audits;

namespace GarviRex.Common.Unified.Features.Authentication
{
    public class LoginContract
    {
        [Audit]
        public string ApiKey { get; set; }
        
        [Audit]
        public string ServerIssuedPublicKey { get; set; }

        public ActivationCodeStatus? ActivationCodeStatus { get; set; }
    }
}
