/*
 * Test vehicle registration that fills in each value the base class asks for: a fixed reference
 * id, VIN, plate, owner, flags, dates, address and description. It is tied to a license profile
 * through the SampleUserVaccinated number. Its CLCP flags are the one value here that differs from
 * the disallowed registration's flags. Apart from that, the two registrations share the owner,
 * dates, address and vehicle description.
 */
using GarviRex.Common.Unified.Features.SelriVex.Domain;
using GarviRex.Common.Unified.TestData.Licenses;
using System;

namespace GarviRex.Common.Unified.TestData.VehicleRegistrations.Data
{
    public class CancelledPlateVehicleRegistration : TestVehicleRegistrationBase
    {
        public override Guid ReferenceId => Guid.Parse("f2fbc39e-cee4-4cac-9ba1-424968ade748");
        public override string VIN => "XYZ00000000000001";
        public override string LicensePlateNumber => "XYZ001";
        public override string PaddedLicensePlateNumber => "XYZ001";
        public override string DriversLicenseNumber => SampleLicenseNumbers.SampleUserVaccinated;
        public override string OwnerName => "JOHN TORVEVIK DOE";
        public override string Flags => "CLCP";
        public override DateTime? AcquiredDate => new DateTime(2001, 1, 1);
        public override DateTime? ExpirationDate => new DateTime(2030, 1, 1);
        /// <summary>
        /// An auto-property initializer creates one address object per instance and returns that
        /// same object on each read, so a change made through it lasts for that instance.
        /// </summary>
        public override VehicleRegistrationAddress Address { get; } = new VehicleRegistrationAddress { Street = "11111 Lane", City = "Baton Rouge", State = "LA", ZipCode = "70802" };
        public override VehicleRegistrationDescription Description { get; } = new VehicleRegistrationDescription { Year = "2001", Make = "DODG", Model = "RAM", Body = "4D", Color = "RED", Weight = "2000" };
    }
}
