/*
 * Builds X.509 v3 certificates with BouncyCastle. It makes a self-signed CA certificate from an
 * IaCaRequest, plus leaf certificates for JWS, document-signer and reader keys. Each leaf is
 * signed with the key pair held by the request's IssuingAuthorityCert, so that certificate helper
 * must exist first. Every generator checks the curve's allowed purpose, then fills serial,
 * validity, names and extensions through the shared private helpers. It then signs through
 * CertSignatureFactory, verifies the result against the signing public key, and wraps the DER
 * bytes with the subject keys. GenerateRandom supplies the key pair when the caller passes none.
 */
using System;
using System.Security.Cryptography;
using Common.Iso18013.Crypto;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;

namespace Common.Iso18013.Certificates
{
    public static class CertGeneration
    {
        /// <summary>
        /// Produces a self-signed CA certificate. When curveKeys is null, a fresh pair on
        /// request.Curve is created; otherwise the supplied pair must be on that same curve.
        /// </summary>
        public static ICertificateHelper GenerateIssuingAuthorityCert(IaCaRequest request, ICurveKeys curveKeys = null)
        {
            if (curveKeys == null)
            {
                curveKeys = GenerateRandom(request.Curve);
            }

            // Rejects curves whose purpose flags exclude CA keys, before any certificate fields
            // are set.
            if (!request.Curve.V1CurvePurpose.CanBeUsedForIacaCertificate())
            {
                throw new Exception(request.Curve + " cannot be used for an Issuing authority key");
            }

            // Rejects keys supplied on a different curve. For a pair generated just above, this
            // check always passes.
            if (curveKeys.Curve != request.Curve)
            {
                throw new Exception("Provided curve does not match requested value");
            }

            var x509Gen = new X509V3CertificateGenerator();
            // The certificate is signed with its own private key, using the algorithm chosen in
            // the request.
            var signatureFactory = new CertSignatureFactory(curveKeys, request.SignatureAlgorithm);

            AssignSerial(x509Gen);

            x509Gen.SetNotBefore(request.From);
            x509Gen.SetNotAfter(request.To);

            x509Gen.SetPublicKey(curveKeys.BcPublic);

            // Issuer and subject are the same name. Together with signing by its own key, this
            // makes the certificate self-signed.
            x509Gen.SetIssuerDN(new X509Name(false, request.Issuer));
            x509Gen.SetSubjectDN(new X509Name(false, request.Issuer));

            // Critical CA constraint with path length 0: this certificate may sign end-entity
            // certificates but no further CA certificates.
            x509Gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(0));
            x509Gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false,
                new SubjectKeyIdentifierStructure(curveKeys.BcPublic));
            // Critical key usage limited to signing certificates and CRLs.
            x509Gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.KeyCertSign|KeyUsage.CrlSign));
            AssignCrlUrl(request, x509Gen);
            // The leaf certificates put IssuerUrl here as a URI, but the CA's issuer alternative
            // name is IssuerEmail as an RFC 822 address.
            var altPart = new GeneralName(GeneralName.Rfc822Name, request.IssuerEmail);
            x509Gen.AddExtension(X509Extensions.IssuerAlternativeName, false, new GeneralNames(altPart));

            var certificate = x509Gen.Generate(signatureFactory);
            // Verify throws if the signature does not check out against the certificate's own
            // public key, so a signer problem surfaces here.
            certificate.Verify(curveKeys.BcPublic);

            // The helper keeps the key pair alongside the DER bytes, so the private key stays
            // available for signing leaf certificates later.
            return new BcCertificateHelper(certificate.GetEncoded(), curveKeys);
        }

        /// <summary>
        /// Issues a leaf certificate for JWS signing, signed by request.IssuingAuthorityCert. Only
        /// request.Curve's purpose is checked; a supplied curveKeys is used as given.
        /// </summary>
        public static ICertificateHelper GenerateJwsCert(JwsRequest request, ICurveKeys curveKeys = null)
        {
            if (curveKeys == null)
            {
                curveKeys = GenerateRandom(request.Curve);
            }

            if (!request.Curve.V1CurvePurpose.CanBeUsedForJwsCertificate())
            {
                throw new Exception(request.Curve + " cannot be used for a JWS cert key");
            }

            // The CA public key serves twice: it builds the authority key identifier, and it
            // verifies the finished certificate.
            var iacaPublicKey = request.IssuingAuthorityCert.CurveKeys.BcPublic;
            var x509Gen = new X509V3CertificateGenerator();

            AssignSerial(x509Gen);

            x509Gen.SetNotBefore(request.From);
            x509Gen.SetNotAfter(request.To);

            x509Gen.SetPublicKey(curveKeys.BcPublic);

            // The issuer name comes from request.Issuer, not from the CA certificate. It matches
            // the CA's subject only when the caller keeps both the same, as the CertRequest
            // defaults do.
            x509Gen.SetIssuerDN(new X509Name(false, request.Issuer));
            x509Gen.SetSubjectDN(new X509Name(false, request.SubjectName));
            // Critical non-CA constraint and critical key usage restricted to digital signatures.
            x509Gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(false));
            x509Gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature));
            x509Gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(curveKeys.BcPublic));
            // Identifies the signing CA by a key identifier derived from its public key, the same
            // key the CA certificate's SubjectKeyIdentifier was built from.
            x509Gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false,
                new AuthorityKeyIdentifierStructure(iacaPublicKey));
            // A single extended key usage OID, non-critical, written as a raw DER sequence. This
            // value is what sets JWS certificates apart from document-signer and reader
            // certificates.
            x509Gen.AddExtension(X509Extensions.ExtendedKeyUsage.Id, false,
                new DerSequence(new DerObjectIdentifier("1.0.18013.5.1.3")));
            AssignCrlUrl(request, x509Gen);
            AssignIssuerAltName(request, x509Gen);

            // Signing uses the key pair and signature algorithm taken from IssuingAuthorityCert.
            var certificateSigner = new CertSignatureFactory(request.IssuingAuthorityCert);
            var certificate = x509Gen.Generate(certificateSigner);
            // Throws if the new certificate does not verify under the CA public key.
            certificate.Verify(iacaPublicKey);

            return new BcCertificateHelper(certificate.GetEncoded(), curveKeys);
        }

        /// <summary>
        /// Same flow as GenerateJwsCert, with a document-signer purpose check and a different
        /// extended key usage OID.
        /// </summary>
        public static ICertificateHelper GenerateDocumentSignerCert(DocumentSignerRequest request, ICurveKeys curveKeys = null)
        {
            if (curveKeys == null)
            {
                curveKeys = GenerateRandom(request.Curve);
            }

            if (!request.Curve.V1CurvePurpose.CanBeUsedForDocumentSignerCert())
            {
                throw new Exception(request.Curve + " cannot be used for certificates");
            }

            var iacaPublicKey = request.IssuingAuthorityCert.CurveKeys.BcPublic;
            var x509Gen = new X509V3CertificateGenerator();

            AssignSerial(x509Gen);

            x509Gen.SetNotBefore(request.From);
            x509Gen.SetNotAfter(request.To);

            x509Gen.SetPublicKey(curveKeys.BcPublic);

            x509Gen.SetIssuerDN(new X509Name(false, request.Issuer));
            x509Gen.SetSubjectDN(new X509Name(false, request.SubjectName));
            x509Gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(false));
            x509Gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature));
            x509Gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(curveKeys.BcPublic));
            x509Gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false,
                new AuthorityKeyIdentifierStructure(iacaPublicKey));
            x509Gen.AddExtension(X509Extensions.ExtendedKeyUsage.Id, false,
                new DerSequence(new DerObjectIdentifier("1.0.18013.5.1.2")));
            AssignCrlUrl(request, x509Gen);
            AssignIssuerAltName(request, x509Gen);

            var certificateSigner = new CertSignatureFactory(request.IssuingAuthorityCert);
            var certificate = x509Gen.Generate(certificateSigner);
            certificate.Verify(iacaPublicKey);

            return new BcCertificateHelper(certificate.GetEncoded(), curveKeys);
        }

        /// <summary>
        /// Certifies an externally supplied reader public key, so no key pair is generated. The
        /// curve checked is that key's own curve, not request.Curve.
        /// </summary>
        public static ICertificateHelper GenerateReaderCertificate(ReaderCertificateRequest request)
        {
            var readerPublicKey = request.ReaderPublicKey;
            if (!readerPublicKey.Curve.V1CurvePurpose.CanBeUsedForReaderCert())
            {
                throw new Exception(readerPublicKey.Curve + " cannot be used for reader certificates");
            }

            var iacaPublicKey = request.IssuingAuthorityCert.CurveKeys.BcPublic;
            var x509Gen = new X509V3CertificateGenerator();

            AssignSerial(x509Gen);

            x509Gen.SetNotBefore(request.From);
            x509Gen.SetNotAfter(request.To);

            x509Gen.SetPublicKey(readerPublicKey.BcPublic);

            x509Gen.SetIssuerDN(new X509Name(false, request.Issuer));
            x509Gen.SetSubjectDN(new X509Name(false, request.SubjectName));
            x509Gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(false));
            x509Gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature));
            x509Gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false, new SubjectKeyIdentifierStructure(readerPublicKey.BcPublic));
            x509Gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false,
                new AuthorityKeyIdentifierStructure(iacaPublicKey));
            x509Gen.AddExtension(X509Extensions.ExtendedKeyUsage.Id, false,
                new DerSequence(new DerObjectIdentifier("1.0.18013.5.1.6")));
            AssignCrlUrl(request, x509Gen);
            AssignIssuerAltName(request, x509Gen);

            var certificateSigner = new CertSignatureFactory(request.IssuingAuthorityCert);
            var certificate = x509Gen.Generate(certificateSigner);
            certificate.Verify(iacaPublicKey);

            // The returned helper wraps the reader key object exactly as it was passed in.
            return new BcCertificateHelper(certificate.GetEncoded(), readerPublicKey);
        }

        /// <summary>
        /// Checks the session-key purpose flag, then delegates to GenerateRandom.
        /// </summary>
        public static ICurveKeys GenerateRandomSessionKey(KnownCurve curve)
        {
            if (!curve.V1CurvePurpose.CanBeUsedForSessionKey())
            {
                throw new Exception(curve?.ToString() + " cannot be used for a random session key");
            }

            return GenerateRandom(curve);
        }

        /// <summary>
        /// Uses the same purpose check as GenerateIssuingAuthorityCert.
        /// </summary>
        public static ICurveKeys GenerateRandomCertKey(KnownCurve curve)
        {
            if (!curve.V1CurvePurpose.CanBeUsedForIacaCertificate())
            {
                throw new Exception(curve?.ToString() + " cannot be used for a random certificate");
            }

            return GenerateRandom(curve);
        }

        /// <summary>
        /// Chooses a generator by CurveStorage. EC keys are generated from curve.Oid as a named
        /// curve. OKP curves are matched by OID against X25519, X448, Ed25519 and Ed448. Any other
        /// OKP OID, or any other storage kind, ends in NotSupportedException.
        /// </summary>
        public static ICurveKeys GenerateRandom(KnownCurve curve)
        {
            switch (curve.CurveStorage)
            {
                case CurveStorage.EC:
                    {
                        var keyGen = new Org.BouncyCastle.Crypto.Generators.ECKeyPairGenerator();
                        // curve.Oid must be a named-curve OID that BouncyCastle recognises, or
                        // Init fails.
                        keyGen.Init(new ECKeyGenerationParameters(new DerObjectIdentifier(curve.Oid), new SecureRandom()));
                        var keys = keyGen.GenerateKeyPair();
                        var publicKey = (ECPublicKeyParameters) keys.Public;
                        var privateKey = (ECPrivateKeyParameters) keys.Private;

                        return new BcCurveKeys(publicKey, privateKey);
                    }
                case CurveStorage.OKP:
                    if (curve.Oid == KnownCurves.X25519.Oid)
                    {
                        var keyGen = new Org.BouncyCastle.Crypto.Generators.X25519KeyPairGenerator();
                        keyGen.Init(new X25519KeyGenerationParameters(new SecureRandom()));
                        var keys = keyGen.GenerateKeyPair();
                        var publicKey = (X25519PublicKeyParameters) keys.Public;
                        var privateKey = (X25519PrivateKeyParameters) keys.Private;

                        return new BcCurveKeys(publicKey, privateKey);
                    }

                    if (curve.Oid == KnownCurves.X448.Oid)
                    {
                        var keyGen = new Org.BouncyCastle.Crypto.Generators.X448KeyPairGenerator();
                        keyGen.Init(new X448KeyGenerationParameters(new SecureRandom()));
                        var keys = keyGen.GenerateKeyPair();
                        var publicKey = (X448PublicKeyParameters) keys.Public;
                        var privateKey = (X448PrivateKeyParameters) keys.Private;

                        return new BcCurveKeys(publicKey, privateKey);
                    }

                    if (curve.Oid == KnownCurves.Ed25519.Oid)
                    {
                        var keyGen = new Org.BouncyCastle.Crypto.Generators.Ed25519KeyPairGenerator();
                        keyGen.Init(new Ed25519KeyGenerationParameters(new SecureRandom()));
                        var keys = keyGen.GenerateKeyPair();
                        var publicKey = (Ed25519PublicKeyParameters) keys.Public;
                        var privateKey = (Ed25519PrivateKeyParameters) keys.Private;

                        return new BcCurveKeys(publicKey, privateKey);
                    }

                    if (curve.Oid == KnownCurves.Ed448.Oid)
                    {
                        var keyGen = new Org.BouncyCastle.Crypto.Generators.Ed448KeyPairGenerator();
                        keyGen.Init(new Ed448KeyGenerationParameters(new SecureRandom()));
                        var keys = keyGen.GenerateKeyPair();
                        var publicKey = (Ed448PublicKeyParameters) keys.Public;
                        var privateKey = (Ed448PrivateKeyParameters) keys.Private;

                        return new BcCurveKeys(publicKey, privateKey);
                    }

                    // An OKP curve whose OID matched none of the four branches falls through to
                    // the exception below.
                    break;
            }

            throw new NotSupportedException(curve.ToString());
        }

        /// <summary>
        /// Adds IssuerUrl as a URI issuer alternative name. Only the leaf generators call this.
        /// </summary>
        private static void AssignIssuerAltName(CertRequest certRequest, X509V3CertificateGenerator x509Gen)
        {
            x509Gen.AddExtension(X509Extensions.IssuerAlternativeName, false,
                new GeneralNames(new GeneralName(GeneralName.UniformResourceIdentifier,
                    certRequest.IssuerUrl)));
        }

        /// <summary>
        /// Adds one CRL distribution point with the URL as its full name. It is skipped when CrlUrl
        /// is null or empty, so clearing it omits the extension.
        /// </summary>
        private static void AssignCrlUrl(CertRequest certRequest, X509V3CertificateGenerator x509Gen)
        {
            if (!string.IsNullOrEmpty(certRequest.CrlUrl))
            {
                var distPoint = new DistributionPoint(
                    new DistributionPointName(new GeneralNames(new GeneralName(GeneralName.UniformResourceIdentifier,
                        certRequest.CrlUrl))), null, null);
                x509Gen.AddExtension(X509Extensions.CrlDistributionPoints, false, new CrlDistPoint(new[] {distPoint}));
            }
        }

        /// <summary>
        /// Reads 16 random bytes as an unsigned magnitude (sign 1), so the serial is always
        /// non-negative and below 2^128. Bytes starting 0xFF still give a positive number rather
        /// than a negative two's-complement value.
        /// </summary>
        private static void AssignSerial(X509V3CertificateGenerator x509Gen)
        {
            using (var rng = RandomNumberGenerator.Create())
            {
                byte[] rndBytes = new byte[16];
                rng.GetBytes(rndBytes);
                x509Gen.SetSerialNumber(new BigInteger(1, rndBytes));
            }
        }
    }
}
