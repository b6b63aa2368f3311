/*
 * Adapts ICurveKeys signing to BouncyCastle's ISignatureFactory so X509V3CertificateGenerator can
 * sign with it. CreateCalculator returns a calculator around a WrappedSigner, which collects the
 * to-be-signed bytes and signs them through ICurveKeys.SignData. It then converts the result into
 * the DER form X.509 signatures use.
 */
using System;
using Common.Iso18013.Crypto;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;

namespace Common.Iso18013.Certificates
{
    public class CertSignatureFactory : ISignatureFactory
    {
        private readonly ICurveKeys curveKeys;
        private readonly SignatureAlgorithm signatureAlgorithm;

        /// <summary>
        /// Takes the key pair and algorithm from an existing certificate helper, as when a CA
        /// certificate signs a leaf.
        /// </summary>
        public CertSignatureFactory(ICertificateHelper certificateHelper)
        {
            this.curveKeys = certificateHelper.CurveKeys;
            this.signatureAlgorithm = certificateHelper.SignatureAlgorithm;
        }

        public CertSignatureFactory(ICurveKeys curveKeys, SignatureAlgorithm signatureAlgorithm)
        {
            this.curveKeys = curveKeys;
            this.signatureAlgorithm = signatureAlgorithm;
        }

        /// <summary>
        /// The advertised algorithm identifier, built from the OID that
        /// signatureAlgorithm.GetOidName returns.
        /// </summary>
        public object AlgorithmDetails =>
            new AlgorithmIdentifier(new DerObjectIdentifier(signatureAlgorithm.GetOidName()));

        public IStreamCalculator CreateCalculator()
        {
            return new DefaultSignatureCalculator(new WrappedSigner(curveKeys, signatureAlgorithm));
        }

        private class WrappedSigner : ISigner
        {
            private readonly ICurveKeys curveKeys;
            private readonly SignatureAlgorithm signatureAlgorithm;

            private byte[] lastInput;

            public WrappedSigner(ICurveKeys curveKeys, SignatureAlgorithm signatureAlgorithm)
            {
                AlgorithmName = signatureAlgorithm.GetDigestName();
                this.curveKeys = curveKeys;
                this.signatureAlgorithm = signatureAlgorithm;
            }

            public string AlgorithmName { get; }

            /// <summary>
            /// Accepts only a call covering a whole array from offset 0. The array is kept by
            /// reference, and a later call replaces it.
            /// </summary>
            public void BlockUpdate(byte[] input, int inOff, int length)
            {
                if (inOff != 0 || input.Length != length)
                {
                    throw new NotSupportedException("I'm lazy");
                }

                lastInput = input;
            }

            public byte[] GenerateSignature()
            {
                var signatureBytes = curveKeys.SignData(lastInput, signatureAlgorithm);
                // SignData output is taken as r followed by s of equal length; for ES256, 64 bytes
                // split into two 32-byte halves. Each half is read as an unsigned integer and
                // DER-encoded as SEQUENCE { r, s }.
                var halfArr = signatureBytes.Length / 2;
                var r = new byte[halfArr];
                var s = new byte[halfArr];
                Array.Copy(signatureBytes, 0, r, 0, halfArr);
                Array.Copy(signatureBytes, halfArr, s, 0, halfArr);
                return new DerSequence(
                    new DerInteger(new BigInteger(1, r)),
                    new DerInteger(new BigInteger(1, s))).GetDerEncoded();
            }

            /// <summary>
            /// A signing-only adapter: initialisation, single-byte updates and verification all
            /// throw.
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
}
