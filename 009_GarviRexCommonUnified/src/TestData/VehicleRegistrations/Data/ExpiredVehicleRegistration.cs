/*
 * Test vehicle registration whose expiration date is worked out from the clock each time it is
 * read, so it always lies in the past. It shares the owner, license number, flags and address with
 * the other records. It has its own reference id, VIN, plate, acquired year and description year.
 */
using GarviRex.Common.Unified.Features.SelriVex.Domain;
using GarviRex.Common.Unified.TestData.Licenses;
using System;

namespace GarviRex.Common.Unified.TestData.VehicleRegistrations.Data
{
    public class ExpiredVehicleRegistration : TestVehicleRegistrationBase
    {
        public override Guid ReferenceId => Guid.Parse("f5e01267-4d76-4223-9858-946cbedab9d7");
        public override string VIN => "ABC00000000000002";
        public override string LicensePlateNumber => "ABC002";
        public override string PaddedLicensePlateNumber => "ABC002";
        public override string DriversLicenseNumber => SampleLicenseNumbers.SampleUserVaccinated;
        public override string OwnerName => "JOHN TORVEVIK DOE";
        public override string Flags => "CL";
        public override DateTime? AcquiredDate => new DateTime(2002, 1, 1);
        /// <summary>
        /// Returns January 1 of the previous calendar year. Run in any month of year Y, it gives
        /// the first day of Y-1, which is between one and two years before now.
        /// </summary>
        public override DateTime? ExpirationDate => new DateTime(DateTime.Now.AddYears(-1).Year, 1, 1);
        public override VehicleRegistrationAddress Address { get; } = new VehicleRegistrationAddress { Street = "11111 Lane", City = "Baton Rouge", State = "LA", ZipCode = "70802" };
        public override VehicleRegistrationDescription Description { get; } = new VehicleRegistrationDescription { Year = "2002", Make = "DODG", Model = "RAM", Body = "4D", Color = "RED", Weight = "2000" };
    }
}
