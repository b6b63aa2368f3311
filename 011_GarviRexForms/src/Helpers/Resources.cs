using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.TestData;
using Newtonsoft.Json;

namespace GarviRex.Forms.Helpers
{
    /// <summary>
    /// Text the app ships with.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// The licence details answer for the sample licence shown before a licence is linked,
        /// taken from the default test licence (its portrait included).
        /// </summary>
        public static string SampleLicenseDetailsResponse
        {
            get
            {
                var sample = TestLicenseHelper.DefaultLicense;
                return JsonConvert.SerializeObject(new LicenseDetailsContract
                {
                    IsRealID = sample.IsRealID,
                    DateOfBirth = sample.DateOfBirth,
                    IssueDate = sample.LicenseDocument.IssueDate,
                    DornetoCredential = sample.DornetoCredential,
                    LicenseMedia = sample.LicenseMedia,
                    LicenseEndorsements = sample.LicenseEndorsements,
                    LicenseRestrictions = sample.LicenseRestrictions
                });
            }
        }
    }
}
