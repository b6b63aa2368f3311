/*
 * Kinds of license or card. Unknown is last, so the default value 0 is DriverLicense, not Unknown.
 */
namespace GarviRex.Common.Unified.Features.Licenses
{
    public enum DornetoCredentialType
    {
        DriverLicense,
        CDL,
        ChauffeurLicense,
        CommercialLearnerPermit,
        IdentificationCard,
        TemporaryInstructionalPermit,
        Unknown,
    }
}
