/*
 * Supplies fixed test data. PersonalStatuses exposes constant status strings. RealIdSampleUser is
 * a test license whose constructor sets IsRealID to true. Its overrides return a fixed email, a
 * sample license number, the VALID status and the document kind PEDL_H.
 */
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Common.Unified.TestData
{
    public static class PersonalStatuses
    {
        public static string Valid { get { return "VALID"; } }
        public static string Expired { get { return "EXPIRED"; } }
        public static string Suspended { get { return "SUSPENDED"; } }
    }

    public sealed class RealIdSampleUser : TestLicenseBase
    {
        public RealIdSampleUser()
        {
            IsRealID = true;
        }

        public override string EmailAddress
        {
            get { return "sample.user.realid@sampledomain.example"; }
        }

        public override string DriversLicenseNumber
        {
            get { return Licenses.SampleLicenseNumbers.SampleUserRealId; }
        }


        public override string PersonalStatus
        {
            get { return PersonalStatuses.Valid; }
        }
        public override string LicenseDocumentKind
        {
            get { return "PEDL_H"; }
        }
    }
}
