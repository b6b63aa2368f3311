/*
 * Read-only name parts: first, middle, last and suffix, all strings.
 */
namespace GarviRex.Common.Features.Licenses
{
    public interface ILicenseName
    {
        string FirstName { get; }
        string MiddleName { get; }
        string LastName { get; }
        string Suffix { get; }
    }

}
