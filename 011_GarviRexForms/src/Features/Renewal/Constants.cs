/*
 * Holds user-facing text for the renewal flow: a continue button caption, eligible and
 * not-eligible messages, a fee explanation and the voter registration opt-in label.
 */
namespace GarviRex.Forms.Features.Renewal
{
    public static class Constants
    {
        public const string NextScreenButtonText = "Continue";
        public const string IsEligible = "You are eligible to renew your license in GarviRex";
        public const string IsNotEligible = "You are not eligible for renewal";
        public const string CostExplanation = "These are the fees that you will be charged for your renewal";
        public const string VoterRegistration = "I would like to register to vote";
    }
}
