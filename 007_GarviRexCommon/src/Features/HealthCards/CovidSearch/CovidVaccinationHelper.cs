/*
 * Decides whether a test result should be hidden based on its age, and keeps a fixed table of
 * known COVID-19 vaccines keyed by CVX code. ShouldHideTest measures the test's EffectiveDate
 * against the local clock, and Codes projects the table's CVX codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarviRex.Common.Features.HealthCards.Accessions;

namespace GarviRex.Common.Features.HealthCards.CovidSearch
{
    public static class CovidVaccinationHelper
    {
       /// <summary>
       /// Positive and inconclusive results stay visible for 120 days and all others for 5. For
       /// example, a negative dated 6 days ago gives TotalDays 6 &gt; 5 and is hidden. Only the
       /// canonical strings get the long window, so variants such as "Positive SARS-CoV-2" fall to
       /// the 5-day rule unless they are normalized first.
       /// </summary>
       public static bool ShouldHideTest(TestResultDto test)
       {
           // DateTime.Parse uses the current culture and throws FormatException on a date it
           // cannot read.
           var testDate = DateTime.Parse(test.EffectiveDate);
           var span = DateTime.Now.Subtract(testDate);

           if (test.Result == AccessionResult.Positive || test.Result == AccessionResult.Inconclusive)
               return span.TotalDays > 120;

            return span.TotalDays > 5;
       }

        /// <summary>
        /// Builds a new list from List on each access, so it reflects any changes made to List.
        /// </summary>
        public static List<string> Codes => List.Select(z => z.CVXCode).ToList();

        /// <summary>
        /// Several CVX codes share the same manufacturer and names. RequiredDoses is 1 only for the
        /// Janssen entry.
        /// </summary>
        public static List<KnownVaccination> List = new()
        {
            new() { CVXCode = "208", CPTCode = "91300", RequiredDoses = 2, Manufacturer = "Pfizer, Inc", Name = "Pfizer-BioNTech COVID-19 Vaccine", ShortName ="Pfizer", IsMrna = true },
            new() { CVXCode = "217", CPTCode = "91305", RequiredDoses = 2, Manufacturer = "Pfizer, Inc", Name = "Pfizer-BioNTech COVID-19 Vaccine", ShortName = "Pfizer", IsMrna = true },
            new() { CVXCode = "218", CPTCode = "91307", RequiredDoses = 2, Manufacturer = "Pfizer, Inc", Name = "Pfizer-BioNTech COVID-19 Vaccine", ShortName = "Pfizer", IsMrna = true },
            new() { CVXCode = "207", CPTCode = "91301", RequiredDoses = 2, Manufacturer = "Moderna, Inc", Name = "Moderna COVID-19 Vaccine", ShortName = "Moderna", IsMrna = true },
            new() { CVXCode = "210", CPTCode = "91302", RequiredDoses = 2, Manufacturer = "AstraZeneca", Name = "AstraZeneca COVID-19 Vaccine", ShortName = "AstraZeneca", IsMrna = false },
            new() { CVXCode = "212", CPTCode = "91303", RequiredDoses = 1, Manufacturer = "Janssen", Name = "Janssen COVID-19 Vaccine", ShortName= "Janssen", IsMrna = false },
            new() { CVXCode = "211", CPTCode = "91304", RequiredDoses = 2, Manufacturer = "Novavax", Name = "Novavax COVID-19 Vaccine", ShortName = "Novavax", IsMrna = false }
        };

    }

    /// <summary>
    /// One row of the vaccine table, pairing CVX and CPT codes with a dose count, a manufacturer
    /// and display names.
    /// </summary>
    public class KnownVaccination
    {
        public string CVXCode { get; set; }
        public string CPTCode { get; set; }
        public int RequiredDoses { get; set; }
        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public bool IsMrna { get; set; }
    }
}
