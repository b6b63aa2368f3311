/*
 * Outcome of a certificate trust check, where None means no error.
 */
namespace Common.Iso18013.Certificates
{
    public enum TrustError
    {
        Invalid,
        UnknownIssuingAuthority,
        Undetermined,
        Revoked,
        None,
        /// <summary>
        /// Each alias shares a value with one of the first four members, so Invalid equals
        /// NotTrusted and a switch cannot list both.
        /// </summary>
        NotTrusted = Invalid,
        UnknownIssuer = UnknownIssuingAuthority,
        FailedToCheckIfRevoked = Undetermined,
        CertificateRevoked = Revoked,
    }
}
