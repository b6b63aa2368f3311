/*
 * Renewal status values are kept as string constants, not enum members; nameof makes each value
 * equal its own member name, so PendingPayment holds "PendingPayment".
 */
namespace GarviRex.Common.Features.Renewals
{
    public static class RenewalStatus
    {
        public const string PendingPayment = nameof(PendingPayment);
        public const string PaymentComplete = nameof(PaymentComplete);
        public const string PendingIssuance = nameof(PendingIssuance);
        public const string IssuanceComplete = nameof(IssuanceComplete);
        public const string Failed = nameof(Failed);

    }
}
