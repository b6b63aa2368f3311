/*
 * Holds a reader certificate request for a common name and reader public key, issued by the given
 * authority, with validity starting seven days back and lasting sixty days.
 */
using System;
using Common.Iso18013.Crypto;

namespace Common.Iso18013.Certificates;

public class ReaderCertificateRequest : CertRequest
{
    public ReaderCertificateRequest(string commonName, ICurveKeys readerPublicKey, ICertificateHelper issuingAuthorityCert) 
    {
        From = DateTime.UtcNow.AddDays(-7); 
        To = From.AddDays(60);
        SubjectName = $"CN={commonName}";
        ReaderPublicKey = readerPublicKey;
        IssuingAuthorityCert = issuingAuthorityCert;
    }
    public string SubjectName { get;}

    public ICurveKeys ReaderPublicKey { get; }


    public ICertificateHelper IssuingAuthorityCert { get; }
}
