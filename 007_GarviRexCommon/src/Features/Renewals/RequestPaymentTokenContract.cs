/*
 * Carries two flags, VoterFlag and IsDuplicateLicense, for a payment-token request.
 */
namespace GarviRex.Common.Features.Renewals
{
    public class RequestPaymentTokenContract
    {
        public bool VoterFlag { get; set; }
        public bool IsDuplicateLicense { get; set; }
    }
}
