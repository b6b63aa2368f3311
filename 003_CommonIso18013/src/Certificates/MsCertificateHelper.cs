/*
 * Wraps an X.509 certificate together with its curve key operations. Signing and verification pass
 * through to CurveKeys with the algorithm taken from the certificate's signature algorithm OID.
 * Key identifiers, CRL URLs, the issuer alternative name and extended key usage are read by
 * parsing extensions with BouncyCastle. Only the constructor taking an X509Certificate2 creates
 * the key object, so only that path disposes it.
 */
using System;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Common.Iso18013.Crypto;
using Common.Iso18013.Extensions;
using Common.Iso18013.Util;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Common.Iso18013.Certificates;

public sealed class MsCertificateHelper: ICertificateHelper
{
    private X509Certificate2 certificate;
    /// <summary>
    /// Set only when the keys were built here, so Dispose never disposes keys supplied by the
    /// caller.
    /// </summary>
    private readonly bool ownsCurve;

    public MsCertificateHelper(X509Certificate2 certificate)
    {
        this.certificate = certificate;
        CurveKeys = new MsCurveKeys(certificate);
        ownsCurve = true;
    }

    public MsCertificateHelper(byte[] publicDer, ICurveKeys curveKeys)
    {
        certificate = new X509Certificate2(publicDer);
        CurveKeys = curveKeys;
    }

    public ICurveKeys CurveKeys { get; }

    /// <summary>
    /// Resolved from the OID on each access, so SignHash, SignData and VerifyData use the algorithm
    /// named in the certificate's signature.
    /// </summary>
    public SignatureAlgorithm SignatureAlgorithm => SignatureAlgorithmExtensions.FromOid(SignatureAlgorithmOid);
    public string SignatureAlgorithmOid => certificate.SignatureAlgorithm.Value;

    public void Dispose()
    {
        if(ownsCurve)
            CurveKeys.Dispose();
        certificate?.Reset();
        certificate = null;
    }

    public string? GetAuthorityKeyIdentifier()
    {
        var authorityKeyIdentifier = certificate.Extensions["2.5.29.35"]; // 2.5.29.35 - Authority Key Identifier
        if (authorityKeyIdentifier == null)
            return null;
        // The extension value is parsed as an AuthorityKeyIdentifier, and only its key identifier
        // part is returned, as a string from BytesAsString.
        var authorityKeyIdentifierExtension = AuthorityKeyIdentifier.GetInstance(authorityKeyIdentifier.RawData);
        return authorityKeyIdentifierExtension.GetKeyIdentifier().BytesAsString();
    }

    public string? GetSubjectKeyIdentifier()
    {
        var subjectKeyIdentifier = certificate.Extensions["2.5.29.14"];  // 2.5.29.14 - Subject Key Identifier
        if (subjectKeyIdentifier == null)
            return null;
        var skiExt = SubjectKeyIdentifier.GetInstance(subjectKeyIdentifier.RawData);
        return skiExt.GetKeyIdentifier().BytesAsString();
    }

    public Org.BouncyCastle.X509.X509Certificate GetBcCertificate()
    { 
        return DotNetUtilities.FromX509Certificate(certificate);
    }
    public X509Certificate2 GetMsCertificate() => new(certificate);

    public byte[] ExportCert() => certificate.Export(X509ContentType.Cert);

    public byte[] SignHash(byte[] hash)
    {
        return CurveKeys.SignHash(hash,SignatureAlgorithm);
    }

    public byte[] GetSerialNumber()
    {
        return certificate.GetSerialNumber();
    }

    /// <summary>
    /// NotBefore is reported in local time, so it is converted to UTC first and the offset is then
    /// zero.
    /// </summary>
    public DateTimeOffset GetNotBeforeUtc() => new DateTimeOffset(certificate.NotBefore.ToUniversalTime(), TimeSpan.Zero);
    public DateTimeOffset GetNotAfterUtc() => new DateTimeOffset(certificate.NotAfter.ToUniversalTime(), TimeSpan.Zero);

    public string[] GetCrlUrls()
    {
        return GetBcCertificate().GetCrlUrls();
    }

    public string GetIssuerAlternativeNameUrl() => GetBcCertificate().GetIssuerAlternativeNameUrl();

    /// <summary>
    /// False when no extended key usage list is found and the lookup yields null.
    /// </summary>
    public bool HasExtendedKeyUsageOid(string oid) => GetBcCertificate().GetExtendedKeyUsage()?.Contains(oid) == true;

    public byte[] SignData(byte[] body)
    {
        return CurveKeys.SignData(body, SignatureAlgorithm);
    }

    public bool VerifyData(byte[] data, byte[] signature)
    {
        return CurveKeys.VerifyData(data, signature, SignatureAlgorithm);
    }

    /// <summary>
    /// Prints the authority and subject key identifiers, leaving a blank where either extension is
    /// missing.
    /// </summary>
    public override string ToString()
    {
        return "\nIA:\n" + GetAuthorityKeyIdentifier() + "\nSubject:\n" + GetSubjectKeyIdentifier() + "\n";
    }

}
