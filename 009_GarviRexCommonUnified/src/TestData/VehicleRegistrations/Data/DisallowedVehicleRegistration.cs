/*
 * Test vehicle registration with a fixed reference id, VIN, plate, owner, dates, address and
 * description, linked to the SampleUserVaccinated license number. It carries CL flags and also
 * overrides SecNameCode. The other registrations here do not override SecNameCode. That override
 * and the flags are the only places it differs from the cancelled-plate record.
 */
using GarviRex.Common.Unified.Features.SelriVex.Domain;
using GarviRex.Common.Unified.TestData.Licenses;
using System;

namespace GarviRex.Common.Unified.TestData.VehicleRegistrations.Data
{
    public class DisallowedVehicleRegistration : TestVehicleRegistrationBase
    {
        public override Guid ReferenceId => Guid.Parse("fbbcfa30-67cb-41e7-8509-62cd1dae03a8");
        public override string VIN => "XYZ00000000000002";
        public override string LicensePlateNumber => "XYZ002";
        public override string PaddedLicensePlateNumber => "XYZ002";
        public override string DriversLicenseNumber => SampleLicenseNumbers.SampleUserVaccinated;
        public override string OwnerName => "JOHN TORVEVIK DOE";
        public override string Flags => "CL";
        /// <summary>
        /// The value is a string and is compared as text; it is not parsed as a number here.
        /// </summary>
        public override string SecNameCode => "2";
        public override DateTime? AcquiredDate => new DateTime(2001, 1, 1);
        public override DateTime? ExpirationDate => new DateTime(2030, 1, 1);
        public override VehicleRegistrationAddress Address { get; } = new VehicleRegistrationAddress { Street = "11111 Lane", City = "Baton Rouge", State = "LA", ZipCode = "70802" };
        public override VehicleRegistrationDescription Description { get; } = new VehicleRegistrationDescription { Year = "2001", Make = "DODG", Model = "RAM", Body = "4D", Color = "RED", Weight = "2000" };
    }
}
