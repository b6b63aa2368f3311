/*
 * Test license profile that sets a fixed birth date, class D and a name over the base defaults,
 * and overrides the email, sample number, valid status and a CHDL_H document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class RenewalClassD : TestLicenseBase
    {
        public RenewalClassD() : base()
        {
            DateOfBirth = new DateTime(1976, 5, 23);
            // This profile and RenewalClassE are the only ones here that set a class other than C
            // or I.
            LicenseClass = "D";
            FirstName = "CHANGINGTHE";
            MiddleName = "NAME";
            LastName = "AGAIN";
        }

        public override string EmailAddress => "renewal.class.d@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.RenewalClassD;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "CHDL_H";
    }
}
