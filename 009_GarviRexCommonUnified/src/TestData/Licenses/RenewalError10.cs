/*
 * Test license profile that sets a fixed birth date and a name over the base defaults, and
 * overrides the email, its sample number, valid status and document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class RenewalError10 : TestLicenseBase
    {
        public RenewalError10() : base()
        {
            // This is the latest fixed birth date among the adult profiles here.
            DateOfBirth = new DateTime(2000, 2, 3);
            FirstName = "PCADFOUR";
            MiddleName = "DLE";
            LastName = "TEST";
        }

        public override string EmailAddress => "renewal.err10@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.RenewalError10;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
