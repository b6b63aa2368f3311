/*
 * License and permit kinds, numbered from zero; Unknown is the last value, six.
 */
namespace GarviRex.Common.Features.Licenses
{
    public enum DornetoCredentialType
    {
        DriverLicense,
        CDL,
        ChauffeurLicense,
        CommercialLearnerPermit,
        IdentificationCard,
        TemporaryInstructionalPermit,
        Unknown
    }
}
