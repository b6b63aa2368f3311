/*
 * Contract for a certificate together with its key. It exposes the key and signature algorithm,
 * signing and verifying, export, the BouncyCastle form, and reads of the serial number, validity,
 * key identifiers, CRL and issuer URLs and extended key usage.
 */
using Common.Iso18013.Crypto;
using Org.BouncyCastle.X509;
using System;

namespace Common.Iso18013.Certificates;

public interface ICertificateHelper : IDisposable
{
    public ICurveKeys CurveKeys { get; }

    SignatureAlgorithm SignatureAlgorithm { get; }

    string GetAuthorityKeyIdentifier();
    string GetSubjectKeyIdentifier();

    byte[] ExportCert();

    bool VerifyData(byte[] data, byte[] signature);

    X509Certificate GetBcCertificate();

    byte[] SignData(byte[] data);

    byte[] GetSerialNumber();
    DateTimeOffset GetNotBeforeUtc();
    DateTimeOffset GetNotAfterUtc();
    
    string[] GetCrlUrls();
    string GetIssuerAlternativeNameUrl();

    bool HasExtendedKeyUsageOid(string oid);
}
