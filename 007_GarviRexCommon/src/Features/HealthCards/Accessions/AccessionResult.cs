/*
 * Lists the accepted spellings of a test result and folds each variant onto one of three canonical
 * values: Positive, Negative or Inconclusive.
 */
using System.Linq;
using System;

namespace GarviRex.Common.Features.HealthCards.Accessions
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
        /// Union removes duplicates, so this yields the six distinct strings, with the positives
        /// first.
        /// </summary>
        public static string[] Values => Enumerable.Empty<string>().Union(Positives).Union(Negatives).Union(Inconclusives).ToArray();

        public static string[] Positives => new string[] { Positive, PositiveSarsCov2 };
        public static string[] Negatives => new string[] { Negative, NotDetected };
        public static string[] Inconclusives => new string[] { Inconclusive, InconclusiveSarsCov2 };

        /// <summary>
        /// Matching is exact and case-sensitive. For example, "SARS-CoV-2 Not Detected" becomes
        /// "Negative", while an unknown or null input is returned unchanged.
        /// </summary>
        public static string GetNormalizedResult(string result)
        => (Positives.Contains(result), Negatives.Contains(result), Inconclusives.Contains(result)) switch
        {
            (true, false, false) => Positive,
            (false, true, false) => Negative,
            (false, false, true) => Inconclusive,
            _ => result
        };
    }
}
