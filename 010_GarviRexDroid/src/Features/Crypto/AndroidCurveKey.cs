/*
 * Wraps an elliptic-curve private key held in the Android keystore under an alias, so that ECDH
 * agreement and signing run through the keystore while the public parts come from the alias's
 * certificate. The constructor loads the entry, checks that it sits in secure hardware and that
 * its certificate is not more than a day past expiry, and records which purposes the key allows.
 * Each operation looks the entry up again by alias and runs on a worker task bounded by a
 * ten-second wait. Signatures come back as fixed-length r followed by s, converted from DER when
 * needed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Security.Keystore;
using Common.Iso18013.COSE;
using Common.Iso18013.Crypto;
using Java.Lang;
using Java.Math;
using Java.Security;
using Java.Security.Spec;
using Javax.Crypto;
using Org.BouncyCastle.Crypto;
using Exception = System.Exception;
using Common.Iso18013.Certificates;
using KeyInfo = Android.Security.Keystore.KeyInfo;

namespace GarviRex.Droid.Features.Crypto;

public sealed class AndroidCurveKey : CurveKeyBase
{
    /// <summary>
    /// These are the values compared against KeyInfo.SecurityLevel on API 31 and later; a key
    /// reporting any other level is rejected.
    /// </summary>
    private const int SecurityLevelTrustedEnvironment = 1;
    private const int SecurityLevelStrongBox = 2;

    /// <summary>
    /// This holds the keystore alias; every operation looks the entry up again by this value
    /// instead of keeping the private key object.
    /// </summary>
    private readonly string keyIdentifier;

    public AndroidCurveKey(string keyIdentifier)
    {
        this.keyIdentifier = keyIdentifier;
        // The constructor throws at the first missing piece (keystore, entry, private-key entry,
        // certificate or KeyInfo), so a constructed instance had all of them when it was built.
        var keyStore = KeyStore.GetInstance("AndroidKeyStore");
        if (keyStore == null)
            throw new Exception("could not get keystore");
        // The keystore must be loaded, here with null parameters, before entries can be read.
        keyStore.Load(null);

        var keyinstance = keyStore.GetEntry(keyIdentifier, null);

        if (keyinstance == null)
            throw new Exception($"could not get key instance {keyIdentifier}");

        // An entry of another kind, such as a secret key, gives null here and is reported as a
        // missing private key.
        var privateKey = (keyinstance as KeyStore.PrivateKeyEntry)?.PrivateKey;

        if(privateKey == null)
            throw new Exception("could not get private key");
        
        var cert = keyStore.GetCertificate(keyIdentifier);
        if(cert == null)
            throw new Exception("could not get certificate");
        using var keyFactory = KeyFactory.GetInstance(privateKey.Algorithm, "AndroidKeyStore");
        // KeyInfo, which carries the security level and purposes, is read through a KeyFactory
        // bound to the same keystore provider.
        if (keyFactory?.GetKeySpec(privateKey, Class.FromType(typeof(KeyInfo))) is not KeyInfo keyInfo)
            throw new Exception("Failed to get key info");

#pragma warning disable CA1416
        // API 31 and later report a security level, API 23 to 30 only offer
        // IsInsideSecureHardware, and below 23 the key is refused outright.
        if ((int)Build.VERSION.SdkInt >= 31) // Android S / 12
        {
            if (keyInfo.SecurityLevel != SecurityLevelStrongBox && keyInfo.SecurityLevel != SecurityLevelTrustedEnvironment)
                throw new Exception("Key not in secure environment");
        }
        else if ((int)Build.VERSION.SdkInt >= 23)
        {
            if(!keyInfo.IsInsideSecureHardware)
                throw new Exception("Key not in secure environment");
        }
        else
            throw new Exception("Android 23 minimum, saw: " + (int)Build.VERSION.SdkInt);
#pragma warning restore CA1416

        // The public key and curve are taken from the stored certificate, not from the private key
        // entry.
        var certHelper = new BcCertificateHelper(cert.GetEncoded());
        // This throws only when NotAfter lies more than one day before now; for example, a
        // certificate that expired twelve hours ago still passes.
        if (certHelper.GetNotAfterUtc() < DateTimeOffset.UtcNow.AddDays(-1))
            throw new Exception("keystore key near expired");
        
        CosePublic = certHelper.CurveKeys.CosePublic;
        BcPublic = certHelper.CurveKeys.BcPublic;
        Curve = certHelper.CurveKeys.Curve;

        // ReSharper disable once BitwiseOperatorOnEnumWithoutFlags
        KeyAgreementAllowed = ((int)keyInfo.Purposes & (int)KeyStorePurpose.AgreeKey) != 0;

#pragma warning disable CA1416
        // ReSharper disable once BitwiseOperatorOnEnumWithoutFlags
        this.SignatureAlgorithmsAllowed = ((int)keyInfo.Purposes & (int)KeyStorePurpose.Sign) == 0
                ? Array.Empty<SignatureAlgorithm>()
                : Curve.SignatureAlgorithms;
#pragma warning restore CA1416
    }
    
    public override KnownCurve Curve { get; }
    public override AsymmetricKeyParameter BcPublic { get; }
    public override CoseKeyCommon CosePublic { get; }
    public override IReadOnlyCollection<SignatureAlgorithm> SignatureAlgorithmsAllowed { get; }
    public override bool KeyAgreementAllowed { get; }

    /// <summary>
    /// Runs action on a task-pool task and blocks the caller for at most ten seconds. An exception
    /// from action travels through the completion source and is rethrown by Result wrapped in an
    /// AggregateException.
    /// </summary>
    private T WithTimeout<T>(Func<T> action)
    {
        var result = new TaskCompletionSource<T>();
        var cts = new CancellationTokenSource(10000);
        Task.Factory.StartNew(() =>
        {
                try
                {
                    result.SetResult(action());
                }
                catch (Exception ex)
                {
                    result.SetException(ex);
                }
            }, cts.Token);

        // On timeout the token is cancelled and a timeout exception is thrown; the token only
        // stops a task that has not yet started.
        if (!result.Task.Wait(10000))
        {
            cts.Cancel();
            throw new Exception("timeout");
        }

        return result.Task.Result;
    }

    /// <summary>
    /// Both curves must carry the Exchange purpose bit, and the peer key must be an EC2 COSE key
    /// with both coordinates. The result is the raw shared secret from the keystore KeyAgreement.
    /// </summary>
    public override byte[] CalculateAgreementWith(ICurveKeys otherPartyPublicKey)
    {
        return WithTimeout(() =>
        {
            if(((int)Curve.V1CurvePurpose & (int)CurvePurposes.Exchange) == 0)
                throw new Exception("Unable to perform ECDH with this key " + Curve);
            if(((int)otherPartyPublicKey.Curve.V1CurvePurpose & (int)CurvePurposes.Exchange) == 0)
                throw new Exception("Unable to perform ECDH with the provided key " + otherPartyPublicKey.Curve);

            if (otherPartyPublicKey.CosePublic is EcPublicKey ecPub)
            {
                using var parameters = AlgorithmParameters.GetInstance("EC") ?? throw new Exception("Unable to get EC AlgorithmParameters");
                
                // Curve domain parameters are resolved from the peer curve's FriendlyName, so that
                // name must be one the Java EC provider recognises.
                parameters.Init(new ECGenParameterSpec(otherPartyPublicKey.Curve.FriendlyName));
                using var paramSpecJava = parameters.GetParameterSpec(Class.FromType(typeof(ECParameterSpec)));

                if (paramSpecJava is not ECParameterSpec paramSpec)
                    throw new Exception();

                var y = ecPub.YCoord as byte[] ?? throw new Exception("We do not support single coordinate EC2 parameters");
                // Coordinates are read as unsigned big-endian magnitudes; signum 1 keeps a leading
                // byte of 0x80 or more from making the value negative.
                using var w = new ECPoint(new BigInteger(1, ecPub.XCoord),
                    new BigInteger(1, y));

                using var pubKeySpec = new ECPublicKeySpec(w, paramSpec);
                using var kf = KeyFactory.GetInstance("EC") ?? throw new Exception("Unable to get EC Key Factory");
                using var pubKey = kf.GeneratePublic(pubKeySpec);

                // The agreement runs in the keystore provider so the keystore private key can be
                // used, while the peer public key is built with the default EC KeyFactory.
                using var ka = KeyAgreement.GetInstance("ECDH", "AndroidKeyStore") ?? throw new Exception("Unable to get AndroidKeyStore ECDH Key Agreement");

                
                var keyStore = KeyStore.GetInstance("AndroidKeyStore");
                if (keyStore == null)
                    throw new Exception("could not get keystore");
                keyStore.Load(null);

                    
                var keyinstance = keyStore.GetEntry(keyIdentifier, null);
                if (keyinstance == null)
                    throw new Exception($"could not get key instance {keyIdentifier}");
                
                using var privateKey = (keyinstance as KeyStore.PrivateKeyEntry)?.PrivateKey;

                if(privateKey == null)
                    throw new Exception("could not get private key");
                
                ka.Init(privateKey);
                // A single DoPhase marked as the last phase completes a two-party agreement before
                // GenerateSecret.
                ka.DoPhase(pubKey, true);

                return ka.GenerateSecret();
            }
            
            // This is reached when the peer's COSE public key is not an EcPublicKey.
            throw new Exception("Unable to perform ECDH with the provided key" + otherPartyPublicKey.Curve);
        });
    }


    /// <summary>
    /// Verification and hash signing are not offered by this key; only SignData and
    /// CalculateAgreementWith do work.
    /// </summary>
    public override bool VerifyData(byte[] data, byte[] signature, SignatureAlgorithm signatureAlgorithm)
    {
        throw new NotSupportedException();
    }

    public override byte[] SignHash(byte[] hash, SignatureAlgorithm signatureAlgorithm)
    {
        throw new NotSupportedException();
    }

    public override bool VerifyHash(byte[] hash, byte[] signature, SignatureAlgorithm signatureAlgorithm)
    {
        throw new NotSupportedException();
    }

    public override byte[] SignData(byte[] data, SignatureAlgorithm signatureAlgorithm)
    {
        // The data is passed whole, and the keystore Signature hashes it with the digest chosen by
        // signatureAlgorithm.
        return WithTimeout(() => ComputeSignature(data, signatureAlgorithm));
    }

    private byte[] ComputeSignature(byte[] data, SignatureAlgorithm signatureAlgorithm)
    {
        // The expected raw length is read first, so a curve without SignatureLengthBytes fails
        // before any keystore work is done.
        int expectedLength = Curve.SignatureLengthBytes ?? throw new Exception("Curve.SignatureLengthBytes missing: " + Curve);
        
        // A digest name such as SHA-256 becomes the JCA algorithm name SHA256withECDSA.
        var digestName = signatureAlgorithm.GetDigestName().Replace("-", string.Empty);
        using var s1 = Java.Security.Signature.GetInstance(digestName + "withECDSA") ?? throw new Exception("Could get a Signature instance of type " + digestName + "withECDSA");

        var keyStore = KeyStore.GetInstance("AndroidKeyStore");
        if (keyStore == null)
            throw new Exception("could not get keystore");
        keyStore.Load(null);

            
        var keyinstance = keyStore.GetEntry(keyIdentifier, null);
        if (keyinstance == null)
            throw new Exception($"could not get key instance {keyIdentifier}");
                
        using var privateKey = (keyinstance as KeyStore.PrivateKeyEntry ?? throw new Exception("entry is not a PrivateKeyEntry")).PrivateKey ?? throw new Exception("could not get private key");

        s1.InitSign(privateKey);
        s1.Update(data);
        var rs = s1.Sign() ?? throw new Exception("Null signature");
        
        // Output already at the raw length is treated as r followed by s and returned as is.
        // Otherwise it is parsed as a DER SEQUENCE of two INTEGERs; for a 64-byte target, a 70 to
        // 72 byte DER blob takes this path.
        if (rs.Length == expectedLength)
            return rs;

        using var ms = new Org.BouncyCastle.Asn1.Asn1InputStream(rs);
        var derSequenceRaw = ms.ReadObject();
        if(derSequenceRaw is not Org.BouncyCastle.Asn1.DerSequence derSequence)
            throw new Exception("Expected a DerSequence, got " + derSequenceRaw?.GetType().Name);

        if(derSequence.Count != 2)
            throw new Exception("Expected a DerSequence of length 2, got " + derSequence.Count);

        if(derSequence[0] is not Org.BouncyCastle.Asn1.DerInteger r || derSequence[1] is not Org.BouncyCastle.Asn1.DerInteger s)
            throw new Exception($"Missing r or s as DerInteger, r={derSequence[0]} s={derSequence[1]}");

        // Unsigned magnitudes drop the sign-padding zero byte of DER, so each value may be shorter
        // than its slot.
        var rArr = r.Value.ToByteArrayUnsigned();
        var sArr = s.Value.ToByteArrayUnsigned();
        int sizeNeeded = Curve.SignatureLengthBytes!.Value;
        var combined = new byte[sizeNeeded];

        // r and s each get half of the buffer; with a length of 64, r fills bytes 0 to 31 and s
        // fills bytes 32 to 63.
        int encodingSize = Curve.SignatureLengthBytes!.Value / 2;
        this.EncodeValue(rArr, combined, 0, encodingSize);
        this.EncodeValue(sArr, combined, encodingSize, encodingSize);

        return combined;
    }

    /// <summary>
    /// Right-aligns x within buf from off for len bytes and leaves zeros before it. For len 32 and
    /// a 31-byte x, xStart is 0, xLen is 31 and dstOff is 1, so the copy starts at off+1. If x is
    /// longer than len, only its last len bytes are kept.
    /// </summary>
    private void EncodeValue(byte[] x, byte[] buf, int off, int len)
    {
        var xStart = System.Math.Max(0, x.Length - len);
        var xLen = x.Length - xStart;
        var dstOff = len - xLen;

        Array.Copy(x, xStart, buf, off + dstOff, xLen);
    }

    /// <summary>
    /// No unmanaged state is held here, because keystore objects are created per operation.
    /// </summary>
    protected override void ReleaseUnmanagedResources()
    {
    }
}
