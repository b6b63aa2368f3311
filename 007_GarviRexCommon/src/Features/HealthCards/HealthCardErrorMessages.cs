/*
 * User-facing health card error texts, exposed as static read-only properties that return fixed
 * strings. GeneralError asks the user to wait and retry. The others cover no match, several
 * matches, guardian or dependent mismatches, a duplicate dependent and a card that can no longer
 * be reached.
 */
namespace GarviRex.Common.Features.HealthCards
{
    public class HealthCardErrorMessages
    {
        public static string GeneralError { get => "It is taking longer than expected to retrieve your SMART Health Card. Please wait a few minutes and try again."; }
        public static string NotFound { get => "Your SMART health card could not be reliably located at this time."; }
        /// <summary>
        /// Requery is the multiple-match case.
        /// </summary>
        public static string Requery { get => "We found more than one potential match for your vaccination status. Please report this issue to our support team using the button below."; }
        public static string GuardianNotFound { get => "We are unable to match your information to the guardian listed on this dependent health card."; }
        public static string DuplicateDependent { get => "You have already added this dependent to your account."; }
        public static string DependentNotFound { get => "Your dependent's SMART Health Card could not be reliably located at this time."; }
        public static string NoLongerAccessible { get => "Your existing SMART health card is not currently accessible. Please try to retrieve it again."; }
    }
}
