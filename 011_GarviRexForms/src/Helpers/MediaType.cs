/*
 * Media type keys whose string values equal their constant names through nameof.
 */
namespace GarviRex.Forms.Helpers
{
    public static class MediaType
    {
        public const string FrontPortrait = nameof(FrontPortrait);
        public const string ApplicantSignature = nameof(ApplicantSignature);
    }
}
