/*
 * Holds a subject name, a witness certificate and an optional CRL URL; with no constructor, the
 * validity dates keep the base class defaults.
 */
using System.Text;

using Org.BouncyCastle.Asn1.X509;

namespace Common.Iso18013.Certificates;

public class WitnessSignIacaKeyRequest : CertRequest
{
    public string SubjectName { get; set; } = "CN=Witnessed IACA Key, O=Sample Issuer, ST=ZZ, C=US";
    /// <summary>
    /// Typed as the concrete BcCertificateHelper, not the ICertificateHelper interface that the
    /// other requests use.
    /// </summary>
    public BcCertificateHelper WitnessCertificate { get; set; }

    public string CrlUrl { get; set; }

    protected override string GetParameterDescription()
    {
        var sb = new StringBuilder();
        sb.AppendLine("SubjectName: " + SubjectName);
        sb.AppendLine($"WitnessCertificate: {WitnessCertificate}");
        sb.AppendLine("CrlUrl: " + CrlUrl);
        return sb.ToString();
    }
}
