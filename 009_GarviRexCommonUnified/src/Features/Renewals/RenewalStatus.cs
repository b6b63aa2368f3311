/*
 * Names renewal states as string constants equal to their own names and groups them into arrays
 * for membership checks. PaymentCompleteOrGreater holds three states and PendingIssuanceOrGreater
 * holds two; neither contains NotFound, PendingPayment or Failed.
 */
namespace GarviRex.Common.Unified.Features.Renewals
{
    public static class RenewalStatus
    {
        public const string NotFound = nameof(NotFound);
        public const string PendingPayment = nameof(PendingPayment);
        public const string PaymentComplete = nameof(PaymentComplete);
        public const string PendingIssuance = nameof(PendingIssuance);
        public const string IssuanceComplete = nameof(IssuanceComplete);
        public const string Failed = nameof(Failed);

        public static string[] PendingIssuanceOrGreater = { PendingIssuance, IssuanceComplete };
        public static string[] PaymentCompleteOrGreater = { PaymentComplete, PendingIssuance, IssuanceComplete };
    }
}
