/*
 * Normalizes test result text: each of three canonical words has one longer alternate spelling,
 * and the Positives, Negatives and Inconclusives arrays pair them.
 */
using System.Linq;

namespace GarviRex.Common.Unified.Features.HealthCards.Accessions
{
    public class AccessionResult
    {
        public const string Positive = "Positive";
        public const string PositiveSarsCov2 = "Positive SARS-CoV-2";

        public const string Negative = "Negative";
        public const string NotDetected = "SARS-CoV-2 Not Detected";

        public const string Inconclusive = "Inconclusive";
        public const string InconclusiveSarsCov2 = "SARS-CoV-2 Inconclusive";

        /// <summary>
        /// Union keeps first-seen order and drops duplicates, giving six strings from "Positive"
        /// through "SARS-CoV-2 Inconclusive"; this array and the three group arrays are rebuilt on
        /// every read.
        /// </summary>
        public static string[] Values =>
            Enumerable.Empty<string>()
                .Union(Positives)
                .Union(Negatives)
                .Union(Inconclusives)
                .ToArray();

        public static string[] Positives => new[] { Positive, PositiveSarsCov2 };

        public static string[] Negatives => new[] { Negative, NotDetected };

        public static string[] Inconclusives => new[] { Inconclusive, InconclusiveSarsCov2 };

        /// <summary>
        /// Returns the canonical word of whichever group holds the input, matched exactly and
        /// case-sensitively: "SARS-CoV-2 Not Detected" gives "Negative", while "negative", null or
        /// unknown text comes back unchanged.
        /// </summary>
        public static string GetNormalizedResult(string result)
        {
            if (Positives.Contains(result))
            {
                return Positive;
            }
            else if (Negatives.Contains(result))
            {
                return Negative;
            }
            else if (Inconclusives.Contains(result))
            {
                return Inconclusive;
            }
            return result;
        }
    }
}
