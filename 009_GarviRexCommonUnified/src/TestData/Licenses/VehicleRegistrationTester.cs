/*
 * Test license profile that sets a fixed birth date and a name over the base defaults, and
 * overrides the email, sample number, valid status and document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class VehicleRegistrationTester : TestLicenseBase
    {
        public VehicleRegistrationTester() : base()
        {
            DateOfBirth = new DateTime(1963, 8, 27);
            FirstName = "ANOTHER";
            MiddleName = "NAME CHANGE";
            LastName = "TESTER";
        }

        public override string EmailAddress => "vehicleregistrationtester@wallet-test.example";
        /// <summary>
        /// This is the number that AllSampleLicenses leaves out, so loops over that list do not
        /// reach this profile.
        /// </summary>
        public override string DriversLicenseNumber => SampleLicenseNumbers.VehicleRegistrationTester1;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
