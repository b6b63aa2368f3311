/*
 * Holds the driver's license numbers that the test profiles return, plus two lists built from
 * them. Each list copies the field values that are present when the type initializes.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public static class SampleLicenseNumbers
    {
        /// <summary>
        /// These are mutable static fields, so reassigning one changes what a profile returns from
        /// then on but does not change either list.
        /// </summary>
        public static string VehicleRegistrationTester1 = "010000002";
        public static string Veteran = "010000003";
        public static string Offender = "010000004";
        public static string RenewalClassD = "010000005";
        public static string RenewalClassE = "010000006";
        public static string NonDomiciled = "010000007";
        public static string NonDomiciledUnder21 = "010000008";
        public static string RenewalError4 = "010000017";
        public static string RenewalError10 = "010000023";
        public static string DisabledVeteran = "010000024";
        public static string Autism = "010000025";
        public static string AutismWithAccommodation = "010000026";
        public static string TemporaryInstructionalPermit = "100000002";
        public static string SuspendedOver21 = "100000003";
        public static string ValidUnder21 = "100000004";
        public static string StateIdValidUnder21 = "100000005";
        public static string StateIdValidOver21 = "100000006";
        public static string SampleUserRealId = "999999991";
        public static string SampleUserTestResultsExpired = "999999992";
        public static string SampleUserTestResultsOnly = "999999993";
        public static string SampleUserBoosterVaccinated = "999999994";
        public static string SampleUserPartiallyVaccinated = "999999995";
        public static string SampleUserVaccinated = "999999996";
        public static string Expired = "999999997";
        public static string SampleUser = "999999998";

        /// <summary>
        /// Static initializers run in textual order, so this list reads the string fields after
        /// they are set; moving it above them would fill it with nulls. VehicleRegistrationTester1
        /// and SampleUserTestResultsOnly are not in it, so code that loops over this list skips
        /// them.
        /// </summary>
        public static List<string> AllSampleLicenses = new List<string> { 
                Veteran, Offender, RenewalClassD, RenewalClassE, NonDomiciled, NonDomiciledUnder21, RenewalError4, RenewalError10, TemporaryInstructionalPermit, SuspendedOver21, ValidUnder21, StateIdValidUnder21, StateIdValidOver21, SampleUserTestResultsExpired,
                SampleUserRealId, SampleUserTestResultsExpired, SampleUserBoosterVaccinated, SampleUserPartiallyVaccinated, SampleUserVaccinated, Expired, SampleUser,DisabledVeteran, Autism, AutismWithAccommodation
        };

        /// <summary>
        /// Five numbers whose names and profile classes match the health-card sample users;
        /// SampleUser, SampleUserRealId and Expired are not included.
        /// </summary>
        public static List<string> HealthCardSampleLicenses = new List<string>
        {
            SampleUserTestResultsExpired, SampleUserTestResultsOnly, SampleUserBoosterVaccinated, SampleUserPartiallyVaccinated, SampleUserVaccinated 
        };
    }
}
