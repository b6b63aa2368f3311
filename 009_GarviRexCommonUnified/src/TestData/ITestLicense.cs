/*
 * Read-only fields of a test license: email, license number and personal status.
 */
namespace GarviRex.Common.Unified.TestData
{
    public interface ITestLicense
    {
        string EmailAddress { get; }
        string DriversLicenseNumber { get; }
        string PersonalStatus { get; }
    }
}
