/*
 * Defines paired VIN and plate strings that the mock registrations share, reached as
 * TestVehicleRegistrationConstants.VIN.X and TestVehicleRegistrationConstants.Plate.X.
 */
namespace GarviRex.Common.Unified.TestData.VehicleRegistrations;

public class TestVehicleRegistrationConstants
{
    public class VIN
    {
        /// <summary>
        /// Each VIN is 17 characters long, and each name here pairs with the plate of the same name
        /// below.
        /// </summary>
        public const string ABC1 = "ABC00000000000001";
        public const string ABC2 = "ABC00000000000002";
        public const string ABC3 = "ABC00000000000003";
        public const string XYZ1 = "XYZ00000000000001";
        public const string XYZ2 = "XYZ00000000000002";
    }

    public class Plate
    {
        public const string ABC1 = "ABC001";
        public const string ABC2 = "ABC002";
        public const string ABC3 = "ABC003";
        public const string XYZ1 = "XYZ001";
        public const string XYZ2 = "XYZ002";
    }
}
