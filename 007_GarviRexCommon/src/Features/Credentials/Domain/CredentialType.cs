/*
 * Credential kinds known to the system, numbered from zero in declared order.
 */
namespace GarviRex.Common.Features.Credentials.Domain
{
    public enum CredentialType
    {
        LADriverLicense,
        LAHealthCard,
        LAWildlifeAndFisheriesLicenses,
        LAVehicleRegistrationCertificate,
        LAConcealedCarryPermit
    }
}
