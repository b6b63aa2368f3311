/*
 * Holds the settings for a JWS signing certificate. Unlike the other requests, validity starts at
 * the current instant rather than at midnight and lasts three months.
 */
using System;
using System.Text;

namespace Common.Iso18013.Certificates;

public class JwsRequest : CertRequest
{
    public string SubjectName { get; set; } = "CN=mDL JWS Signing, O=Sample Issuer, ST=ZZ, C=US";

    public JwsRequest()
    {
        NotBeforeUtc = DateTime.UtcNow;
        // AddMonths clamps the day, so a start on 30 November ends at the last day of February.
        NotAfterUtc = NotBeforeUtc.AddMonths(3);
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
