namespace GarviRex.Common.Unified.Features.SelriVex.Renewal;
/// <summary>
/// Nothing here computes Total. Callers set it as SubTotal + ConvenienceFee, for example 20.50 +
/// 1.50 = 22.00.
/// </summary>
public class VehicleRegistrationRenewalDto
{
  /// <summary>
  /// True when the vehicle registration is up for renewal
  /// </summary>
  public bool IsEligible { get; set; } = false;

  /// <summary>
  /// The GarviRex convenience fee for processing the transaction
  /// </summary>
  public decimal ConvenienceFee { get; set; } = 0;

  /// <summary>
  /// The amount of money before the convenience fee is added
  /// </summary>
  public decimal SubTotal { get; set; } = 0;

  /// <summary>
  /// The subtotal plus the convenience fee
  /// </summary>
  public decimal Total { get; set; } = 0;
}
