/*
 * Implements a curve key on BouncyCastle that works with or without the private half. Five
 * constructors accept a BouncyCastle public key, PEM bytes, a public and private pair, a
 * ManualParameter, or a COSE key. Each constructor fills Curve, BcPublic and CosePublic, and
 * derives the allowed operations from the curve. Every operation picks its path from the runtime
 * type of the key parameters. EC keys use ECDSA over a hash with fixed-width r||s signatures.
 * Ed25519 and Ed448 keys sign whole messages only. X25519 and X448 keys serve only for key
 * agreement. Private-key operations throw when the instance holds only a public key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Iso18013.COSE;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Agreement;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using Serilog;

namespace Common.Iso18013.Crypto
{
    public sealed class BcCurveKeys : CurveKeyBase
    {
        /// <summary>
        /// Null when the instance was built from public material only. SignHash, SignData and
        /// CalculateAgreementWith each check it first and throw "Missing private key".
        /// </summary>
        private readonly ICipherParameters privateKey;

        /// <summary>
        /// Builds a public-only key. GetCurveAndCose finds the curve by OID for EC keys and by
        /// parameter type for the Montgomery and Edwards keys, and builds the matching COSE form.
        /// </summary>
        public BcCurveKeys(AsymmetricKeyParameter publicKey)
        {
            var curveAndCose = GetCurveAndCose(publicKey);
            this.BcPublic = publicKey;
            this.Curve = curveAndCose.Item1;
            this.CosePublic = curveAndCose.Item2;
            // Key agreement is allowed only when the curve's V1CurvePurpose flags include ECDH. A
            // curve listed for signing alone gets false here.
            this.KeyAgreementAllowed = (Curve.V1CurvePurpose & CurvePurpose.ECDH) != 0;
            this.SignatureAlgorithmsAllowed = Curve.SignatureAlgorithms;
        }

        /// <summary>
        /// Accepts a PEM holding an EC key pair or a bare X25519, X448, Ed25519 or Ed448 private
        /// key. Any other object throws, including a PEM that holds only a public key.
        /// </summary>
        public BcCurveKeys(byte[] pemBytes)
        {
            using (var ms = new MemoryStream(pemBytes))
            {
                ms.Position = 0;
                using (var sr = new StreamReader(ms))
                {
                    var pem = new PemReader(sr);
                    // Null comes back when no PEM object can be read, for example from empty
                    // input, and this is turned into an exception.
                    var read = pem.ReadObject() ?? throw new Exception("No PEM object read");
                    if (read is AsymmetricCipherKeyPair keyPair)
                    {
                        this.privateKey = keyPair.Private;
                        this.BcPublic = keyPair.Public;
                    }
                    else if (read is X25519PrivateKeyParameters x25519Key)
                    {
                        privateKey = x25519Key;
                        // These private key types read from PEM carry no public half, so the
                        // public key is derived from the private key.
                        BcPublic = x25519Key.GeneratePublicKey();
                    }
                    else if (read is X448PrivateKeyParameters x448Key)
                    {
                        privateKey = x448Key;
                        BcPublic = x448Key.GeneratePublicKey();
                    }
                    else if (read is Ed25519PrivateKeyParameters ed25519Key)
                    {
                        privateKey = ed25519Key;
                        BcPublic = ed25519Key.GeneratePublicKey();
                    }
                    else if (read is Ed448PrivateKeyParameters ed448Key)
                    {
                        privateKey = ed448Key;
                        BcPublic = ed448Key.GeneratePublicKey();
                    }
                    else
                    {
                        throw new Exception($"Unexpected pem object {read.GetType()}");
                    }

                    // The curve and COSE form are resolved after the branches so every key type
                    // takes one shared path.
                    var curveAndCose = GetCurveAndCose(BcPublic);
                    this.Curve = curveAndCose.Item1;
                    this.CosePublic = curveAndCose.Item2;
                    this.KeyAgreementAllowed = (Curve.V1CurvePurpose & CurvePurpose.ECDH) != 0;
                    this.SignatureAlgorithmsAllowed = Curve.SignatureAlgorithms;
                }
            }
        }

        /// <summary>
        /// The caller must pass matching halves. The constructor takes them as given and derives
        /// the curve from the public half only.
        /// </summary>
        public BcCurveKeys(AsymmetricKeyParameter publicKey, ICipherParameters privateKey)
        {
            var curveAndCose = GetCurveAndCose(publicKey);
            this.Curve = curveAndCose.Item1;
            this.CosePublic = curveAndCose.Item2;
            this.BcPublic = publicKey;
            this.privateKey = privateKey;
            this.SignatureAlgorithmsAllowed = Curve.SignatureAlgorithms;
            this.KeyAgreementAllowed = (Curve.V1CurvePurpose & CurvePurpose.ECDH) != 0;
        }
        
        /// <summary>
        /// The curve is matched on the COSE curve identifier, and Single throws if zero or several
        /// known curves match. Private is optional; without it the key is public-only.
        /// </summary>
        public BcCurveKeys(ManualParameter manualParameter)
        {
            this.Curve = KnownCurves.All.Single(x => x.CoseIdentifier == (int)manualParameter.PublicKey.CurveIdentifier);
            this.BcPublic = GetECPublicKeyParameters(manualParameter.PublicKey.XCoord, manualParameter.PublicKey.YCoord as byte[]);
            this.CosePublic = manualParameter.PublicKey;
            if (manualParameter.Private != null)
            {
                // The raw private scalar bytes are turned into BouncyCastle parameters by the base
                // class helper.
                this.privateKey = GetECPrivateKeyParameters(manualParameter.Private);
            }
            this.KeyAgreementAllowed = (Curve.V1CurvePurpose & CurvePurpose.ECDH) != 0;
            this.SignatureAlgorithmsAllowed = Curve.SignatureAlgorithms;
        }

        /// <summary>
        /// A decoded COSE curve identifier can arrive as ulong, long or another numeric type. Each
        /// form is compared in its own way, for example a ulong is cast to long before it is
        /// checked against CoseIdentifier.Value.
        /// </summary>
        public BcCurveKeys(CoseKeyCommon coseKey)
        {
            CosePublic = coseKey;
            if (coseKey is EcPublicKey EC)
            {
                Curve = KnownCurves.All.Single(x =>
                    EC.CurveIdentifier is ulong ulongCurveIdentifier ? x.CoseIdentifier.Value == (long)ulongCurveIdentifier :
                    EC.CurveIdentifier is long longCurveIdentifier ? x.CoseIdentifier.Value == longCurveIdentifier :
                    x.CoseIdentifier == (int)EC.CurveIdentifier);

                // COSE EC keys carry Y either as full coordinate bytes or as a bool sign bit for a
                // compressed point, and each form goes to its own overload.
                if (EC.YCoord is byte[] yBytes)
                {
                    BcPublic = GetECPublicKeyParameters(EC.XCoord, yBytes);
                }
                else if (EC.YCoord is bool yBool)
                {
                    BcPublic = GetECPublicKeyParameters(EC.XCoord, yBool);
                }
                else
                {
                    throw new Exception("Unknown ycoord encoding");
                }
            }
            else if (coseKey is OctetPublicKey OC)
            {
                Curve = KnownCurves.All.Single(x =>
                    OC.CurveIdentifier is ulong ulongCurveIdentifier ? x.CoseIdentifier.Value == (long)ulongCurveIdentifier :
                    OC.CurveIdentifier is long longCurveIdentifier ? x.CoseIdentifier.Value == longCurveIdentifier :
                    x.CoseIdentifier == (int)OC.CurveIdentifier);

                BcPublic = GetOctetPublicKeyParameters(OC.XCoord);
            }
            this.KeyAgreementAllowed = (Curve.V1CurvePurpose & CurvePurpose.ECDH) != 0;
            this.SignatureAlgorithmsAllowed = Curve.SignatureAlgorithms;
        }


        public override KnownCurve Curve { get; }

        public override AsymmetricKeyParameter BcPublic { get; }

        public override CoseKeyCommon CosePublic { get; }

        public override IReadOnlyCollection<SignatureAlgorithm> SignatureAlgorithmsAllowed { get; }

        public override bool KeyAgreementAllowed { get; }

        /// <summary>
        /// Works only for EC private keys. Ed25519 and Ed448 refuse because they hash the message
        /// themselves, and the X curves cannot sign at all.
        /// </summary>
        public override byte[] SignHash(byte[] hash, SignatureAlgorithm signatureAlgorithm)
        {
            if (this.privateKey == null) throw new Exception("Missing private key");
            if (privateKey is ECPrivateKeyParameters ecPrivate)
            {
                var signer = new ECDsaSigner();
                signer.Init(true, ecPrivate);

                // ieee p-1363
                var signature = signer.GenerateSignature(hash);
                var r = signature[0];
                var s = signature[1];

                // r and s are each left-padded to the byte length of the group order and
                // concatenated. For P-256 that gives 32 + 32 = 64 bytes, whatever the size of the
                // actual values.
                return PlainDsaEncoding.Instance.Encode(signer.Order, r, s);
            }
            
            if (privateKey is X25519PrivateKeyParameters) throw new Exception("X25519 cannot be used for signatures");
            if (privateKey is X448PrivateKeyParameters) throw new Exception("X448 cannot be used for signatures");
            if (privateKey is Ed25519PrivateKeyParameters) throw new Exception("Ed25519 cannot sign pre-computed hashes");
            if (privateKey is Ed448PrivateKeyParameters) throw new Exception("Ed448 cannot sign pre-computed hashes");

            throw new NotSupportedException($"Public key didn't match a known type {privateKey.GetType()} supposedly as curve {Curve.FriendlyName}");
        }

        /// <summary>
        /// Takes the same fixed-width r||s format that SignHash produces.
        /// </summary>
        public override bool VerifyHash(byte[] hash, byte[] signature, SignatureAlgorithm signatureAlgorithm)
        {
            if (BcPublic is ECPublicKeyParameters ecPublic)
            {
                var signer = new ECDsaSigner();
                signer.Init(false, ecPublic);
                BigInteger[] sig;
                try
                {
                    // A signature of the wrong length, such as a 70-byte DER signature for P-256,
                    // fails the decode. The catch below turns that into false instead of an
                    // exception.
                    sig = PlainDsaEncoding.Instance.Decode(signer.Order, signature);
                }
                catch (ArgumentException e) when(e.Message.StartsWith("Encoding has incorrect length"))
                {
                    Log.Debug($"Signature provided was {signature.Length} bytes long vs expected length of {Curve.SignatureLengthBytes}");
                    return false;
                }
                var r = sig[0];
                var s = sig[1];


                return signer.VerifySignature(hash, r, s);
            }

            if (BcPublic is X25519PublicKeyParameters) throw new Exception("X25519 cannot be used for signatures");
            if (BcPublic is X448PublicKeyParameters) throw new Exception("X448 cannot be used for signatures");
            if (BcPublic is Ed25519PublicKeyParameters) throw new Exception("Ed25519 cannot verify pre-computed hashes");
            if (BcPublic is Ed448PublicKeyParameters) throw new Exception("Ed448 cannot verify pre-computed hashes");

            throw new NotSupportedException($"Public key didn't match a known type {BcPublic.GetType()} supposedly as curve {Curve.FriendlyName}");
        }

        /// <summary>
        /// The signatureAlgorithm argument picks the hash only on the EC path. Ed25519 and Ed448
        /// sign the whole message with their own built-in hashing.
        /// </summary>
        public override byte[] SignData(byte[] data, SignatureAlgorithm signatureAlgorithm)
        {
            if (this.privateKey == null) throw new Exception("Missing private key");
            if (privateKey is ECPrivateKeyParameters)
            {
                var hash = this.ComputeHash(data, signatureAlgorithm);
                return SignHash(hash, signatureAlgorithm);
            }

            if (privateKey is X25519PrivateKeyParameters) throw new Exception("X25519 cannot be used for signatures");
            if (privateKey is X448PrivateKeyParameters) throw new Exception("X448 cannot be used for signatures");

            if (privateKey is Ed25519PrivateKeyParameters ed25519PrivateKey)
            {
                var signer = new Ed25519Signer();
                signer.Init(true, ed25519PrivateKey);
                signer.BlockUpdate(data, 0, data.Length);
                return signer.GenerateSignature();
            }
            if (privateKey is Ed448PrivateKeyParameters ed448PrivateKey)
            {
                // An empty context is used, so verification must also use an empty context to
                // succeed.
                var signer = new Ed448Signer(new byte[0]);
                signer.Init(true, ed448PrivateKey);
                signer.BlockUpdate(data, 0, data.Length);
                return signer.GenerateSignature();
            }

            throw new NotSupportedException($"Private key didn't match a known type {privateKey.GetType()} supposedly as curve {Curve.FriendlyName}");
        }

        /// <summary>
        /// Mirrors SignData. EC data is hashed and then checked by VerifyHash, Edwards keys verify
        /// the raw data, and the X curves throw.
        /// </summary>
        public override bool VerifyData(byte[] data, byte[] signature, SignatureAlgorithm signatureAlgorithm)
        {
            if (BcPublic is ECPublicKeyParameters)
            {
                var hash = this.ComputeHash(data, signatureAlgorithm);
                return VerifyHash(hash, signature, signatureAlgorithm);
            }

            if (BcPublic is X25519PublicKeyParameters) throw new Exception("X25519 cannot be used for signatures");
            if (BcPublic is X448PublicKeyParameters) throw new Exception("X448 cannot be used for signatures");


            if (BcPublic is Ed25519PublicKeyParameters ed25519Public)
            {
                var signer = new Ed25519Signer();
                signer.Init(false, ed25519Public);
                signer.BlockUpdate(data, 0, data.Length);
                return signer.VerifySignature(signature);
            }

            if (BcPublic is Ed448PublicKeyParameters ed448Public)
            {
                // This matches the empty context used when signing in SignData.
                var signer = new Ed448Signer(new byte[0]);
                signer.Init(false, ed448Public);
                signer.BlockUpdate(data, 0, data.Length);
                return signer.VerifySignature(signature);
            }

            throw new NotSupportedException($"Public key didn't match a known type {BcPublic.GetType()} supposedly as curve {Curve.FriendlyName}");
        }

        /// <summary>
        /// The other party's BcPublic must be the same kind of key as this private key. EC returns
        /// the shared X coordinate, while X25519 and X448 return AgreementSize bytes written
        /// straight into the buffer.
        /// </summary>
        public override byte[] CalculateAgreementWith(ICurveKeys otherPartyPublicKey)
        {
            if (this.privateKey == null) throw new Exception("Missing private key");
            if (privateKey is ECPrivateKeyParameters)
            {
                var agreement = new ECDHBasicAgreement();
                agreement.Init(privateKey);
                var agreedBytes = agreement.CalculateAgreement(otherPartyPublicKey.BcPublic);
                // The unsigned form drops leading zero bytes, so it is left-padded to the field
                // size, e.g. always 32 bytes for P-256.
                return Org.BouncyCastle.Utilities.BigIntegers.AsUnsignedByteArray(agreement.GetFieldSize(), agreedBytes);
            }

            if (privateKey is X25519PrivateKeyParameters x25519Private)
            {
                var agreement = new X25519Agreement();
                agreement.Init(privateKey);
                var agreedBytes = new byte[agreement.AgreementSize];
                agreement.CalculateAgreement(otherPartyPublicKey.BcPublic, agreedBytes, 0);
                return agreedBytes;
            }

            if (privateKey is X448PrivateKeyParameters x448Private)
            {
                var agreement = new X448Agreement();
                agreement.Init(privateKey);
                var agreedBytes = new byte[agreement.AgreementSize];
                agreement.CalculateAgreement(otherPartyPublicKey.BcPublic, agreedBytes, 0);
                return agreedBytes;
            }

            if (privateKey is Ed25519PrivateKeyParameters) throw new Exception("Ed25519 cannot be used for ECDH");
            if (privateKey is Ed448PrivateKeyParameters) throw new Exception("Ed448 cannot be used for ECDH");
            
            throw new NotSupportedException($"Private key didn't match a known type {privateKey.GetType()} supposedly as curve {Curve.FriendlyName}");
        }

        /// <summary>
        /// Writes the private key and then the public key as successive PEM blocks.
        /// </summary>
        public override byte[] ExportPemPrivateKey()
        {
            using (var ms = new MemoryStream())
            {
                using (var sw = new StreamWriter(ms))
                {
                    var pw = new PemWriter(sw);
                    pw.WriteObject(privateKey);
                    pw.WriteObject(BcPublic);
                    // StreamWriter buffers its output, so without this flush ToArray would return
                    // missing or truncated PEM.
                    sw.Flush();
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Maps a BouncyCastle public key to its known curve and to a COSE public key. EC keys are
        /// looked up by the OID of their named parameter set, and an unknown OID throws.
        /// </summary>
        private static (KnownCurve, CoseKeyCommon) GetCurveAndCose(AsymmetricKeyParameter publicKey)
        {
            KnownCurve curve;
            CoseKeyCommon cosePublic;
            if (publicKey is ECPublicKeyParameters EC)
            {
                curve = KnownCurves.All.SingleOrDefault(x => x.Oid == EC.PublicKeyParamSet.Id) ?? throw new Exception($"Missing OID {EC.PublicKeyParamSet.Id}");
                cosePublic = new EcPublicKey
                {
                    CurveIdentifier = curve.CoseIdentifier,
                    XCoord = EC.Q.XCoord.GetEncoded(),
                    YCoord = EC.Q.YCoord.GetEncoded(),
                };
            }
            else if (publicKey is X25519PublicKeyParameters X25519)
            {
                curve = KnownCurves.X25519;
                cosePublic = new OctetPublicKey
                {
                    CurveIdentifier = curve.CoseIdentifier,
                    XCoord = X25519.GetEncoded(),
                };
            }
            else if (publicKey is X448PublicKeyParameters X448)
            {
                curve = KnownCurves.X448;
                cosePublic = new OctetPublicKey
                {
                    CurveIdentifier = curve.CoseIdentifier,
                    XCoord = X448.GetEncoded(),
                };
            }
            else if (publicKey is Ed25519PublicKeyParameters Ed25519)
            {
                curve = KnownCurves.Ed25519;
                cosePublic = new OctetPublicKey
                {
                    CurveIdentifier = curve.CoseIdentifier,
                    XCoord = Ed25519.GetEncoded(),
                };
            }
            else if (publicKey is Ed448PublicKeyParameters Ed448)
            {
                curve = KnownCurves.Ed448;
                cosePublic = new OctetPublicKey
                {
                    CurveIdentifier = curve.CoseIdentifier,
                    XCoord = Ed448.GetEncoded(),
                };
            }
            else
            {
                throw new NotSupportedException($"key didn't match a known type {publicKey.GetType()}");
            }

            return (curve, cosePublic);
        }
        /// <summary>
        /// Nothing is released here.
        /// </summary>
        protected override void ReleaseUnmanagedResources()
        {
            
        }
    }
}
