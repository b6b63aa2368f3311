/*
 * Wraps a BouncyCastle X.509 certificate together with an ICurveKeys that holds its public key
 * and, when loaded from PKCS#12, possibly its private key. Each of the three constructors sets
 * both: from DER alone, from DER plus caller-supplied keys that must match, or from a PFX store.
 * Signing and verification go to the curve keys, using the algorithm derived from the
 * certificate's signature algorithm OID. Other members read certificate fields and extensions. A
 * .NET X509Certificate2 is built on first request and cached until Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Common.Iso18013.Crypto;
using Common.Iso18013.Extensions;
using Common.Iso18013.Util;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Common.Iso18013.Certificates
{
    /// <summary>
    /// Use <see cref="CertificateHelper.Create"/> to create a new instance of ICertificationHelper.
    /// </summary>
    public sealed class BcCertificateHelper : ICertificateHelper, IDisposable
    {
        /// <summary>
        /// Set by each constructor that returns. After Dispose it is null, and members that read it
        /// then fail.
        /// </summary>
        private Org.BouncyCastle.X509.X509Certificate bcCertificate;
        /// <summary>
        /// Created on first GetMsCertificate call and reused afterwards; released by Dispose.
        /// </summary>
        private System.Security.Cryptography.X509Certificates.X509Certificate2 msCertificate;

        /// <summary>
        /// Derives curve keys from the certificate's public key alone. This instance created them,
        /// so it disposes them.
        /// </summary>
        public BcCertificateHelper(byte[] derBytes)
        {
            // Load from DER

            X509CertificateParser parser = new X509CertificateParser();

            // Read bc certificate and convert to x509
            bcCertificate = parser.ReadCertificate(derBytes);

            // Extract curve keys
            this.CurveKeys = new BcCurveKeys(bcCertificate.GetPublicKey());

            ownsCurveKeys = true;
        }

        /// <summary>
        /// The supplied keys stay owned by the caller: ownsCurveKeys remains false, so Dispose
        /// leaves them alone. The public key check keeps signing keys and certificate in step and
        /// throws on mismatch.
        /// </summary>
        public BcCertificateHelper(byte[] derBytes, ICurveKeys curveKeys)
        {
            // Param constructor has byte[] and our own ICurveKeys

            // Load from DER
            bcCertificate = new Org.BouncyCastle.X509.X509Certificate(X509CertificateStructure.GetInstance(derBytes));

            // Set curve keys
            this.CurveKeys = curveKeys;

            // Double check public keys are the same
            if (!bcCertificate.GetPublicKey().Equals(CurveKeys.BcPublic))
            {
                throw new Exception("Public keys do not match");
            }
        }

        /// <summary>
        /// Scans every alias of the PKCS#12 store. A later alias overwrites the private key or
        /// certificate found earlier, so when several aliases have entries the last one wins.
        /// </summary>
        public BcCertificateHelper(byte[] pfxBytes, char[] password)
        {
            // Load from PFX
            MemoryStream keyStoreStream = new MemoryStream(pfxBytes);
            keyStoreStream.Position = 0;

            var keyStore = new Org.BouncyCastle.Pkcs.Pkcs12Store(keyStoreStream, password);

            var aliases = keyStore.Aliases.Cast<string>().ToArray();

            AsymmetricKeyParameter privateKey = null;

            // Go over each alias to find certificate and private key
            foreach (var alias in aliases)
            {
                // Try to extract both private and public keys
                var keyEntry = keyStore.GetKey(alias);
                if (keyEntry != null)
                {
                    // Get private key
                    privateKey = keyEntry.Key;

                    // The key alias may also carry its certificate
                    var keyCertEntry = keyStore.GetCertificate(alias);

                    // A key entry without a certificate keeps whatever certificate earlier aliases
                    // gave.
                    if (keyCertEntry != null)
                    {
                        bcCertificate = keyCertEntry.Certificate;
                    }
                }
                else
                {
                    // Try certificate, should be public
                    var certEntry = keyStore.GetCertificate(alias);

                    if (certEntry != null)
                    {
                        bcCertificate = certEntry.Certificate;
                    }
                }
            }

            // A store with exactly one alias may hold only a certificate and yields public-only
            // keys. With more aliases a private key is required. With zero aliases this passes,
            // and the certificate check below throws.
            if (privateKey == null && aliases.Length > 1)
            {
                throw new Exception("Missing private key?");
            }

            if (bcCertificate == null)
            {
                throw new Exception("Missing certificate");
            }

            // Get public key
            var publicKey = bcCertificate.GetPublicKey();

            // Set curve keys
            this.CurveKeys = new BcCurveKeys(publicKey, privateKey);
        }

        /// <summary>
        /// Curve keys are released only when ownsCurveKeys is set.
        /// </summary>
        public void Dispose()
        {
            bcCertificate = null;
            msCertificate?.Dispose();
            msCertificate = null;

            if (ownsCurveKeys) { CurveKeys.Dispose(); }
        }

        /// <summary>
        /// True only for keys built by the DER-only constructor.
        /// </summary>
        private readonly bool ownsCurveKeys;

        public ICurveKeys CurveKeys { get; }

        /// <summary>
        /// Re-derived from the OID on each access. SignData, SignHash, VerifyData and ToString all
        /// use it.
        /// </summary>
        public Crypto.SignatureAlgorithm SignatureAlgorithm => Crypto.SignatureAlgorithmExtensions.FromOid(SignatureAlgorithmOid);

        public string SignatureAlgorithmOid => bcCertificate.SigAlgOid;

        public string GetAuthorityKeyIdentifier()
        {
            var authorityKeyIdentifier = bcCertificate.GetExtensionValue(new Org.BouncyCastle.Asn1.DerObjectIdentifier("2.5.29.35"));

            var bytes = authorityKeyIdentifier?.GetOctets();
            if (bytes == null) { return null; }

            var sid = AuthorityKeyIdentifier.GetInstance(bytes);

            var id = sid.GetKeyIdentifier();

            return HexUtil.BytesAsString(id);
        }

        public string GetSubjectKeyIdentifier()
        {
            var subjectKeyIdentifier = bcCertificate.GetExtensionValue(new Org.BouncyCastle.Asn1.DerObjectIdentifier("2.5.29.14"));

            var bytes = subjectKeyIdentifier?.GetOctets();
            if (bytes == null) { return null; }

            var sid = SubjectKeyIdentifier.GetInstance(bytes);

            var id = sid.GetKeyIdentifier();

            return HexUtil.BytesAsString(id);
        }


        public byte[] ExportCert()
        {
            return bcCertificate.GetEncoded();
        }

        public byte[] SignData(byte[] data)
        {
            return CurveKeys.SignData(data, SignatureAlgorithm);
        }

        public byte[] SignHash(byte[] hash)
        {
            return CurveKeys.SignHash(hash, SignatureAlgorithm);
        }

        public byte[] GetSerialNumber()
        {
            // BigInteger.ToByteArray gives big-endian two's-complement bytes. A serial whose top
            // bit is set gains a leading zero byte: 128 yields 00 80.
            return bcCertificate.SerialNumber.ToByteArray();
        }

        public DateTimeOffset GetNotBeforeUtc()
        {
            // The DateTimeOffset constructor throws for a UTC DateTime unless the offset is zero.
            // Converting first and passing TimeSpan.Zero meets that.
            return new DateTimeOffset(bcCertificate.NotBefore.ToUniversalTime(), TimeSpan.Zero);
        }

        public DateTimeOffset GetNotAfterUtc()
        {
            return new DateTimeOffset(bcCertificate.NotAfter.ToUniversalTime(), TimeSpan.Zero);
        }

        public string[] GetCrlUrls()
        {
            return bcCertificate.GetCrlUrls();
        }

        public string GetIssuerAlternativeNameUrl() => bcCertificate.GetIssuerAlternativeNameUrl();

        /// <summary>
        /// A certificate without extended key usage gives false rather than an error.
        /// </summary>
        public bool HasExtendedKeyUsageOid(string oid) => bcCertificate.GetExtendedKeyUsage()?.Contains(oid) == true;

        public bool VerifyData(byte[] data, byte[] signature)
        {
            return CurveKeys.VerifyData(data, signature, SignatureAlgorithm);
        }

        public Org.BouncyCastle.X509.X509Certificate GetBcCertificate()
        {
            return this.bcCertificate;
        }

        public System.Security.Cryptography.X509Certificates.X509Certificate2 GetMsCertificate()
        {
            // Later calls return this same object, which Dispose will release.
            if (msCertificate != null) { return msCertificate; }

            // We convert back into a pkcs12 so we can convert into ms .net cert.
            var pkcs12Store = new Org.BouncyCastle.Pkcs.Pkcs12StoreBuilder().Build();

            var certificateEntryAlias = bcCertificate.SubjectDN.ToString();

            // Add cert
            var certificateEntry = new Org.BouncyCastle.Pkcs.X509CertificateEntry(bcCertificate);
            pkcs12Store.SetCertificateEntry(certificateEntryAlias, certificateEntry);

            // No private key and no password
            byte[] rawDataBytes;
            using (var ms = new MemoryStream())
            {
                // Saved with an empty password and no private key entry, so the resulting PFX
                // carries only the certificate.
                pkcs12Store.Save(ms, new char[0], new Org.BouncyCastle.Security.SecureRandom());
                rawDataBytes = ms.ToArray();
            }

            // convert for microsoft
            msCertificate = new X509Certificate2(rawDataBytes, new SecureString());

            return msCertificate;
        }


        public override string ToString()
        {
            // Alternative names can be nested collections, so they are flattened into text before
            // formatting.
            var issuerAN = new StringBuilder();
            FriendlyPrint(bcCertificate.GetIssuerAlternativeNames(), issuerAN);

            var subjectAN = new StringBuilder();
            FriendlyPrint(bcCertificate.GetSubjectAlternativeNames(), subjectAN);

            // Builds a multi-line dump: DNs, key identifiers, curve, algorithm, alternative names,
            // serial and the Base64 DER encoding. Missing key identifiers print as empty text.
            return $"\nSubjectDN:\n{bcCertificate.SubjectDN}\nIssuerDN:\n{bcCertificate.IssuerDN}\nAuthorityKeyIdentifier:\n{GetAuthorityKeyIdentifier()}\nSubjectKeyIdentifier:\n{GetSubjectKeyIdentifier()}\nCurve:\n{CurveKeys.Curve}\nSignatureAlgorithm:\n{SignatureAlgorithm}\nIssuerAlternativeNames:\n{issuerAN}\nSubjectAlternativeNames:\n{subjectAN}\nSerialNumber:\n{bcCertificate.SerialNumber}\nData:\n{Convert.ToBase64String(ExportCert())}\n";
        }

        /// <summary>
        /// Writes one line per value. Null prints NULL, strings print as they are, ArrayList
        /// entries recurse so nested lists flatten, and anything else uses ToString.
        /// </summary>
        private void FriendlyPrint(object target, StringBuilder sb)
        {
            if (target == null) { sb.AppendLine("NULL"); return; }

            if (target is string) { sb.AppendLine((string)target); return; }

            if (target is System.Collections.ArrayList) { foreach (var a in (System.Collections.ArrayList)target) { FriendlyPrint(a, sb); } return; }

            sb.AppendLine(target.ToString());
        }
    }
}
