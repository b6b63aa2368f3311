/*
 * Renewal cost figures. SubTotal has only a getter, unlike Total and ConvenienceFee.
 */
namespace GarviRex.Common.Unified.Features.Renewals
{
    public interface ICredentialRenewalEligibilityDto
    {
        decimal Total { get; set; }
        decimal ConvenienceFee { get; set; }
        decimal SubTotal { get; }
    }
}
