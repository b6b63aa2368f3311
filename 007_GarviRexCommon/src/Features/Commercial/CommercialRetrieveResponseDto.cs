/*
 * Record of a commercial person or licence lookup: it has a validity flag with a reason, the
 * person's name and address, licence status and dates, and photo and signature strings.
 */
using Newtonsoft.Json;

namespace GarviRex.Common.Features.Commercial;

/// <summary>
/// When this type is serialized with Newtonsoft, members whose value is null are left out of the
/// JSON, so unset dates and strings produce no keys at all.
/// </summary>
[JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
public class CommercialRetrieveResponseDto
{
    public bool IsValid { get; set; }

    public string InvalidReason { get; set; }

    public string FirstName { get; set; }

    public string MiddleName { get; set; }

    public string LastName { get; set; }

    public string CoarseAge { get; set; }

    public string Address1 { get; set; }

    public string Address2 { get; set; }

    public string City { get; set; }

    public string State { get; set; }

    public string ZipCode { get; set; }

    public string LicenseStatus { get; set; }

    public DateTime? IssueDate { get; set; }

    public DateTime? ExpirationDate { get; set; }

    public string Photo { get; set; }

    public string Signature { get; set; }

    public DateTime? DateOfBirth { get; set; }
}
