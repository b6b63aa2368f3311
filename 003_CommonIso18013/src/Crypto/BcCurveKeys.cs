/*
 * Wraps BouncyCastle key material for NIST-style EC curves and for X25519, X448, Ed25519 and Ed448
 * behind ICurveKeys, keeping a BouncyCastle public key, its COSE form and the matching KnownCurve
 * together. Each BcCurveKeys constructor starts from a different input (a BouncyCastle key, PEM
 * bytes, raw EC components or a COSE key) and resolves the curve. The curve's metadata then
 * decides whether ECDH is allowed and which signature algorithms are. Signing, verification and
 * agreement dispatch on the runtime type of the stored key: EC keys hash with SHA-2 and then run
 * ECDSA with fixed-length r||s signatures, Edwards keys sign whole messages, and the X curves only
 * do key agreement. CurveKeyBase supplies helpers that rebuild BouncyCastle keys from raw bytes;
 * they read Curve, so Curve must be assigned before they are called.
 */
using Common.Iso18013.COSE;
using Newtonsoft.Json;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Agreement;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace Common.Iso18013.Crypto
{
    public sealed class BcCurveKeys : CurveKeyBase
    {
        /// <summary>
        /// Stays null when a constructor receives no private part. SignHash, SignData and
        /// CalculateAgreementWith throw in that case, while verification and use as the other party
        /// in an agreement still work.
        /// </summary>
        private readonly ICipherParameters privateKey;
        /// <summary>
        /// Public-only key: the curve and the COSE form are both derived from the BouncyCastle key
        /// by GetCurveAndCose, and no private key is stored.
        /// </summary>
        public BcCurveKeys(AsymmetricKeyParameter publicKey)
        {
            var info = GetCurveAndCose(publicKey);
            BcPublic = publicKey;
            Curve = info.Curve;
            CosePublic = info.Cose;
            // ECDH is permitted only when the curve's purpose flags include ECDH; this is the same
            // test CanBeUsedForSessionKey applies.
            KeyAgreementAllowed = (Curve.V1CurvePurpose & CurvePurpose.ECDH) != 0;
            SignatureAlgorithmsAllowed = Curve.SignatureAlgorithms;
        }
        /// <summary>
        /// Loads a PEM private key. Either a key-pair object or a bare X25519, X448, Ed25519 or
        /// Ed448 private key is accepted; for a bare key the public half is derived from the
        /// private one.
        /// </summary>
        public BcCurveKeys(byte[] pemBytes)
        {
            using (var pemStream = new MemoryStream(pemBytes) { Position = 0 })
            using (var reader = new StreamReader(pemStream))
            {
                var pemreader = new PemReader(reader);
                // ReadObject gives null when the text contains no PEM object, and that case is
                // turned into an exception here.
                var pemobj = pemreader.ReadObject() ?? throw new Exception("No PEM object read");
                if(pemobj is AsymmetricCipherKeyPair pair)
                {
                    privateKey = pair.Private;
                    BcPublic = pair.Public;
                }
                else if(pemobj is X25519PrivateKeyParameters x25519)
                {
                    privateKey = x25519;
                    BcPublic = x25519.GeneratePublicKey();
                }
                else if (pemobj is X448PrivateKeyParameters x448)
                {
                    privateKey = x448;
                    BcPublic = x448.GeneratePublicKey();
                }
                else if (pemobj is Ed25519PrivateKeyParameters ed25519)
                {
                    privateKey = ed25519;
                    BcPublic = ed25519.GeneratePublicKey();
                }
                else if (pemobj is Ed448PrivateKeyParameters ed448)
                {
                    privateKey = ed448;
                    BcPublic = ed448.GeneratePublicKey();
                }
                else
                {
                    // Any other object, including a public key on its own, is rejected, since this
                    // constructor needs the private part.
                    throw new Exception("Unexpected pem object " + pemobj.GetType());
                }
                // Curve lookup runs on the public half in every branch. An EC key whose
                // named-curve OID is absent from KnownCurves therefore fails inside
                // GetCurveAndCose.
                var info = GetCurveAndCose(BcPublic);
                Curve = info.Curve;
                CosePublic = info.Cose;
                KeyAgreementAllowed = (Curve.V1CurvePurpose & CurvePurpose.ECDH) != 0;
                SignatureAlgorithmsAllowed = Curve.SignatureAlgorithms;
            }
        }
        /// <summary>
        /// Takes both halves as given; nothing here checks that the private key belongs to the
        /// public key, so a mismatched pair would sign with one key and verify with the other.
        /// </summary>
        public BcCurveKeys(AsymmetricKeyParameter publicKey, ICipherParameters privateKey)
        {
            var (curve, cose) = GetCurveAndCose(publicKey);
            Curve = curve;
            CosePublic = cose;
            BcPublic = publicKey;
            this.privateKey = privateKey;
            SignatureAlgorithmsAllowed = Curve.SignatureAlgorithms;
            KeyAgreementAllowed = (Curve.V1CurvePurpose & CurvePurpose.ECDH) != 0;
        }
        /// <summary>
        /// Curve has to be assigned first, because GetECPublicKeyParameters and
        /// GetECPrivateKeyParameters both read Curve.Oid. Single throws if no known curve, or more
        /// than one, carries the COSE identifier. The stored COSE key is the one passed in, not a
        /// rebuilt copy.
        /// </summary>
        public BcCurveKeys(ManualParameter manualParameter)
        {
            Curve = KnownCurves.All.Single(x => x.CoseIdentifier == (int)manualParameter.PublicKey.CurveIdentifier);
            BcPublic = GetECPublicKeyParameters(manualParameter.PublicKey.XCoord, manualParameter.PublicKey.YCoord as byte[]);
            CosePublic = manualParameter.PublicKey;
            if(manualParameter.Private != null)
            {
                // Private is treated as an unsigned big-endian scalar on the same curve as the
                // public key.
                privateKey = GetECPrivateKeyParameters(manualParameter.Private);
            }
            KeyAgreementAllowed = (Curve.V1CurvePurpose & CurvePurpose.ECDH) != 0;
            SignatureAlgorithmsAllowed = Curve.SignatureAlgorithms;
        }
        /// <summary>
        /// Builds from a COSE key, which is kept unchanged as CosePublic. The curve identifier can
        /// arrive boxed as ulong, long or another numeric type, so each case is compared with the
        /// int CoseIdentifier. A ulong above long.MaxValue turns negative, matches nothing, and
        /// Single then throws.
        /// </summary>
        public BcCurveKeys(CoseKeyCommon coseKey)
        {
            CosePublic = coseKey;
            switch (coseKey)
            {
                case EcPublicKey EC:
                    Curve = KnownCurves.All.Single(x => EC.CurveIdentifier switch
                    {
                        ulong l => x.CoseIdentifier == (long)l,
                        long l => x.CoseIdentifier == l,
                        _ => x.CoseIdentifier == (int)EC.CurveIdentifier,
                    });
                    // A byte array is the full y coordinate. A bool is only the sign bit of y, and
                    // the point is recovered from x through point decompression.
                    switch (EC.YCoord)
                    {
                        case byte[] y:
                            BcPublic = GetECPublicKeyParameters(EC.XCoord, y);
                            break;
                        case bool yBit:
                            BcPublic = GetECPublicKeyParameters(EC.XCoord, yBit);
                            break;
                        default:
                            throw new Exception("Unknown ycoord encoding");
                    }
                    break;
                case OctetPublicKey OC:
                    Curve = KnownCurves.All.Single(x => OC.CurveIdentifier switch
                    {
                        ulong l => x.CoseIdentifier == (long)l,
                        long l => x.CoseIdentifier == l,
                        _ => x.CoseIdentifier == (int)OC.CurveIdentifier,
                    });
                    // Curve is assigned just above because GetOctetPublicKeyParameters chooses the
                    // key class by comparing Curve.
                    BcPublic = GetOctetPublicKeyParameters(OC.XCoord);
                    break;

            }            
            KeyAgreementAllowed = (Curve.V1CurvePurpose & CurvePurpose.ECDH) != 0;
            SignatureAlgorithmsAllowed = Curve.SignatureAlgorithms;
        }

        public override KnownCurve Curve { get; }
        public override AsymmetricKeyParameter BcPublic { get; }
        public override CoseKeyCommon CosePublic { get; }
        public override IReadOnlyCollection<SignatureAlgorithm> SignatureAlgorithmsAllowed { get; }
        public override bool KeyAgreementAllowed { get; }
        /// <summary>
        /// ECDSA over a hash the caller has already computed. BouncyCastle yields r and s as
        /// integers, and PlainDsaEncoding writes each as an unsigned big-endian value padded to the
        /// byte length of the curve order, then concatenates them. For P-256 that gives 32 + 32 =
        /// 64 bytes. Edwards keys throw here because they must sign the message itself through
        /// SignData.
        /// </summary>
        public override byte[] SignHash(byte[] hash, SignatureAlgorithm signatureAlgorithm)
        {
            if (privateKey == null) throw new Exception("Missing private key");
            switch (privateKey)
            {
                case ECPrivateKeyParameters EC:
                    var dsaSigner = new ECDsaSigner();
                    dsaSigner.Init(true, EC);
                    var sig = dsaSigner.GenerateSignature(hash);
                    var r = sig[0];
                    var s = sig[1];
                    return PlainDsaEncoding.Instance.Encode(dsaSigner.Order, r, s);
                case X25519PrivateKeyParameters _: throw new Exception("X25519 cannot be used for signatures");
                case X448PrivateKeyParameters _: throw new Exception("X448 cannot be used for signatures");
                case Ed25519PrivateKeyParameters _: throw new Exception("Ed25519 cannot sign pre-computed hashes");
                case Ed448PrivateKeyParameters _: throw new Exception("Ed448 cannot sign pre-computed hashes");
            }
            throw new NotSupportedException("Public key didn't match a known type " + privateKey.GetType() + " supposedly as curve " + Curve.FriendlyName);
        }
        /// <summary>
        /// Mirror of SignHash for verification. Decode requires exactly twice the order's byte
        /// length, for example 64 bytes on P-256. A signature of the wrong length is traced and
        /// reported as false instead of throwing; ArgumentExceptions with other messages still
        /// propagate.
        /// </summary>
        public override bool VerifyHash(byte[] hash, byte[] signature, SignatureAlgorithm signatureAlgorithm)
        {
            switch (BcPublic)
            {
                case ECPublicKeyParameters EC:
                    var dsaSigner = new ECDsaSigner();
                    dsaSigner.Init(false, EC);
                    BigInteger[] rs;
                    try
                    {
                        rs = PlainDsaEncoding.Instance.Decode(dsaSigner.Order, signature);
                    }
                    catch(ArgumentException ae) when (ae.Message.StartsWith("Encoding has incorrect length"))
                    {
                        Trace.WriteLine("Signature provided was " + signature.Length + " bytes long vs expected length of " + Curve.SignatureLengthBytes);
                        return false;
                    }
                    var r = rs[0];
                    var s = rs[1];
                    // A false result means the signature is well formed but does not match the
                    // hash and key.
                    return dsaSigner.VerifySignature(hash, r, s);
                case X25519PublicKeyParameters _: throw new Exception("X25519 cannot be used for signatures");
                case X448PublicKeyParameters _: throw new Exception("X448 cannot be used for signatures");
                case Ed25519PublicKeyParameters _: throw new Exception("Ed25519 cannot verify pre-computed hashes");
                case Ed448PublicKeyParameters _: throw new Exception("Ed448 cannot verify pre-computed hashes");
            }
            throw new NotSupportedException("Public key didn't match a known type " + BcPublic.GetType() + " supposedly as curve " + Curve.FriendlyName);
        }
        /// <summary>
        /// EC keys hash the data with the digest picked by signatureAlgorithm and then go through
        /// SignHash. Only ES256, ES384 and ES512 have a digest, and any other algorithm throws
        /// NotSupportedException in GetDigest. Ed25519 and Ed448 sign the raw data directly and do
        /// not consult signatureAlgorithm.
        /// </summary>
        public override byte[] SignData(byte[] data, SignatureAlgorithm signatureAlgorithm)
        {
            if (privateKey == null) throw new Exception("Missing private key");
            switch(privateKey)
            {
                case ECPrivateKeyParameters _:
                    var hash = ComputeHash(data, signatureAlgorithm);
                    return SignHash(hash, signatureAlgorithm);
                case X25519PrivateKeyParameters _: throw new Exception("X25519 cannot be used for signatures");
                case X448PrivateKeyParameters _: throw new Exception("X448 cannot be used for signatures");
                case Ed25519PrivateKeyParameters ed25519:
                    var signer = new Ed25519Signer();
                    signer.Init(true, ed25519);
                    signer.BlockUpdate(data, 0, data.Length);
                    return signer.GenerateSignature();
                case Ed448PrivateKeyParameters ed448:
                    // Ed448 requires a context string; an empty one is passed, and VerifyData uses
                    // the same empty context so that signatures round-trip.
                    var signer2 = new Ed448Signer(new byte[] { });
                    signer2.Init(true, ed448);
                    signer2.BlockUpdate(data, 0, data.Length);
                    return signer2.GenerateSignature();
            }
            throw new NotSupportedException("Private key didn't match a known type " + privateKey.GetType() + " supposedly as curve " + Curve.FriendlyName);
        }
        /// <summary>
        /// Same dispatch as SignData, using the public key. EC signatures must be in the
        /// fixed-length r||s form that SignHash produces.
        /// </summary>
        public override bool VerifyData(byte[] data, byte[] signature, SignatureAlgorithm signatureAlgorithm)
        {
            switch (BcPublic)
            {
                case ECPublicKeyParameters _:
                    var hash = ComputeHash(data, signatureAlgorithm);
                    return VerifyHash(hash, signature, signatureAlgorithm);
                case X25519PublicKeyParameters _: throw new Exception("X25519 cannot be used for signatures");
                case X448PublicKeyParameters _: throw new Exception("X448 cannot be used for signatures");
                case Ed25519PublicKeyParameters ed25519:
                    var signer = new Ed25519Signer();
                    signer.Init(false, ed25519);
                    signer.BlockUpdate(data, 0, data.Length);
                    return signer.VerifySignature(signature);
                case Ed448PublicKeyParameters ed448:
                    var signer2 = new Ed448Signer(new byte[] { });
                    signer2.Init(false, ed448);
                    signer2.BlockUpdate(data, 0, data.Length);
                    return signer2.VerifySignature(signature);
            }
            throw new NotSupportedException("Public key didn't match a known type " + BcPublic.GetType() + " supposedly as curve " + Curve.FriendlyName);
        }
        
        /// <summary>
        /// Derives a shared secret from this private key and the other party's BouncyCastle public
        /// key. The other key must be of the matching kind for the chosen BouncyCastle agreement
        /// class.
        /// </summary>
        public override byte[] CalculateAgreementWith(ICurveKeys otherPartyPublicKey)
        {
            if (privateKey == null) throw new Exception("Missing private key");
            switch (privateKey)
            {
                case ECPrivateKeyParameters _:
                    var ecdh = new ECDHBasicAgreement();
                    ecdh.Init(privateKey);
                    // Basic ECDH yields the x coordinate of the shared point as an integer, with
                    // no key derivation applied.
                    var z = ecdh.CalculateAgreement(otherPartyPublicKey.BcPublic);
                    // The shared secret is left-padded with zero bytes to the full field size.
                    return BigIntegers.AsUnsignedByteArray(ecdh.GetFieldSize(), z);
                case X25519PrivateKeyParameters _:
                    var x25519 = new X25519Agreement();
                    x25519.Init(privateKey);
                    // AgreementSize is fixed by the curve, 32 bytes for X25519 and 56 for X448, so
                    // no padding step is needed here as it is for EC.
                    var x25519shared = new byte[x25519.AgreementSize];
                    x25519.CalculateAgreement(otherPartyPublicKey.BcPublic, x25519shared, 0);
                    return x25519shared;
                case X448PrivateKeyParameters _:
                    var x448 = new X448Agreement();
                    x448.Init(privateKey);
                    var x448shared = new byte[x448.AgreementSize];
                    x448.CalculateAgreement(otherPartyPublicKey.BcPublic, x448shared, 0);
                    return x448shared;
                case Ed25519PrivateKeyParameters _: throw new Exception("Ed25519 cannot be used for ECDH");
                case Ed448PrivateKeyParameters _: throw new Exception("Ed448 cannot be used for ECDH");
            }
            throw new NotSupportedException("Private key didn't match a known type " + privateKey.GetType() + " supposedly as curve " + Curve.FriendlyName);
        }
        /// <summary>
        /// Writes the private key and then the public key as two consecutive PEM blocks in one byte
        /// array. Flush must come before ToArray, because StreamWriter buffers text and would
        /// otherwise leave the stream short or empty.
        /// </summary>
        public override byte[] ExportPemPrivateKey()
        {
            using (var stream = new MemoryStream())
            using (var writer = new StreamWriter(stream))
            {
                var pem = new PemWriter(writer);
                pem.WriteObject(privateKey);
                pem.WriteObject(BcPublic);
                writer.Flush();
                return stream.ToArray();
            }
        }

        #region Protected methods
        /// <summary>
        /// Maps a BouncyCastle public key to its KnownCurve and COSE public key. EC keys are
        /// matched by the OID string of their named-curve parameters. The four octet-key types map
        /// directly to their fixed curves, and their raw encoding becomes the COSE x value.
        /// </summary>
        private static (KnownCurve Curve, CoseKeyCommon Cose) GetCurveAndCose(AsymmetricKeyParameter publicKey)
        {
            CoseKeyCommon cose;
            KnownCurve curve;
            switch (publicKey)
            {
                case ECPublicKeyParameters EC:
                    curve = KnownCurves.All.SingleOrDefault(x => x.Oid == EC.PublicKeyParamSet.Id) ?? throw new Exception("Missing OID " + EC.PublicKeyParamSet.Id);
                    // GetEncoded on a field element writes a fixed-length big-endian value, so
                    // both coordinates come out at the curve's field size, for example 32 bytes
                    // each on P-256.
                    cose = new EcPublicKey
                    {
                        CurveIdentifier = curve.CoseIdentifier,
                        XCoord = EC.Q.XCoord.GetEncoded(),
                        YCoord = EC.Q.YCoord.GetEncoded()
                    };
                    break;
                case X25519PublicKeyParameters X25519:
                    curve = KnownCurves.X25519;
                    cose = new OctetPublicKey
                    {
                        CurveIdentifier = curve.CoseIdentifier,
                        XCoord = X25519.GetEncoded()
                    };
                    break;
                case X448PublicKeyParameters x448:
                    curve = KnownCurves.X448;
                    cose = new OctetPublicKey
                    {
                        CurveIdentifier = curve.CoseIdentifier,
                        XCoord = x448.GetEncoded()
                    };
                    break;
                case Ed25519PublicKeyParameters k25519:
                    curve = KnownCurves.Ed25519;
                    cose = new OctetPublicKey
                    {
                        CurveIdentifier = curve.CoseIdentifier,
                        XCoord = k25519.GetEncoded()
                    };
                    break;
                case Ed448PublicKeyParameters k48:
                    curve = KnownCurves.Ed448;
                    cose = new OctetPublicKey
                    {
                        CurveIdentifier = curve.CoseIdentifier,
                        XCoord = k48.GetEncoded()
                    };
                    break;
                default:
                    throw new NotSupportedException("key didn't match a known type " + publicKey.GetType());
            }
            return (curve, cose);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Nothing to release, since every key object held here is managed.
        /// </summary>
        protected override void ReleaseUnmanagedResources()
        {
        }
        #endregion
    }
    /// <summary>
    /// Raw EC key components. PublicKey supplies the curve identifier and the coordinates; Private
    /// is optional and, when present, holds the scalar bytes.
    /// </summary>
    public class ManualParameter
    {
        public EcPublicKey PublicKey { get; set; }
        public byte[] Private { get; set; }
    }
    /// <summary>
    /// Shared base for ICurveKeys implementations. Besides the abstract contract it offers hashing
    /// and raw-byte key reconstruction, which depend on the subclass having set Curve.
    /// </summary>
    public abstract class CurveKeyBase : ICurveKeys, IDisposable
    {
        public abstract KnownCurve Curve { get; }
        public abstract AsymmetricKeyParameter BcPublic { get; }
        public abstract CoseKeyCommon CosePublic { get; }
        public abstract IReadOnlyCollection<SignatureAlgorithm> SignatureAlgorithmsAllowed { get; }
        public abstract bool KeyAgreementAllowed { get; }
        public abstract byte[] SignHash(byte[] hash, SignatureAlgorithm signatureAlgorithm);
        public abstract bool VerifyHash(byte[] hash, byte[] signature, SignatureAlgorithm signatureAlgorithm);
        public abstract byte[] SignData(byte[] data, SignatureAlgorithm signatureAlgorithm);
        public abstract bool VerifyData(byte[] data, byte[] signature, SignatureAlgorithm signatureAlgorithm);
        public abstract byte[] CalculateAgreementWith(ICurveKeys otherPartyPublicKey);

        #region Derived overridables
        /// <summary>
        /// Default for key holders that cannot export a private key; BcCurveKeys overrides it.
        /// </summary>
        public virtual byte[] ExportPemPrivateKey()
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// The output length follows the chosen algorithm: ES256 gives a 32-byte SHA-256 hash,
        /// ES384 gives 48 bytes and ES512 gives 64 bytes.
        /// </summary>
        protected byte[] ComputeHash(byte[] data, SignatureAlgorithm signatureAlgorithm)
        {
            var digest = GetDigest(signatureAlgorithm);
            var hash = new byte[digest.GetDigestSize()];
            digest.BlockUpdate(data, 0, data.Length);
            digest.DoFinal(hash, 0);
            return hash;
        }
        /// <summary>
        /// Picks the key class by reference comparison with the KnownCurves instances and reads the
        /// encoded key starting at offset 0 of x. Any other curve, including the EC ones, throws.
        /// </summary>
        protected AsymmetricKeyParameter GetOctetPublicKeyParameters(byte[] x)
        {
            if (Curve == KnownCurves.X25519)
            {
                return new X25519PublicKeyParameters(x, 0);
            }
            if (Curve == KnownCurves.X448)
            {
                return new X448PublicKeyParameters(x, 0);
            }
            if (Curve == KnownCurves.Ed25519)
            {
                return new Ed25519PublicKeyParameters(x, 0);
            }
            if (Curve == KnownCurves.Ed448)
            {
                return new Ed448PublicKeyParameters(x, 0);
            }
            throw new Exception("unknown curve as a Octet" + Curve.FriendlyName);
        }
        /// <summary>
        /// Rebuilds a point from its compressed SEC1 form: prefix 0x02 for even y or 0x03 for odd
        /// y, followed by x. A 32-byte P-256 x becomes a 33-byte encoding. DecodePoint throws if x
        /// is not on the curve.
        /// </summary>
        protected ECPublicKeyParameters GetECPublicKeyParameters(byte[] x, bool yBit)
        {
            var oid = new DerObjectIdentifier(Curve.Oid);
            // Only curves registered in BouncyCastle's named-curve table are supported; the
            // KnownCurve text is used as the error message.
            var curve = ECNamedCurveTable.GetByOid(oid) ?? throw new NotSupportedException(Curve.ToString());
            var encoded = new byte[x.Length + 1];
            encoded[0] = (byte)(yBit ? 0x03 : 0x02);
            Array.Copy(x, 0, encoded, 1, x.Length);
            var Q = curve.Curve.DecodePoint(encoded);
            return new ECPublicKeyParameters("EC", Q, oid);
        }
        /// <summary>
        /// Both coordinates are read as unsigned big-endian integers (sign 1), so a leading byte of
        /// 0x80 or above is not taken as negative.
        /// </summary>
        protected ECPublicKeyParameters GetECPublicKeyParameters(byte[] x, byte[] y)
        {
            var oid = new DerObjectIdentifier(Curve.Oid);
            var curve = ECNamedCurveTable.GetByOid(oid) ?? throw new NotSupportedException(Curve.ToString());
            var Q = curve.Curve.CreatePoint(new BigInteger(1, x), new BigInteger(1,y));
            return new ECPublicKeyParameters("EC", Q, oid);
        }
        /// <summary>
        /// The scalar is read as an unsigned big-endian integer and is tagged with the curve OID so
        /// that signers and ECDH find the domain parameters.
        /// </summary>
        protected ECPrivateKeyParameters GetECPrivateKeyParameters(byte[] d)
        {
            var oid = new DerObjectIdentifier(Curve.Oid);
            return new ECPrivateKeyParameters("EC", new BigInteger(1, d), oid);
        }
        /// <summary>
        /// Only the three ES algorithms map to a digest; every other value throws
        /// NotSupportedException.
        /// </summary>
        private static IDigest GetDigest(SignatureAlgorithm s)
        {
            switch (s)
            {
                case SignatureAlgorithm.ES512: return DigestUtilities.GetDigest("SHA-512");
                case SignatureAlgorithm.ES384: return DigestUtilities.GetDigest("SHA-384");
                case SignatureAlgorithm.ES256: return DigestUtilities.GetDigest("SHA-256");
            }
            throw new NotSupportedException("Signature Algorithm " + s + " does not have a digest function");
        }
        #endregion

        #region Dispose
        protected abstract void ReleaseUnmanagedResources();
        /// <summary>
        /// Both disposal and the finalizer route through ReleaseUnmanagedResources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// SuppressFinalize keeps the finalizer from running again after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~CurveKeyBase()
        {
            Dispose(false);
        }
        #endregion
    }
    /// <summary>
    /// Tests bits of a CurvePurpose value. IACA and JWS certificates both require CertificateUsage,
    /// and reader and document-signer certificates both require DSA.
    /// </summary>
    public static class CurvePurposeExtensions
    {
        public static bool CanBeUsedForSessionKey(this CurvePurpose purpose)
        {
            return (purpose & CurvePurpose.ECDH) != 0;
        }
        public static bool CanBeUsedForIacaCertificate(this CurvePurpose purpose)
        {
            return (purpose & CurvePurpose.CertificateUsage) != 0;
        }
        public static bool CanBeUsedForJwsCertificate(this CurvePurpose purpose)
        {
            return (purpose & CurvePurpose.CertificateUsage) != 0;
        }
        public static bool CanBeUsedForReaderCert(this CurvePurpose purpose)
        {
            return (purpose & CurvePurpose.DSA) != 0;
        }
        public static bool CanBeUsedForDocumentSignerCert(this CurvePurpose purpose)
        {
            return (purpose & CurvePurpose.DSA) != 0;
        }
    }
    /// <summary>
    /// Describes one supported curve. The internal constructor and setters mean instances are
    /// created only inside this assembly, and code such as GetOctetPublicKeyParameters compares
    /// them by reference.
    /// </summary>
    public sealed class KnownCurve
    {
        internal KnownCurve() { }

        public string Oid { get; internal set; }
        public string FriendlyName { get; internal set; }
        public string JsonWebKeyName { get; internal set; }
        public CurvePurpose V1CurvePurpose { get; internal set; }
        public CurveStorage CurveStorage { get; internal set; }
        public int CoseIdentifier { get; internal set; }
        /// <summary>
        /// Nullable; in this class it is used only in the trace message logged when a signature has
        /// the wrong length.
        /// </summary>
        public int? SignatureLengthBytes { get; internal set; }
        public IReadOnlyCollection<SignatureAlgorithm> SignatureAlgorithms { get; internal set; }

        /// <summary>
        /// Also used as the message text when a curve's OID is missing from BouncyCastle's
        /// named-curve table.
        /// </summary>
        public override string ToString()
        {
            return FriendlyName + " " + Oid;
        }
    }
}
