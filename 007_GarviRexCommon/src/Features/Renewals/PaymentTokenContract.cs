/*
 * Carries a single Url string for a payment token.
 */
namespace GarviRex.Common.Features.Renewals
{
    public class PaymentTokenContract
    {
        public string Url { get; set; }
    }
}
