/*
 * Builds and signs X.509 v3 certificates for an ISO 18013 style hierarchy with BouncyCastle, and
 * generates the elliptic-curve key pairs they carry. The issuing authority certificate is
 * self-signed with its own key. The JWS, document signer, reader and witness-signed certificates
 * take their issuer name, authority key identifier and signing keys from a parent certificate
 * helper, and most of them also take its CRL and issuer URLs. Each generator checks the curve's
 * allowed purpose, fills an X509V3CertificateGenerator with a random serial, validity window, key,
 * names and extensions, signs, verifies against the issuer's public key, and wraps the DER
 * encoding with the subject's keys.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Common.Iso18013.Crypto;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.CryptoPro;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;
using Serilog;

namespace Common.Iso18013.Certificates
{
    public static class CertGeneration
    {
        /// <summary>
        /// Creates a self-signed issuing authority certificate. When no keys are passed, a fresh
        /// pair is drawn for the request's curve; passed keys must be on exactly that curve. Issuer
        /// and subject are the same name and the result is verified with its own public key, so a
        /// key pair whose halves do not belong together fails at the Verify step.
        /// </summary>
        public static ICertificateHelper GenerateIssuingAuthorityCert(
                IaCaRequest request,
                ICurveKeys curveKeys = null
            )
        {
            Log.Debug("Call to generate IACA cert");
            Log.Debug("Parameters: {request}", request);

            if (curveKeys == null)
            {
                Log.Debug("No curve was given, generating random key");
                curveKeys = GenerateRandom(request.Curve);
            }

            // The doubled braces survive interpolation as a literal {curveKeys} placeholder, so
            // Serilog fills it from the argument while the newline becomes part of the template.
            Log.Debug($"Curve Key:{Environment.NewLine}{{curveKeys}}", curveKeys);

            // Both checks run after a missing key has been generated; provided keys on another
            // curve than request.Curve are rejected here instead of ending up in a certificate
            // that claims a different curve.
            if (!request.Curve.V1CurvePurpose.CanBeUsedForIacaCertificate())
                throw new Exception($"{request.Curve} cannot be used for an Issuing authority key");
            if (curveKeys.Curve != request.Curve)
                throw new Exception("Provided curve does not match requested value");

            var x509Gen = new X509V3CertificateGenerator();
            var signatureFactory = new CertSignatureFactory(curveKeys, request.SignatureAlgorithm);

            AssignSerial(x509Gen);
            x509Gen.SetNotBefore(request.NotBeforeUtc);
            x509Gen.SetNotAfter(request.NotAfterUtc);
            x509Gen.SetPublicKey(curveKeys.BcPublic);
            x509Gen.SetIssuerDN(new X509Name(false, request.Subject));
            x509Gen.SetSubjectDN(new X509Name(false, request.Subject));
            // BasicConstraints built from an int marks the certificate as a CA with path length 0:
            // it may sign end-entity certificates such as document signers, but no CA below it.
            // Together with the critical certificate and CRL signing key usage, this is what lets
            // it issue the other certificates made here.
            x509Gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(0));
            x509Gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false,
                new SubjectKeyIdentifierStructure(curveKeys.BcPublic));
            x509Gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.KeyCertSign | KeyUsage.CrlSign));

            // Both helpers add nothing when the URL is null, empty or whitespace, so these
            // extensions are optional.
            SetCrlDistributionPoints(request.CrlUrl, x509Gen);
            SetIssuerAlternativeNameUrl(request.CertUrl, x509Gen);

            // Verify throws if the signature made by the factory does not check out against the
            // public key placed in the certificate, so a key and signature algorithm that disagree
            // never produce a returned certificate.
            var cert = x509Gen.Generate(signatureFactory);
            cert.Verify(curveKeys.BcPublic);
            var result = new BcCertificateHelper(cert.GetEncoded(), curveKeys);

            Log.Debug("Generated certificate: {result}", result);
            return result;
        }

        /// <summary>
        /// Issues an end-entity certificate for JWS signing under an issuing authority certificate.
        /// Subject keys are generated on the request's curve when absent. The issuer name,
        /// authority key identifier, CRL point and issuer URL all come from the parent, whose
        /// helper also builds the signature factory.
        /// </summary>
        public static ICertificateHelper GenerateJwsCert(
            JwsRequest request,
            ICurveKeys curveKeys = null
        )
        {
            if (curveKeys == null)
            {
                curveKeys = GenerateRandom(request.Curve);
            }

            if (!request.Curve.V1CurvePurpose.CanBeUsedForJwsCertificate())
                throw new Exception($"{request.Curve} cannot be used for a JWS cert key");

            var iacaCert = request.IssuingAuthorityCert.GetBcCertificate();
            var parentPublic = request.IssuingAuthorityCert.CurveKeys.BcPublic;

            var x509Gen = new X509V3CertificateGenerator();

            AssignSerial(x509Gen);
            x509Gen.SetNotBefore(request.NotBeforeUtc);
            x509Gen.SetNotAfter(request.NotAfterUtc);
            x509Gen.SetPublicKey(curveKeys.BcPublic);
            x509Gen.SetIssuerDN(iacaCert.SubjectDN);
            x509Gen.SetSubjectDN(new X509Name(false, request.SubjectName));
            x509Gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(false));
            x509Gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature));
            x509Gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false,
                new SubjectKeyIdentifierStructure(curveKeys.BcPublic));
            x509Gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false,
                new AuthorityKeyIdentifierStructure(parentPublic));
            // The extended key usage extension is written directly as a DER sequence holding one
            // OID; each end-entity generator here writes its own OID value.
            x509Gen.AddExtension(X509Extensions.ExtendedKeyUsage.Id, false,
                new DerSequence(new DerObjectIdentifier("1.0.18013.5.1.3")));

            // Only the parent's first CRL URL is carried over; FirstOrDefault yields null when
            // there is none, and the extension is then skipped.
            SetCrlDistributionPoints(request.IssuingAuthorityCert.GetCrlUrls().FirstOrDefault(), x509Gen);
            SetIssuerAlternativeNameUrl(request.IssuingAuthorityCert.GetIssuerAlternativeNameUrl(), x509Gen);

            var signatureFactory = new CertSignatureFactory(request.IssuingAuthorityCert);
            var cert = x509Gen.Generate(signatureFactory);
            // Verifying with the parent's public key ties the signature to the issuer; if the
            // parent helper's keys and the signature it produced disagree, this throws.
            cert.Verify(parentPublic);

            return new BcCertificateHelper(cert.GetEncoded(), curveKeys);
        }

        /// <summary>
        /// Certifies an existing IACA key under a witness certificate instead of self-signing it.
        /// The key must be supplied, the witness validity window must cover the requested one, and
        /// the witness must carry the extended key usage OID checked below. The result holds
        /// iacaKey, with the witness as issuer.
        /// </summary>
        public static ICertificateHelper WitnessSignIacaKey(
            WitnessSignIacaKeyRequest request,
            ICurveKeys iacaKey = null
        )
        {
            Log.Debug("Call to sign an IACA key using a witness certificate");
            Log.Debug("Parameters: {request}", request);

            if (iacaKey == null)
            {
                throw new Exception("No curve was given");
            }

            // A witness valid only from a later instant than NotBeforeUtc, or ending before
            // NotAfterUtc, is rejected, so the new certificate never outlives its signer. The
            // witness dates are compared in UTC against request dates that CertRequest already
            // forces to UTC kind.
            if (request.WitnessCertificate.GetNotBeforeUtc().UtcDateTime > request.NotBeforeUtc)
            {
                throw new Exception("The Witness Cert from starts after the requested 'From' date");
            }

            if (request.WitnessCertificate.GetNotAfterUtc().UtcDateTime < request.NotAfterUtc)
            {
                throw new Exception("The Witness Cert expires before the requested 'To' date");
            }

            Log.Debug(
                "Checking that the witness's certificate has the extended key use '1.0.18013.5.1.99'");
            if (!request.WitnessCertificate.HasExtendedKeyUsageOid("1.0.18013.5.1.99"))
            {
                throw new Exception("The Witness Cert lacks the '1.0.18013.5.1.99' extended key usage");
            }

            Log.Debug("Witness's certificate has the extended key use '1.0.18013.5.1.99'");

            var witnessCert = request.WitnessCertificate.GetBcCertificate();
            var parentPublic = request.WitnessCertificate.CurveKeys.BcPublic;

            var x509Gen = new X509V3CertificateGenerator();

            AssignSerial(x509Gen);
            x509Gen.SetNotBefore(request.NotBeforeUtc);
            x509Gen.SetNotAfter(request.NotAfterUtc);
            x509Gen.SetPublicKey(iacaKey.BcPublic);
            // The issuer name comes from the witness certificate's subject, matching the signer.
            x509Gen.SetIssuerDN(witnessCert.SubjectDN);
            x509Gen.SetSubjectDN(new X509Name(false, request.SubjectName));
            x509Gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(false));
            x509Gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false,
                new SubjectKeyIdentifierStructure(iacaKey.BcPublic));
            x509Gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false,
                new AuthorityKeyIdentifierStructure(parentPublic));

            SetCrlDistributionPoints(request.WitnessCertificate.GetCrlUrls().FirstOrDefault(), x509Gen);
            SetIssuerAlternativeNameUrl(request.WitnessCertificate.GetIssuerAlternativeNameUrl(), x509Gen);

            var signatureFactory = new CertSignatureFactory(request.WitnessCertificate);
            var cert = x509Gen.Generate(signatureFactory);
            cert.Verify(parentPublic);

            var result = new BcCertificateHelper(cert.GetEncoded(), iacaKey);
            Log.Debug("Generated certificate: {result}", result);
            return result;
        }

        /// <summary>
        /// Issues a document signer certificate under an issuing authority certificate. It follows
        /// the JWS path but first checks that the IACA validity window covers the requested one;
        /// for example, a request ending one day after the IACA's NotAfter throws before any
        /// certificate is built.
        /// </summary>
        public static ICertificateHelper GenerateDocumentSignerCert(
            DocumentSignerRequest request,
            ICurveKeys curveKeys = null
        )
        {
            Log.Debug("Call to generate DS cert");
            Log.Debug("Parameters: {request}", request);
            if (curveKeys == null)
            {
                Log.Debug("No curve was given, generating random key");
                curveKeys = GenerateRandom(request.Curve);
            }

            if (!request.Curve.V1CurvePurpose.CanBeUsedForDocumentSignerCert())
                throw new Exception($"{request.Curve} cannot be used for certificates");

            if (request.IssuingAuthorityCert.GetNotBeforeUtc().UtcDateTime > request.NotBeforeUtc)
            {
                throw new Exception("The IACA from starts after the requested 'From' date");
            }

            if (request.IssuingAuthorityCert.GetNotAfterUtc().UtcDateTime < request.NotAfterUtc)
            {
                throw new Exception("The IACA expires before the requested 'To' date");
            }


            Log.Debug($"Curve Key:{Environment.NewLine}{{curveKeys}}", curveKeys);

            var iacaCert = request.IssuingAuthorityCert.GetBcCertificate();
            var parentPublic = request.IssuingAuthorityCert.CurveKeys.BcPublic;

            var x509Gen = new X509V3CertificateGenerator();

            AssignSerial(x509Gen);
            x509Gen.SetNotBefore(request.NotBeforeUtc);
            x509Gen.SetNotAfter(request.NotAfterUtc);
            x509Gen.SetPublicKey(curveKeys.BcPublic);
            x509Gen.SetIssuerDN(iacaCert.SubjectDN);
            x509Gen.SetSubjectDN(new X509Name(false, request.SubjectName));
            x509Gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(false));
            x509Gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature));
            x509Gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false,
                new SubjectKeyIdentifierStructure(curveKeys.BcPublic));
            x509Gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false,
                new AuthorityKeyIdentifierStructure(parentPublic));
            x509Gen.AddExtension(X509Extensions.ExtendedKeyUsage.Id, false,
                new DerSequence(new DerObjectIdentifier("1.0.18013.5.1.2")));

            SetCrlDistributionPoints(request.IssuingAuthorityCert.GetCrlUrls().FirstOrDefault(), x509Gen);
            SetIssuerAlternativeNameUrl(request.IssuingAuthorityCert.GetIssuerAlternativeNameUrl(), x509Gen);

            var signatureFactory = new CertSignatureFactory(request.IssuingAuthorityCert);
            var cert = x509Gen.Generate(signatureFactory);
            cert.Verify(parentPublic);

            var result = new BcCertificateHelper(cert.GetEncoded(), curveKeys);
            Log.Debug("Generated certificate: {result}", result);
            return result;
        }

        /// <summary>
        /// Certifies a reader's existing public key, so no key is generated, and the purpose check
        /// uses that key's own curve rather than request.Curve. Unlike the other child
        /// certificates, the CRL and issuer URLs come from the request instead of the parent
        /// certificate.
        /// </summary>
        public static ICertificateHelper GenerateReaderCertificate(
            ReaderCertificateRequest request
        )
        {
            var curveKeys = request.ReaderPublicKey;
            if (!curveKeys.Curve.V1CurvePurpose.CanBeUsedForReaderCert())
                throw new Exception($"{curveKeys.Curve} cannot be used for reader certificates");

            var caCert = request.IssuingAuthorityCert.GetBcCertificate();
            var parentPublicKey = request.IssuingAuthorityCert.CurveKeys.BcPublic;

            var x509Gen = new X509V3CertificateGenerator();

            AssignSerial(x509Gen);
            x509Gen.SetNotBefore(request.NotBeforeUtc);
            x509Gen.SetNotAfter(request.NotAfterUtc);
            x509Gen.SetPublicKey(curveKeys.BcPublic);
            x509Gen.SetIssuerDN(caCert.SubjectDN);
            x509Gen.SetSubjectDN(new X509Name(false, request.SubjectName));
            x509Gen.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(false));
            x509Gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature));
            x509Gen.AddExtension(X509Extensions.SubjectKeyIdentifier, false,
                new SubjectKeyIdentifierStructure(curveKeys.BcPublic));
            x509Gen.AddExtension(X509Extensions.AuthorityKeyIdentifier, false,
                new AuthorityKeyIdentifierStructure(parentPublicKey));
            x509Gen.AddExtension(X509Extensions.ExtendedKeyUsage.Id, false,
                new DerSequence(new DerObjectIdentifier("1.0.18013.5.1.6")));

            SetCrlDistributionPoints(request.CrlUrl, x509Gen);
            SetIssuerAlternativeNameUrl(request.IssuerUrl, x509Gen);

            var signatureFactory = new CertSignatureFactory(request.IssuingAuthorityCert);
            var cert = x509Gen.Generate(signatureFactory);
            cert.Verify(parentPublicKey);

            return new BcCertificateHelper(cert.GetEncoded(), curveKeys);
        }

        /// <summary>
        /// Both wrappers only gate GenerateRandom by purpose: session keys need the session
        /// purpose, and certificate keys need the IACA purpose.
        /// </summary>
        public static ICurveKeys GenerateRandomSessionKey(KnownCurve curve)
        {
            if (!curve.V1CurvePurpose.CanBeUsedForSessionKey())
                throw new Exception($"{curve} cannot be used for a random session key");
            return GenerateRandom(curve);
        }

        public static ICurveKeys GenerateRandomCertKey(KnownCurve curve)
        {
            if (!curve.V1CurvePurpose.CanBeUsedForIacaCertificate())
                throw new Exception($"{curve} cannot be used for a random certificate");
            return GenerateRandom(curve);
        }

        /// <summary>
        /// Creates a key pair for the curve, picking a generator by storage type and, for OKP
        /// curves, by OID. With seedBytes, randomness comes from a SHA-256 digest generator seeded
        /// with them, so repeating a seed with the same curve repeats the key pair. Without
        /// seedBytes, a self-seeded SecureRandom is used.
        /// </summary>
        public static ICurveKeys GenerateRandom(KnownCurve curve, byte[] seedBytes = null)
        {
            var random = seedBytes != null
                ? new SecureRandom(new DigestRandomGenerator(DigestUtilities.GetDigest("SHA256")))
                : new SecureRandom();

            if (seedBytes != null)
            {
                random.SetSeed(seedBytes);
            }

            // EC2 curves are resolved by named-curve OID inside ECKeyGenerationParameters; the
            // casts hold because ECKeyPairGenerator returns EC key parameters.
            if (curve.CurveStorage == CurveStorage.EC2)
            {
                var ecGen = new ECKeyPairGenerator();
                ecGen.Init(new ECKeyGenerationParameters(new DerObjectIdentifier(curve.Oid), random));
                var ecKeys = ecGen.GenerateKeyPair();
                var pubKey = (ECPublicKeyParameters)ecKeys.Public;
                var privKey = (ECPrivateKeyParameters)ecKeys.Private;
                return new BcCurveKeys(pubKey, privKey);
            }

            // OKP curves must match one of four OIDs; any other OKP curve, or any other storage
            // type, falls through to NotSupportedException.
            if (curve.CurveStorage == CurveStorage.OKP)
            {
                if (curve.Oid == KnownCurves.X25519.Oid)
                {
                    var ecGen = new X25519KeyPairGenerator();
                    ecGen.Init(new X25519KeyGenerationParameters(random));
                    var ecKeys = ecGen.GenerateKeyPair();
                    var pubKey = (X25519PublicKeyParameters)ecKeys.Public;
                    var privKey = (X25519PrivateKeyParameters)ecKeys.Private;
                    return new BcCurveKeys(pubKey, privKey);
                }

                if (curve.Oid == KnownCurves.X448.Oid)
                {
                    var ecGen = new X448KeyPairGenerator();
                    ecGen.Init(new X448KeyGenerationParameters(random));
                    var ecKeys = ecGen.GenerateKeyPair();
                    var pubKey = (X448PublicKeyParameters)ecKeys.Public;
                    var privKey = (X448PrivateKeyParameters)ecKeys.Private;
                    return new BcCurveKeys(pubKey, privKey);
                }

                if (curve.Oid == KnownCurves.Ed25519.Oid)
                {
                    var ecGen = new Ed25519KeyPairGenerator();
                    ecGen.Init(new Ed25519KeyGenerationParameters(random));
                    var ecKeys = ecGen.GenerateKeyPair();
                    var pubKey = (Ed25519PublicKeyParameters)ecKeys.Public;
                    var privKey = (Ed25519PrivateKeyParameters)ecKeys.Private;
                    return new BcCurveKeys(pubKey, privKey);
                }

                if (curve.Oid == KnownCurves.Ed448.Oid)
                {
                    var ecGen = new Ed448KeyPairGenerator();
                    ecGen.Init(new Ed448KeyGenerationParameters(random));
                    var ecKeys = ecGen.GenerateKeyPair();
                    var pubKey = (Ed448PublicKeyParameters)ecKeys.Public;
                    var privKey = (Ed448PrivateKeyParameters)ecKeys.Private;
                    return new BcCurveKeys(pubKey, privKey);
                }
            }

            throw new NotSupportedException(curve.ToString());
        }

        /// <summary>
        /// Adds a non-critical issuer alternative name holding the URL as a URI general name; blank
        /// input adds nothing.
        /// </summary>
        static void SetIssuerAlternativeNameUrl(string issuerUrl, X509V3CertificateGenerator x509Gen)
        {
            if (string.IsNullOrWhiteSpace(issuerUrl)) return;

            var name = new GeneralName(GeneralName.UniformResourceIdentifier, issuerUrl);
            x509Gen.AddExtension(X509Extensions.IssuerAlternativeName, false, new GeneralNames(name));
        }

        /// <summary>
        /// Adds a non-critical CRL distribution points extension with one point whose full name is
        /// the URL, with no reasons and no CRL issuer; blank input adds nothing.
        /// </summary>
        static void SetCrlDistributionPoints(string crlUrl, X509V3CertificateGenerator x509Gen)
        {
            if (string.IsNullOrWhiteSpace(crlUrl)) return;

            var name = new GeneralName(GeneralName.UniformResourceIdentifier, crlUrl);
            var gnames = new GeneralNames(name);
            var distPointName = new DistributionPointName(gnames);
            var distPoint = new DistributionPoint(distPointName, null, null);
            x509Gen.AddExtension(X509Extensions.CrlDistributionPoints, false, new CrlDistPoint(new[] { distPoint }));
        }

        /// <summary>
        /// Reads 16 random bytes as an unsigned big-endian magnitude (sign 1), so the serial is
        /// non-negative and at most 128 bits. For example, a first byte of 0x80 still gives a
        /// positive value instead of a negative one.
        /// </summary>
        static void AssignSerial(X509V3CertificateGenerator x509Gen)
        {
            using (var rng = new RNGCryptoServiceProvider())
            {
                byte[] serialBytes = new byte[16];
                rng.GetBytes(serialBytes);
                x509Gen.SetSerialNumber(new BigInteger(1, serialBytes));
            }
        }
    }
}
