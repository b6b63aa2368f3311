/*
 * Carries the URL returned when a payment token is requested.
 */
namespace GarviRex.Common.Unified.Features.Renewals
{
    public class PaymentTokenContract
    {
        public string Url { get; set; }
    }
}
