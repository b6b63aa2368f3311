/*
 * Fixed registry of elliptic curves, each a KnownCurve carrying its OID, COSE curve identifier,
 * names, allowed purposes, storage form (EC2 or OKP) and the signature algorithms it may pair
 * with. Static field initializers run in declaration order, so All, built by reflection over every
 * public field of type KnownCurve, sees each curve already created. A curve added as another such
 * field joins All without further edits. For the EC2 curves SignatureLengthBytes is twice the
 * field size in bytes, e.g. P-256 gives 2 × 32 = 64 and P-521 gives 2 × 66 = 132.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Common.Iso18013.Crypto
{
    /// <summary>
    /// Provides a list of curves, that ISO/IEC DIS 18013-5:2020(E) allows for issuer public keys
    /// </summary>
    /// <remarks>
    /// ISO/IEC DIS 18013-5:2020 includes x5c, but this must be issued by a ISO-compliant VICAL. The VICAL must have points from p256, p320, p384 and p512 - good enough for me.
    /// </remarks>
    public static class KnownCurves
    {
        /// <summary>
        /// 1.3.36.3.3.2.8.1.1.7
        /// </summary>
        public static readonly KnownCurve BrainpoolP256r1 = new KnownCurve
        {
            Oid = "1.3.36.3.3.2.8.1.1.7",
            CoseIdentifier = -65537,
            FriendlyName = nameof(BrainpoolP256r1),
            V1CurvePurpose = CurvePurpose.CertificateUsage | CurvePurpose.ECDH | CurvePurpose.ECDSA,
            CurveStorage = CurveStorage.EC2,
            SignatureLengthBytes = 64,
            SignatureAlgorithms = new List<SignatureAlgorithm> {SignatureAlgorithm.ES256}
        };
        
        /// <summary>
        /// 1.3.36.3.3.2.8.1.1.9
        /// </summary>
        public static readonly KnownCurve BrainpoolP320r1 = new KnownCurve
        {
            Oid = "1.3.36.3.3.2.8.1.1.9",
            CoseIdentifier = -65538,
            FriendlyName = nameof(BrainpoolP320r1),
            V1CurvePurpose = CurvePurpose.CertificateUsage | CurvePurpose.ECDH | CurvePurpose.ECDSA,
            CurveStorage = CurveStorage.EC2,
            SignatureLengthBytes = 80,
            SignatureAlgorithms = new List<SignatureAlgorithm> {SignatureAlgorithm.ES384}
        };
        
        /// <summary>
        /// 1.3.36.3.3.2.8.1.1.11
        /// </summary>
        public static readonly KnownCurve BrainpoolP384r1 = new KnownCurve
        {
            Oid = "1.3.36.3.3.2.8.1.1.11",
            CoseIdentifier = -65539,
            FriendlyName = nameof(BrainpoolP384r1),
            V1CurvePurpose = CurvePurpose.CertificateUsage | CurvePurpose.ECDH | CurvePurpose.ECDSA,
            CurveStorage = CurveStorage.EC2,
            SignatureLengthBytes = 96,
            SignatureAlgorithms = new List<SignatureAlgorithm> {SignatureAlgorithm.ES384}
        };
        
        /// <summary>
        /// 1.3.36.3.3.2.8.1.1.13
        /// </summary>
        public static readonly KnownCurve BrainpoolP512r1 = new KnownCurve
        {
            Oid = "1.3.36.3.3.2.8.1.1.13",
            CoseIdentifier = -65540,
            FriendlyName = nameof(BrainpoolP512r1),
            V1CurvePurpose = CurvePurpose.CertificateUsage | CurvePurpose.ECDH | CurvePurpose.ECDSA,
            CurveStorage = CurveStorage.EC2,
            SignatureLengthBytes = 128,
            SignatureAlgorithms = new List<SignatureAlgorithm> {SignatureAlgorithm.ES512}
        };
        
        /// <summary>
        /// 1.2.840.10045.3.1.7
        /// </summary>
        public static readonly KnownCurve P256 = new KnownCurve
        {
            Oid = "1.2.840.10045.3.1.7",
            CoseIdentifier = 1,
            FriendlyName = "secp256r1",
            JsonWebKeyName = "P-256",
            V1CurvePurpose = CurvePurpose.CertificateUsage | CurvePurpose.ECDH | CurvePurpose.ECDSA,
            CurveStorage = CurveStorage.EC2,
            SignatureLengthBytes = 64,
            SignatureAlgorithms = new List<SignatureAlgorithm> {SignatureAlgorithm.ES256}
        };
        
        /// <summary>
        /// 1.3.132.0.34
        /// </summary>
        public static readonly KnownCurve P384 = new KnownCurve
        {
            Oid = "1.3.132.0.34",
            CoseIdentifier = 2,
            FriendlyName = "secp384r1",
            JsonWebKeyName = "P-384",
            V1CurvePurpose = CurvePurpose.CertificateUsage | CurvePurpose.ECDH | CurvePurpose.ECDSA,
            CurveStorage = CurveStorage.EC2,
            SignatureLengthBytes = 96,
            SignatureAlgorithms = new List<SignatureAlgorithm> {SignatureAlgorithm.ES384}
        };
        
        /// <summary>
        /// 1.3.132.0.35
        /// </summary>
        public static readonly KnownCurve P521 = new KnownCurve
        {
            Oid = "1.3.132.0.35",
            CoseIdentifier = 3,
            FriendlyName = "secp521r1",
            JsonWebKeyName = "P-521",
            V1CurvePurpose = CurvePurpose.CertificateUsage | CurvePurpose.ECDH | CurvePurpose.ECDSA,
            CurveStorage = CurveStorage.EC2,
            SignatureLengthBytes = 132,
            SignatureAlgorithms = new List<SignatureAlgorithm> {SignatureAlgorithm.ES512}
        };
        
        /// <summary>
        /// 1.3.101.110
        /// </summary>
        public static readonly KnownCurve X25519 = new KnownCurve
        {
            Oid = "1.3.101.110",
            CoseIdentifier = 4,
            FriendlyName = nameof(X25519),
            V1CurvePurpose = CurvePurpose.ECDH,
            CurveStorage = CurveStorage.OKP,
            SignatureAlgorithms = new List<SignatureAlgorithm>()
        };
        
        /// <summary>
        /// 1.3.101.111
        /// </summary>
        public static readonly KnownCurve X448 = new KnownCurve
        {
            Oid = "1.3.101.111",
            CoseIdentifier = 5,
            FriendlyName = nameof(X448),
            V1CurvePurpose = CurvePurpose.ECDH,
            CurveStorage = CurveStorage.OKP,
            SignatureAlgorithms = new List<SignatureAlgorithm>()
        };
        
        /// <summary>
        /// 1.3.6.1.4.1.11591.15.1
        /// </summary>
        public static readonly KnownCurve Ed25519 = new KnownCurve
        {
            Oid = "1.3.6.1.4.1.11591.15.1",
            CoseIdentifier = 6,
            FriendlyName = nameof(Ed25519),
            V1CurvePurpose = CurvePurpose.EdDSA,
            CurveStorage = CurveStorage.OKP,
            SignatureAlgorithms = new List<SignatureAlgorithm> {SignatureAlgorithm.EdDSA}
        };
        
        /// <summary>
        /// 1.3.6.1.4.1.11591.15.2
        /// </summary>
        public static readonly KnownCurve Ed448 = new KnownCurve
        {
            Oid = "1.3.6.1.4.1.11591.15.2",
            CoseIdentifier = 7,
            FriendlyName = nameof(Ed448),
            V1CurvePurpose = CurvePurpose.EdDSA,
            CurveStorage = CurveStorage.OKP,
            SignatureAlgorithms = new List<SignatureAlgorithm> {SignatureAlgorithm.EdDSA}
        };

        /// <summary>
        /// Contains a list of all KnownCurve instances available
        /// </summary>
        /// <remarks>Declared after the curves, so that they are initialized when it is built.</remarks>
        public static readonly IReadOnlyCollection<KnownCurve> All = new ReadOnlyCollection<KnownCurve>(typeof(KnownCurves).GetFields().Where(x => x.FieldType == typeof(KnownCurve)).Select(x => (KnownCurve) x.GetValue(null)).ToArray());
        
        /// <summary>
        /// Finds the curve matching the given identifier
        /// </summary>
        /// <param name="ecCurveIdentifier">The number or string identifier</param>
        /// <returns>The matching curve, or null if it could not be found</returns>
        /// <exception cref="Exception">If the identifierType was not a number or a string</exception>
        public static KnownCurve FindByCoseCurveIdentifier(object ecCurveIdentifier)
        {
            // Dispatches on the boxed runtime type of the identifier, so the same number held as
            // int, uint, long or ulong reaches the same curve. Each integer branch looks for the
            // single curve in All whose CoseIdentifier equals the value. Boxed types outside these
            // four, such as short or string, go to the default branch.
            switch (ecCurveIdentifier)
            {
                // SingleOrDefault returns null when no curve matches and would throw if two curves
                // shared an identifier. The eleven curves above have distinct identifiers, so a
                // value of 1 returns P256.
                case uint val:
                    return All.SingleOrDefault(x => x.CoseIdentifier == val);

                // Negative values reach the Brainpool entries this way, for example -65537 returns
                // BrainpoolP256r1.
                case int val:
                    return All.SingleOrDefault(x => x.CoseIdentifier == val);

                // The ulong is narrowed to int before comparing; for example, 3 stays 3 and
                // returns P521.
                case ulong val:
                    return All.SingleOrDefault(x => x.CoseIdentifier == (int) val);

                // long values compare directly, e.g. -65540 returns BrainpoolP512r1.
                case long val:
                    return All.SingleOrDefault(x => x.CoseIdentifier == val);

                // A missing identifier yields null just like an unmatched one, so callers cannot
                // tell the two apart from the result.
                case null:
                    return null;

                // Any other runtime type, strings included, throws instead of returning null.
                default:
                    throw new Exception($"Unknown curve identifier type : {ecCurveIdentifier.GetType().Name} with value {ecCurveIdentifier}");
            }
        }
    }
}
