/*
 * Turns a renewal eligibility result into display values for the renewal page. The constructor
 * hands the result's elements to the base type and keeps the eligibility flag and the subtotal,
 * convenience fee and total. Each formatted property then turns a stored amount or an inherited
 * fee into a currency string, and an amount of zero or less comes out as an empty string.
 */
using GarviRex.Common.Unified.Features.SelriVex.Renewal;
using GarviRex.Common.Unified.Features.Renewals;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal.Models;

public class VehicleRegistrationRenewalDetailsModel : VehicleRegistrationRenewalEligibilityDto
{
    private readonly decimal subTotal;
    private readonly decimal convenienceFee;
    private readonly decimal total;

    /// <summary>
    /// The base class is built only from the elements; the eligibility flag and the three totals
    /// are copied from the result. After construction they can only be read.
    /// </summary>
    public VehicleRegistrationRenewalDetailsModel(CredentialRenewalEligibilityDto renewalEligibilityDto) : base(renewalEligibilityDto.Elements)
    {
        IsEligible = renewalEligibilityDto.IsEligible;
        
        this.subTotal = renewalEligibilityDto.SubTotal;
        this.convenienceFee = renewalEligibilityDto.ConvenienceFee;
        this.total = renewalEligibilityDto.Total;
    }

    public bool IsEligible { get; }
    public string TotalFormatted => ToCurrency(this.total);
    public string SubTotalFormatted => ToCurrency(this.subTotal);
    public string ConvenienceFeeFormatted => ToCurrency(this.convenienceFee);
    
    /// <summary>
    /// A missing (null) fee becomes 0 through GetValueOrDefault, and ToCurrency turns 0 into an
    /// empty string, so an absent fee and a zero fee look the same.
    /// </summary>
    public string RenewalFeeFormatted => ToCurrency(this.RenewalFee.GetValueOrDefault());
    public string PenaltyFeeFormatted => ToCurrency(this.PenaltyFee.GetValueOrDefault());
    public string RoyaltyFeeFormatted => ToCurrency(this.RoyaltyFee.GetValueOrDefault());
    public string AdministrativeFeeFormatted => ToCurrency(this.AdministrativeFee.GetValueOrDefault());
    
    public string OneYearTrailerRenewalFeeFormatted => ToCurrency(this.OneYearTrailerRenewalFee.GetValueOrDefault());
    public string OneYearTrailerPenaltyFeeFormatted => ToCurrency(this.OneYearTrailerPenaltyFee.GetValueOrDefault());
    
    public string FourYearTrailerRenewalFeeFormatted => ToCurrency(this.FourYearTrailerRenewalFee.GetValueOrDefault());
    public string FourYearTrailerPenaltyFeeFormatted => ToCurrency(this.FourYearTrailerPenaltyFee.GetValueOrDefault());
    public string PermanentTrailerRenewalFeeFormatted => ToCurrency(this.PermanentTrailerRenewalFee.GetValueOrDefault());
    public string PermanentTrailerPenaltyFeeFormatted => ToCurrency(this.PermanentTrailerPenaltyFee.GetValueOrDefault());

    private string ToCurrency(decimal number)
    {
        // Zero and negative amounts give an empty string instead of a formatted value.
        if (number <= decimal.Zero)
        {
            return string.Empty;
        }
        
        // "C" formats with the current culture's currency settings, e.g. 12.5 gives "$12.50" under
        // en-US.
        return number.ToString("C");
    }
}
