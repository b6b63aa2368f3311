/*
 * Test vehicle registration whose expiration date is worked out from the clock so that it is
 * always a little way ahead. It is linked to the SampleUserVaccinated license number and uses its
 * own VIN, plate, address and vehicle description. As an expression-bodied property, the date is
 * computed again on every read.
 */
using GarviRex.Common.Unified.Features.SelriVex.Domain;
using GarviRex.Common.Unified.TestData.Licenses;
using System;

namespace GarviRex.Common.Unified.TestData.VehicleRegistrations.Data
{
    public class ExpiringSoonVehicleRegistration : TestVehicleRegistrationBase
    {
        public override Guid ReferenceId => Guid.Parse("449e71c0-44a5-43e8-9c32-7c61ebefa870");
        public override string VIN => "ABC00000000000003";
        public override string LicensePlateNumber => "ABC003";
        public override string PaddedLicensePlateNumber => "ABC003";
        public override string DriversLicenseNumber => SampleLicenseNumbers.SampleUserVaccinated;
        public override string OwnerName => "JOHN TORVEVIK DOE";
        public override string Flags => "CL";
        public override DateTime? AcquiredDate => new DateTime(2003, 1, 1);
        /// <summary>
        /// Takes the first day of the month that falls 60 days from now. If that day is the 20th of
        /// its month, the result is 19 days earlier, about 41 days from now. Across every case the
        /// result lies roughly 30 to 60 days ahead.
        /// </summary>
        public override DateTime? ExpirationDate => new DateTime(DateTime.Now.AddDays(60).Year, DateTime.Now.AddDays(60).Month, 1);
        public override VehicleRegistrationAddress Address { get; } = new VehicleRegistrationAddress { Street = "55555 Road", City = "Baton Rouge", State = "LA", ZipCode = "70802" };
        public override VehicleRegistrationDescription Description { get; } = new VehicleRegistrationDescription { Year = "2003", Make = "CHEV", Model = "IMP", Body = "4D", Color = "WHT", Weight = "2000" };
    }
}
