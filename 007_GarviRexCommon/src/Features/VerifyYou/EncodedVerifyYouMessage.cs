/*
 * Result of encoding: either EncodedValue or an ErrorMessage from the secret lookup.
 */
namespace GarviRex.Common.Features.VerifyYou
{
    public class EncodedVerifyYouMessage
    {
        public string ErrorMessage { get; set; }
        public bool ExceptionalCase { get; set; }
        public string EncodedValue { get; set; }
    }
}
