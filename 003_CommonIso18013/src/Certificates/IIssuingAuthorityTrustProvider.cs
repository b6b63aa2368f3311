/*
 * Decides whether a certificate is trusted for JWT signing, reader authentication or document
 * issuance.
 */
namespace Common.Iso18013.Certificates;

public interface IIssuingAuthorityTrustProvider
{
	TrustResult IsTrustedForJwt(ICertificateHelper certificate);
	TrustResult IsTrustedForReaderAuth(ICertificateHelper certificate);
    TrustResult IsTrustedForDocumentIssuance(ICertificateHelper certificate);
}
