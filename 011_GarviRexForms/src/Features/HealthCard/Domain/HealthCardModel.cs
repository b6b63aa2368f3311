/*
 * Data object for a stored health card, combining its identity and ownership, its JWS and patient
 * details, and the outcome of the last search for it.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.HealthCards;

namespace GarviRex.Forms.Features.HealthCard.Domain
{
  public class HealthCardModel
  {
    public Guid? ReferenceId { get; set; }

    public Ownership Ownership { get; set; }

    /// <summary>
    /// Starts as LAHealthCard unless a caller sets another type.
    /// </summary>
    public CredentialType Type { get; set; } = CredentialType.LAHealthCard;

    public string Status { get; set; }

    public string JWS { get; set; }

    public SearchHealthCardResponseType SearchResponseType { get; set; }

    public string SearchResponseMessage { get; set; }

    public VaccinePatientDto Patient { get; set; }

    public DateTimeOffset LastUpdatedDateUtc { get; set; }
  }
}
