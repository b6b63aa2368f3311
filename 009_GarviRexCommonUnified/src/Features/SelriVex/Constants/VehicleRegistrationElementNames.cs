/*
 * Element name keys for the owner's name parts. nameof makes each value equal its field name;
 * FirstName, for example, is the text FirstName.
 */
namespace GarviRex.Common.Unified.Features.SelriVex.Constants
{
    public static class VehicleRegistrationElementNames
    {
        public const string FirstName = nameof(FirstName);
        public const string MiddleName = nameof(MiddleName);
        public const string LastName = nameof(LastName);
    }
}
