namespace GarviRex.Common.Unified.Features.Wildlife.Vessel;

/// <summary>
/// The customer part of a vessel lookup result; the app reads none of its fields yet.
/// </summary>
public class VesselCustomerInformationDto
{
}
