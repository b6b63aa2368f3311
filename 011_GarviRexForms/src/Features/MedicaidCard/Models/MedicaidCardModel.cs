/*
 * Holds the display data for one Medicaid card credential: reference and timestamp, credential
 * elements and display groups, the search outcome, image strings and the holder's name, plus a
 * household label derived from ownership.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Forms.Features.MedicaidCard.Models;

public class MedicaidCardModel : INotifyPropertyChanged
{
    public DateTimeOffset LastUpdatedDateUtc { get; set; }
    public Guid? ReferenceId { get; set; }
    public Ownership Ownership { get; set; }

    /// <summary>
    /// Defaults to the Louisiana Medicaid card type, so a new instance needs no explicit type.
    /// </summary>
    public CredentialType Type { get; set; } = CredentialType.LAMedicaidCard;
    /// <summary>
    /// Both lists start empty, so readers can enumerate them without null checks unless a caller
    /// assigns null.
    /// </summary>
    public List<CredentialDataElementDto> Elements { get; set; } = new List<CredentialDataElementDto>();
    public List<CredentialDetailDisplayGroupDto> GroupElements { get; set; } = new List<CredentialDetailDisplayGroupDto>();
    public CredentialSearchResultType SearchResponseType { get; set; }
    public string SearchResponseMessage { get; set; }
    public string CertificateImageFront { get; set; }
    public string CertificateImageBack { get; set; }
    public string MedicaidIdCardFront { get; set; }
    public string MedicaidIdCardBack { get; set; }
    public string FullName { get; set; }
    public string HouseholdStatus
    {
        get
        {
            // Only the Ownership value whose numeric value is zero gives head of household; any
            // other value, including undefined ones, gives household member.
            if (this.Ownership == 0)
            {
                return "HEAD OF HOUSEHOLD";
            }
            else
            {
                return "HOUSEHOLD MEMBER";
            }
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;
}
