/*
 * Holds fixed settings for a reader certificate: a subject built from the given common name, the
 * reader's public key and the issuing authority. Validity starts seven days back and lasts 60
 * days; IssuerUrl and CrlUrl can still be set.
 */
using Common.Iso18013.Crypto;
using System;
using System.Text;

namespace Common.Iso18013.Certificates;

public class ReaderCertificateRequest : CertRequest
{
    public ReaderCertificateRequest(string commonName, ICurveKeys readerPublicKey, ICertificateHelper issuingAuthorityCert)
    {
        // This is not truncated to a date, so a request made at noon on day D runs from noon on
        // D−7 to noon on D+53.
        NotBeforeUtc = DateTime.UtcNow.AddDays(-7);
        NotAfterUtc = NotBeforeUtc.AddDays(60);
        // The name is inserted unchanged, so commas or other name syntax in it become part of the
        // subject string.
        SubjectName = "CN=" + commonName;
        ReaderPublicKey = readerPublicKey;
        IssuingAuthorityCert = issuingAuthorityCert;
    }

    public string SubjectName { get; }
    public string IssuerUrl { get; set; } = "https://certs.sample-issuer.example/ca.cer";
    public ICurveKeys ReaderPublicKey { get; }
    public ICertificateHelper IssuingAuthorityCert { get; }
    public string CrlUrl { get; set; }

    protected override string GetParameterDescription()
    {
        var sb = new StringBuilder();
        sb.AppendLine("SubjectName: " + SubjectName);
        sb.AppendLine($"IssuingAuthorityCert: {IssuingAuthorityCert}");
        sb.AppendLine("IssuerUrl: " + IssuerUrl);
        sb.AppendLine("CrlUrl: " + CrlUrl);
        return sb.ToString();
    }
}
