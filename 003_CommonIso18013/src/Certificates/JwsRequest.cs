/*
 * Holds a JWS signing certificate request: default subject name, validity from now for three
 * months, and the issuing certificate.
 */
using System;

namespace Common.Iso18013.Certificates;

public class JwsRequest : CertRequest
{
    public string SubjectName { get; set; } = "CN=mDL JWS Signing, O=Example Issuer, ST=EX, C=US";

    public JwsRequest()
    {
        From = DateTime.UtcNow;
        To = From.AddMonths(3);
    }

    public ICertificateHelper IssuingAuthorityCert { get; set; }

}
