/*
 * Converts between result codes and the canonical AccessionResult strings in both directions,
 * returning an empty string for anything unmatched.
 */
using GarviRex.Common.Features.HealthCards.Accessions;

namespace GarviRex.Common.Features.HealthCards.Fhir.Observations
{
    public class ObservationResourceHelper
    {
        /// <summary>
        /// Codes must match exactly; for example, "60385009" yields "Negative".
        /// </summary>
        public static string GetAccessionResultFromCode(string code) => code switch
        {
            "10828004" => AccessionResult.Positive,
            "60385009" => AccessionResult.Negative,
            "419984006" => AccessionResult.Inconclusive,
            _ => string.Empty
        };


        /// <summary>
        /// The comparison ignores case, so "negative" maps to "60385009". Variants such as
        /// "SARS-CoV-2 Not Detected" give an empty string until they are passed through
        /// GetNormalizedResult, and null also gives an empty string.
        /// </summary>
        public static string GetCodeFromAccessionResult(string result) => result switch
        {
            _ when string.Equals(AccessionResult.Positive, result, System.StringComparison.InvariantCultureIgnoreCase) => "10828004",
            _ when string.Equals(AccessionResult.Negative, result, System.StringComparison.InvariantCultureIgnoreCase) => "60385009",
            _ when string.Equals(AccessionResult.Inconclusive, result, System.StringComparison.InvariantCultureIgnoreCase) => "419984006",
            _ => string.Empty,
        };
    }
}
