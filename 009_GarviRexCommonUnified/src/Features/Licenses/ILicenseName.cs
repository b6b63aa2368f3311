/*
 * Read-only name parts of a license holder: first, middle, last and suffix.
 */
namespace GarviRex.Common.Unified.Features.Licenses
{
    public interface ILicenseName
    {
        string FirstName { get; }
        string MiddleName { get; }
        string LastName { get; }
        string Suffix { get; }
    }
}
