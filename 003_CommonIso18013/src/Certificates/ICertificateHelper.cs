/*
 * Wraps one certificate and its curve keys, exposing the certificate as both a BouncyCastle and a
 * .NET X509 object, along with key identifiers, serial number, validity dates and CRL locations.
 */
using Common.Iso18013.Crypto;
using Org.BouncyCastle.X509;
using System;
using System.Security.Cryptography.X509Certificates;

namespace Common.Iso18013.Certificates
{
    /// <summary>
    /// Being disposable, and holding ICurveKeys, which is disposable too, it should be disposed
    /// once the certificate work is done.
    /// </summary>
    public interface ICertificateHelper : IDisposable
    {
        ICurveKeys CurveKeys { get; }
        string GetAuthorityKeyIdentifier();
        string GetSubjectKeyIdentifier();
        byte[] ExportCert();
        bool VerifyData(byte[] data, byte[] signature);
        X509Certificate GetBcCertificate();
        X509Certificate2 GetMsCertificate();
        /// <summary>
        /// SignData and SignHash take no algorithm argument, unlike the ICurveKeys methods.
        /// </summary>
        byte[] SignData(byte[] data);
        byte[] SignHash(byte[] hash);
        SignatureAlgorithm SignatureAlgorithm { get; }
        string SignatureAlgorithmOid { get; }
        byte[] GetSerialNumber();
        DateTimeOffset GetValidFromUtc();
        DateTimeOffset GetExpirationUtc();
        string[] GetCrlUrls();
    }
}
