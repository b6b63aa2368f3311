/*
 * Says whether a credential belongs to the user or a dependent; Self is 0.
 */
namespace GarviRex.Common.Unified.Features.Credentials
{
    public enum Ownership
    {
        Self,
        Dependent
    }
}
