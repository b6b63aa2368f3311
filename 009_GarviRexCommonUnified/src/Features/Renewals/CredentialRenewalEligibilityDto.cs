/*
 * Reports renewal eligibility with subtotal, convenience fee and total as stored values rather
 * than computed from each other, plus the credential data elements.
 */
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Common.Unified.Features.Renewals
{
    public class CredentialRenewalEligibilityDto : ICredentialRenewalEligibilityDto
    {
        public bool IsEligible { get; set; }
        public decimal SubTotal { get; set; }
        public decimal ConvenienceFee { get; set; }
        public decimal Total { get; set; }


        public List<CredentialDataElementDto> Elements { get; set; }
    }
}
