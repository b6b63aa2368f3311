/*
 * Holds the settings for an issuing authority CA certificate. By default it uses ES256, a sample
 * subject and a certificate URL, and it stays valid from yesterday for five years.
 */
using Common.Iso18013.Crypto;
using Org.BouncyCastle.Asn1.X509;
using System;
using System.Text;

namespace Common.Iso18013.Certificates;

public class IaCaRequest : CertRequest
{
    public SignatureAlgorithm SignatureAlgorithm { get; set; } = SignatureAlgorithm.ES256;

    public string Subject { get; set; } = @"CN=Sample Licensing Authority, O=Sample Issuer, ST=ZZ, C=US";

    public string CertUrl { get; set; } = "https://certs.sample-issuer.example/ca.cer";

    public IaCaRequest()
    {
        var today = DateTime.UtcNow.Date;

        NotBeforeUtc = today.AddDays(-1);
        // On day D this gives midnight of D plus five years; AddYears moves 29 February to 28
        // February.
        NotAfterUtc = today.AddYears(5);
    }

    /// <summary>
    /// CrlUrl defaults to null, and string concatenation prints it as empty in the description.
    /// </summary>
    public string CrlUrl { get; set; }

    protected override string GetParameterDescription()
    {
        var sb = new StringBuilder();
        sb.AppendLine("SubjectName: " + Subject);
        sb.AppendLine("CertUrl: " + CertUrl);
        sb.AppendLine("CrlUrl: " + CrlUrl);
        return sb.ToString();
    }
}
