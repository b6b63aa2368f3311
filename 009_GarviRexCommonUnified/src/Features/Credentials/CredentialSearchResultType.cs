/*
 * Outcomes of a credential lookup. Error comes first, so it is 0 and the default.
 */
namespace GarviRex.Common.Unified.Features.Credentials
{
    public enum CredentialSearchResultType
    {
        Error,
        Found,
        NotFound,
        AlreadyExists,
        NotIntegrated,
        Timeout,
        Unavailable,
        IntegrationError,
        DependentNotFound
    }
}
