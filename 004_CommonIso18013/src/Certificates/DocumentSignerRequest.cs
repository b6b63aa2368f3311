/*
 * Holds the settings for a document signer certificate: the subject name, the issuing authority
 * certificate and a validity window running from yesterday to 120 days ahead.
 */
using System;
using System.Text;

namespace Common.Iso18013.Certificates;

public class DocumentSignerRequest : CertRequest
{
    public string SubjectName { get; set; } = @"CN=Document Signer, O=Sample Issuer, ST=ZZ, C=US";

    public DocumentSignerRequest()
    {
        // Date drops the time, so a request made on day D runs from D−1 00:00 to D+120 00:00 UTC.
        var today = DateTime.UtcNow.Date;

        NotBeforeUtc = today.AddDays(-1);
        NotAfterUtc = today.AddDays(120);
    }

    public ICertificateHelper IssuingAuthorityCert { get; set; }

    protected override string GetParameterDescription()
    {
        var sb = new StringBuilder();
        sb.AppendLine("SubjectName: " + SubjectName);
        sb.AppendLine($"IssuingAuthorityCert: {IssuingAuthorityCert}");
        return sb.ToString();
    }
}
