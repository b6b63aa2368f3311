/*
 * Marks a credential's ownership as either Self or Dependent, numbered zero and one.
 */
namespace GarviRex.Common.Features.Credentials.Domain
{
    public enum Ownership
    {
        Self,
        Dependent
    }
}
