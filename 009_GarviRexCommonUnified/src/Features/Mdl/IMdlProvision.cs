namespace GarviRex.Common.Unified.Features.Mdl;
/// <summary>
/// Contract definition for a Provision that contains Mobile driving license concepts.
/// </summary>
public interface IMdlProvision
{
  /// <summary>
  /// Device key for a mobile driving license.
  /// </summary>
  string DeviceKeyBase64CoseKey { get; set; }

}
