/*
 * Translates between plain result words and the codes in FhirResource.Result in both directions,
 * returning an empty string, never null, for anything outside the three known values.
 */
using System;
using GarviRex.Common.Unified.Features.HealthCards.Accessions;

namespace GarviRex.Common.Unified.Features.HealthCards.Fhir.Observations
{
    public class ObservationResourceHelper
    {
        /// <summary>
        /// Matches the code exactly and case-sensitively; the returned words equal
        /// AccessionResult.Positive, Negative and Inconclusive, so those three survive a round trip
        /// through both methods.
        /// </summary>
        public static string GetAccessionResultFromCode(string code)
        {
            switch (code)
            {
                case FhirResource.Result.Positive:
                    return "Positive";

                case FhirResource.Result.Negative:
                    return "Negative";

                case FhirResource.Result.Inconclusive:
                    return "Inconclusive";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Ignores case under the invariant culture, so "NEGATIVE" yields the negative code, but
        /// only the three plain words match: "Positive SARS-CoV-2" or null returns an empty string
        /// unless first passed through AccessionResult.GetNormalizedResult.
        /// </summary>
        public static string GetCodeFromAccessionResult(string result)
        {
            if (string.Equals(AccessionResult.Positive, result, StringComparison.InvariantCultureIgnoreCase))
            {
                return FhirResource.Result.Positive;
            }
            else if (string.Equals(AccessionResult.Negative, result, StringComparison.InvariantCultureIgnoreCase))
            {
                return FhirResource.Result.Negative;
            }
            else if (string.Equals(AccessionResult.Inconclusive, result, StringComparison.InvariantCultureIgnoreCase))
            {
                return FhirResource.Result.Inconclusive;
            }
            return string.Empty;
        }
    }
}
