/*
 * Carries the identity fields needed to provision a card credential through IProvisionDto. The
 * credential type defaults to LAMedicaidCard unless a caller sets it.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Forms.Features.MedicaidCard.Models
{
    public class MedicaidCardProvisionModel : IProvisionDto
    {
        public Guid? ReferenceId { get; set; }
        public Guid? ParentReferenceId { get; set; }
        public string Number { get; set; }
        public Ownership Ownership { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// This property is non-nullable, so it reads DateTime.MinValue when left unset, unlike the
        /// nullable date that GetDateOfBirth returns.
        /// </summary>
        public DateTime DateOfBirth { get; set; }
        public string SSN { get; set; }
        public string MedicaidCCN { get; set; }
        public CredentialType Type { get; set; } = CredentialType.LAMedicaidCard;
    }
}
