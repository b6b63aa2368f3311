/*
 * Holds two COVID helpers that share nothing: a visibility rule for test results and a static
 * table of known vaccines. ShouldHideTest looks only at a test's EffectiveDate text and Result
 * string and measures age against local now. List is the table, each entry carrying CVX and CPT
 * codes, a dose count, a maker, names and an mRNA flag, and Codes projects it to CVX codes in
 * table order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Features.HealthCards.CovidSearch
{
    public static class CovidVaccinationHelper
    {
        /// <summary>
        /// Returns true once a test is old enough to hide: more than 120 days for Positive or
        /// Inconclusive, more than 5 days for anything else. Age is the fractional TotalDays
        /// between local DateTime.Now and the parsed date, so a test exactly 120.0 days old is
        /// still shown. Example: a Negative dated 6 days ago returns true, while a Positive with
        /// the same date returns false until it passes 120 days.
        /// </summary>
        public static bool ShouldHideTest(TestResultDto test)
        {
            // DateTime.Parse reads the text with the current culture and throws when EffectiveDate
            // is null or unreadable; a date with no time part is taken as midnight, and a null
            // test throws before this parse.
            var date = DateTime.Parse(test.EffectiveDate);

            // The comparison is exact and case-sensitive, so "positive", or a spelling such as
            // "Positive SARS-CoV-2" that AccessionResult would normalize, falls to the 5-day rule.
            if (test.Result == "Positive" || test.Result == "Inconclusive")
            {
                return DateTime.Now.Subtract(date).TotalDays > 120;
            }
            // A future date gives negative days, so such a test is never hidden by either rule.
            return DateTime.Now.Subtract(date).TotalDays > 5;
        }

        /// <summary>
        /// Rebuilt from List on every read, so changes made to List show up here; the 21 codes come
        /// back in table order, and all of them are distinct.
        /// </summary>
        public static List<string> Codes => List.Select(z => z.CVXCode).ToList();

        /// <summary>
        /// A public static field, not readonly, shared by all callers, so anything that adds to it
        /// also changes Codes. Of the 21 entries, every one needs two doses except the Janssen
        /// entry (CVX 212) with one, and IsMrna is true only on the 17 Pfizer and Moderna entries.
        /// CPT 91304 sits on both Novavax entries (CVX 211 and 313), so a lookup by CPT code can
        /// match either.
        /// </summary>
        public static List<KnownVaccination> List = new List<KnownVaccination>()
        {
            new KnownVaccination{
                // Entries run Pfizer first, then Moderna, then the rest, not in CVX order.
                // Manufacturer text differs within one maker, "Moderna, Inc" on CVX 207 but
                // "Moderna" elsewhere, so grouping by ShortName keeps makers together where
                // Manufacturer would split them.
                CVXCode = "208",
                CPTCode = "91300",
                RequiredDoses= 2,
                Manufacturer = "Pfizer, Inc",
                Name = "Pfizer-BioNTech COVID-19 Vaccine",
                ShortName = "Pfizer",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "217",
                CPTCode = "91305",
                RequiredDoses= 2,
                Manufacturer = "Pfizer, Inc",
                Name = "Pfizer-BioNTech COVID-19 Vaccine",
                ShortName = "Pfizer",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "218",
                CPTCode = "91307",
                RequiredDoses= 2,
                Manufacturer = "Pfizer, Inc",
                Name = "Pfizer-BioNTech COVID-19 Vaccine",
                ShortName = "Pfizer",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "219",
                CPTCode = "91308",
                RequiredDoses= 2,
                Manufacturer = "Pfizer, Inc",
                Name = "Pfizer-BioNTech COVID-19 Vaccine",
                ShortName = "Pfizer",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "300",
                CPTCode = "91312",
                RequiredDoses= 2,
                Manufacturer = "Pfizer, Inc",
                Name = "Pfizer-BioNTech COVID-19 Vaccine",
                ShortName = "Pfizer",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "301",
                CPTCode = "91315",
                RequiredDoses= 2,
                Manufacturer = "Pfizer, Inc",
                Name = "Pfizer-BioNTech COVID-19 Vaccine",
                ShortName = "Pfizer",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "302",
                CPTCode = "91317",
                RequiredDoses= 2,
                Manufacturer = "Pfizer, Inc",
                Name = "Pfizer-BioNTech COVID-19 Vaccine",
                ShortName = "Pfizer",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "308",
                CPTCode = "91318",
                RequiredDoses= 2,
                Manufacturer = "Pfizer, Inc",
                Name = "Pfizer Fall 2023 6 months through 4 years of age",
                ShortName = "Pfizer",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "309",
                CPTCode = "91320",
                RequiredDoses= 2,
                Manufacturer = "Pfizer, Inc",
                Name = "Pfizer Fall 2023 12 years and older",
                ShortName = "Pfizer",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "310",
                CPTCode = "91319",
                RequiredDoses= 2,
                Manufacturer = "Pfizer, Inc",
                Name = "Pfizer Fall 2023 5 years through 11 years of age",
                ShortName = "Pfizer",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "207",
                CPTCode = "91301",
                RequiredDoses= 2,
                Manufacturer = "Moderna, Inc",
                Name = "Moderna COVID-19 Vaccine",
                ShortName = "Moderna",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "221",
                CPTCode = "91309",
                RequiredDoses= 2,
                Manufacturer = "Moderna",
                Name = "Moderna COVID-19 Vaccine",
                ShortName = "Moderna",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "228",
                CPTCode = "91311",
                RequiredDoses= 2,
                Manufacturer = "Moderna",
                Name = "Moderna COVID-19 Vaccine",
                ShortName = "Moderna",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "229",
                CPTCode = "91306",
                RequiredDoses= 2,
                Manufacturer = "Moderna",
                Name = "Moderna COVID-19 Vaccine",
                ShortName = "Moderna",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "311",
                CPTCode = "91321",
                RequiredDoses= 2,
                Manufacturer = "Moderna",
                Name = "Moderna Fall 2023 6 months through 11 years of age",
                ShortName = "Moderna",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "312",
                CPTCode = "91322",
                RequiredDoses= 2,
                Manufacturer = "Moderna",
                Name = "Moderna Fall 2023 12 years and older",
                ShortName = "Moderna",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "230",
                CPTCode = "91316",
                RequiredDoses= 2,
                Manufacturer = "Moderna",
                Name = "Moderna COVID-19 Vaccine",
                ShortName = "Moderna",
                IsMrna = true,
            },
            new KnownVaccination{
                CVXCode = "210",
                CPTCode = "91302",
                RequiredDoses= 2,
                Manufacturer = "AstraZeneca",
                Name = "AstraZeneca COVID-19 Vaccine",
                ShortName = "AstraZeneca",
                IsMrna = false,
            },
            new KnownVaccination{
                CVXCode = "212",
                CPTCode = "91303",
                RequiredDoses= 1,
                Manufacturer = "Janssen",
                Name = "Janssen COVID-19 Vaccine",
                ShortName = "Janssen",
                IsMrna = false,
            },
            new KnownVaccination{
                CVXCode = "211",
                CPTCode = "91304",
                RequiredDoses= 2,
                Manufacturer = "Novavax",
                Name = "Novavax COVID-19 Vaccine",
                ShortName = "Novavax",
                IsMrna = false,
            },
            new KnownVaccination{
                CVXCode = "313",
                CPTCode = "91304",
                RequiredDoses= 2,
                Manufacturer = "Novavax",
                Name = "Novavax Fall 2023 12 years and older",
                ShortName = "Novavax",
                IsMrna = false,
            }
        };
    }
}
