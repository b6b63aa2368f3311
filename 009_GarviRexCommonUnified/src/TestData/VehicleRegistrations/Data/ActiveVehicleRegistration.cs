/*
 * Describes one fixed, unexpired mock vehicle registration by overriding every abstract member of
 * TestVehicleRegistrationBase with constant values.
 */
using System;
using GarviRex.Common.Unified.Features.SelriVex.Domain;
using GarviRex.Common.Unified.TestData.Licenses;

namespace GarviRex.Common.Unified.TestData.VehicleRegistrations.Data;

public class ActiveVehicleRegistration : TestVehicleRegistrationBase
{
    public override Guid ReferenceId => Guid.Parse("09eef2e9-9538-49f5-b54c-a470dda8d3f8");
    public override string VIN => TestVehicleRegistrationConstants.VIN.ABC1;
    public override string LicensePlateNumber => TestVehicleRegistrationConstants.Plate.ABC1;
    public override string PaddedLicensePlateNumber => TestVehicleRegistrationConstants.Plate.ABC1;
    /// <summary>
    /// Links the registration to the mock license number stored in
    /// SampleLicenseNumbers.SampleUserVaccinated.
    /// </summary>
    public override string DriversLicenseNumber => SampleLicenseNumbers.SampleUserVaccinated;
    public override string OwnerName => "JOHN TORVEVIK DOE";
    public override string Flags => "CLCO";
    public override DateTime? AcquiredDate => new DateTime(2001, 1, 1);
    /// <summary>
    /// Expression-bodied, so each read creates a new value. Through the base class this gives
    /// ExpirationDay 1, ExpirationMonth 1 and ExpirationYear 2030.
    /// </summary>
    public override DateTime? ExpirationDate => new DateTime(2030, 1, 1);
    /// <summary>
    /// Created once per instance, unlike the expression-bodied members, so every read returns the
    /// same object.
    /// </summary>
    public override VehicleRegistrationAddress Address { get; } = new()
    {
        Street = "12345 Street",
        City = "Baton Rouge",
        State = "LA",
        ZipCode = "70801"
    };
    public override VehicleRegistrationDescription Description { get; } = new()
    {
        Year = "2001",
        Make = "FORD",
        Model = "MUS",
        Body = "2D",
        Color = "BLU",
        Weight = "2000"
    };
}
