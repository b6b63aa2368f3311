namespace GarviRex.Common.Unified.Features.Renewals
{
    /// <summary>
    /// Marks the requests sent when renewing or paying for a credential.
    /// </summary>
    public interface ICredentialRenewalDto
    {
    }
}
