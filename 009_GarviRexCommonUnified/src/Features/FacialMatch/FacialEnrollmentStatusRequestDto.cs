/*
 * Asks for a user's facial enrollment status using integer user, API key and license ids plus
 * audit and driver's license numbers.
 */
namespace GarviRex.Common.Unified.Features.FacialMatch
{
    public class FacialEnrollmentStatusRequestDto
    {
        public int UserId { get; set; }

        public int UserApiKeyId { get; set; }

        public int LicenseId { get; set; }

        public string AuditNumber { get; set; }

        public string DriversLicenseNumber { get; set; }
    }
}
