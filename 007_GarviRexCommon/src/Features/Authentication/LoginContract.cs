/*
 * Carries an API key, a server-issued public key and an activation code status, which stays null
 * when no status is given.
 */
using Torvevik.Core.Auditing;

namespace GarviRex.Common.Features.Authentication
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
