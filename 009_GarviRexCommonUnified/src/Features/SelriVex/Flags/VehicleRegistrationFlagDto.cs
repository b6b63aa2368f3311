using System;

namespace GarviRex.Common.Unified.Features.SelriVex.Flags;
public class VehicleRegistrationFlagDto
{
  /// <summary>
  /// Leaves every property null or false, unlike the other constructor's defaults, so deserialised
  /// flags that lack a field cannot provision or renew.
  /// </summary>
  public VehicleRegistrationFlagDto()
  {

  }

  /// <summary>
  /// By default a flag is "Valid" and allows both provisioning and renewal, so a flag only blocks
  /// when it says so.
  /// </summary>
  public VehicleRegistrationFlagDto(string name, string abbreviation, string statusMessage = "Valid", bool canProvision = true, bool canRenew = true)
  {
    Name = name;
    Abbreviation = abbreviation;
    StatusMessage = statusMessage;
    CanProvision = canProvision;
    CanRenew = canRenew;
  }

  /// <summary>
  /// Vehicle Registration 'flag' name
  /// </summary>
  public string Name { get; set; }

  /// <summary>
  /// Vehicle registration flag abbrviation
  /// </summary>
  public string Abbreviation { get; set; }

  /// <summary>
  /// Status of the flag (Valid or N/A)
  /// </summary>
  public string StatusMessage { get; set; }

  /// <summary>
  /// Whether or not this flag should allow the provisioning process to continue
  /// </summary>
  public bool CanProvision { get; set; }

  /// <summary>
  /// Whether or not this flag should allow renewal
  /// </summary>
  public bool CanRenew { get; set; }
  
}
