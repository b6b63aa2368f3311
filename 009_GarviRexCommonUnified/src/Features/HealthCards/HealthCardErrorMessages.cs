/*
 * User-facing error texts for SMART Health Card retrieval and dependent linking, exposed as
 * get-only static properties.
 */
namespace GarviRex.Common.Unified.Features.HealthCards;

public class HealthCardErrorMessages
{
    /// <summary>
    /// Each property is expression-bodied, so every read returns the same literal. Unlike a public
    /// field, none of these can be reassigned at runtime.
    /// </summary>
    public static string GeneralError => "It is taking longer than expected to retrieve your SMART Health Card. Please wait a few minutes and try again.";
    public static string NotFound => "Your SMART health card could not be reliably located at this time.";
    public static string Requery => "We found more than one potential match for your vaccination status. Please report this issue to our support team using the button below.";
    public static string GuardianNotFound => "We are unable to match your information to the guardian listed on this dependent health card.";
    public static string DuplicateDependent => "You have already added this dependent to your account.";
    public static string DependentNotFound => "Your dependent's SMART Health Card could not be reliably located at this time.";
    public static string NoLongerAccessible => "Your existing SMART health card is not currently accessible. Please try to retrieve it again.";
}
