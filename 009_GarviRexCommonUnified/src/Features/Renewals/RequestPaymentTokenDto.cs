/*
 * Carries the voter and duplicate-license choices for a payment token request.
 */
namespace GarviRex.Common.Unified.Features.Renewals
{
    public class RequestPaymentTokenDto : ICredentialRenewalDto
    {
        public bool VoterFlag { get; set; }

        public bool IsDuplicateLicense { get; set; }
    }
}
