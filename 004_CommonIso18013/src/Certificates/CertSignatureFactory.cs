/*
 * Lets BouncyCastle certificate builders sign through an ICurveKeys key by implementing
 * ISignatureFactory. AlgorithmDetails gives the signature OID. CreateCalculator wraps a fresh
 * WrappedSigner in BouncyCastle's DefaultSignatureCalculator, whose stream hands the bytes to sign
 * to BlockUpdate. GenerateSignature then signs those stored bytes with SignData and re-encodes the
 * raw r-then-s result as the DER sequence of two integers that X.509 expects.
 */
using Common.Iso18013.Crypto;
using Common.Iso18013.Util;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Serilog;
using System;

namespace Common.Iso18013.Certificates;

public class CertSignatureFactory : ISignatureFactory
{
    private readonly ICurveKeys curveKeys;
    private readonly SignatureAlgorithm signatureAlgorithm;

    /// <summary>
    /// Takes the key and algorithm from an existing certificate helper, so the new certificate is
    /// signed by that certificate's key.
    /// </summary>
    public CertSignatureFactory(ICertificateHelper certificateHelper)
    {
        curveKeys = certificateHelper.CurveKeys;
        signatureAlgorithm = certificateHelper.SignatureAlgorithm;
    }

    public CertSignatureFactory(ICurveKeys curveKeys, SignatureAlgorithm signatureAlgorithm)
    {
        this.curveKeys = curveKeys;
        this.signatureAlgorithm = signatureAlgorithm;
    }

    /// <summary>
    /// The OID comes from the OidName attribute on the enum value, so ES256 yields
    /// 1.2.840.10045.4.3.2.
    /// </summary>
    public object AlgorithmDetails => new AlgorithmIdentifier(new DerObjectIdentifier(signatureAlgorithm.GetOidName()));

    public IStreamCalculator CreateCalculator()
    {
        // Each calculator gets its own signer, so stored input is never shared between two signing
        // operations.
        return new DefaultSignatureCalculator(new WrappedSigner(curveKeys, signatureAlgorithm));
    }

    private class WrappedSigner : ISigner
    {
        private readonly ICurveKeys curveKeys;
        private readonly SignatureAlgorithm signatureAlgorithm;
        /// <summary>
        /// Holds a reference to the array from the latest BlockUpdate. Each call replaces it, so
        /// only one block can be signed.
        /// </summary>
        private byte[] lastInput;

        public WrappedSigner(ICurveKeys curveKeys, SignatureAlgorithm signatureAlgorithm)
        {
            AlgorithmName = signatureAlgorithm.GetDigestName();
            this.curveKeys = curveKeys;
            this.signatureAlgorithm = signatureAlgorithm;
        }

        public string AlgorithmName { get; }

        public void BlockUpdate(byte[] input, int inOff, int length)
        {
            // Only a call covering the whole array from offset zero is accepted; any partial write
            // throws.
            if (inOff != 0 || input.Length != length)
            {
                throw new NotSupportedException("I'm lazy");
            }

            lastInput = input;
        }

        public byte[] GenerateSignature()
        {
            Log.Debug("Sign attempt starting using:");
            Log.Debug(AlgorithmName);
            Log.Debug("To sign: {lastInput}", new LargeBytesLog { Data = lastInput });

            // SignData receives the unhashed bytes; the result is read as r followed by s, of
            // equal length.
            var result = curveKeys.SignData(lastInput, signatureAlgorithm);
            Log.Debug("Raw Result: {rawBytes}", new LargeBytesLog { Data = result });

            // For a 64-byte ES256 result, r is bytes 0–31 and s is bytes 32–63.
            var halfLength = result.Length / 2;
            var r = new byte[halfLength];
            var s = new byte[halfLength];

            Array.Copy(result, 0, r, 0, halfLength);
            Array.Copy(result, halfLength, s, 0, halfLength);

            Log.Debug("R Result: {r}", new LargeBytesLog { Data = r });
            Log.Debug("S Result: {s}", new LargeBytesLog { Data = s });
            // BigInteger(1, ...) reads the bytes as unsigned, so a leading byte of 0x80 or more
            // stays positive.
            var derResult = new DerSequence(new DerInteger(new BigInteger(1, r)), new DerInteger(new BigInteger(1, s))).GetDerEncoded();
            Log.Debug("DER Result: {result}", new LargeBytesLog { Data = derResult });
            return derResult;
        }

        /// <summary>
        /// The key comes from the constructor, so Init and the other unused ISigner members throw.
        /// </summary>
        public void Init(bool forSigning, ICipherParameters parameters)
        {
            throw new NotSupportedException();
        }

        public void Reset()
        {
            lastInput = null;
        }

        public void Update(byte input)
        {
            throw new NotSupportedException();
        }

        public bool VerifySignature(byte[] signature)
        {
            throw new NotSupportedException();
        }
    }
}
