/*
 * Test license profile that sets a fixed birth date, class E and a name over the base defaults,
 * and overrides the email, sample number, valid status and document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    /// <summary>
    /// With no access modifier this class is internal, so unlike the other profiles it is not
    /// visible outside this assembly.
    /// </summary>
    class RenewalClassE : TestLicenseBase
    {
        public RenewalClassE() : base()
        {
            DateOfBirth = new DateTime(1963, 8, 27);
            LicenseClass = "E";
            FirstName = "ADAM";
            MiddleName = "ISGETTING ANAME CHANGE";
            LastName = "TESTER";
        }

        public override string EmailAddress => "renewal.class.e@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.RenewalClassE;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
