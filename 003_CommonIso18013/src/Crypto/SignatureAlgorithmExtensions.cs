/*
 * Converts SignatureAlgorithm values to and from COSE protected headers and looks up the digest
 * name and OID attached to each enum member. The static constructor reads DigestNameAttribute and
 * OidNameAttribute once per enum value into three dictionaries. Every lookup afterward is a plain
 * dictionary read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;

namespace Common.Iso18013.Crypto
{
    public class DigestNameAttribute : Attribute
    {
        public string DigestName { get; }

        public DigestNameAttribute(string digestName) => DigestName = digestName;
    }

    /// <summary>
    /// Extension methods for enum <see cref="SignatureAlgorithm"/>
    /// </summary>
    public static class SignatureAlgorithmExtensions
    {
        private static readonly Dictionary<SignatureAlgorithm, string> DigestNames = new Dictionary<SignatureAlgorithm, string>();
        private static readonly Dictionary<SignatureAlgorithm, string> OidNames = new Dictionary<SignatureAlgorithm, string>();

        /// <summary>
        /// Returns the cbor encode protected headers
        /// </summary>
        public static byte[] ToProtectedHeader(this SignatureAlgorithm algorithm, ICborSerializer serializer) => serializer.Serialize(new Dictionary<uint, int> {{1, (int) algorithm}});

        /// <summary>
        /// Inverse of ToProtectedHeader: it decodes a map of unsigned keys to ints and returns the
        /// value at key 1, throwing KeyNotFoundException if the header lacks that key.
        /// </summary>
        public static SignatureAlgorithm FromProtectedHeader(this byte[] @protected, ICborDeserializer deserializer) => (SignatureAlgorithm) deserializer.Deserialize<Dictionary<uint, int>>(@protected)[1];

        /// <summary>
        /// Gets the .net digest name for the given algorithm
        /// </summary>
        public static string GetDigestName(this SignatureAlgorithm algorithm) => DigestNames[algorithm];

        /// <summary>
        /// Returns null for a defined algorithm without an OidName attribute; a value not defined
        /// in the enum throws KeyNotFoundException.
        /// </summary>
        public static string GetOidName(this SignatureAlgorithm algorithm) => OidNames[algorithm];

        /// <summary>
        /// Field initializers, including OidToSignatureAlgorithms declared below, run before this
        /// body, so that dictionary already exists here. An OID attached to two enum values makes
        /// Add throw, which fails initialization of the whole type.
        /// </summary>
        static SignatureAlgorithmExtensions()
        {
            var enumType = typeof(SignatureAlgorithm);
            var algorithms = (SignatureAlgorithm[]) Enum.GetValues(typeof(SignatureAlgorithm));
            foreach (var v in algorithms)
            {
                // Looks up the field named after the value so its attributes can be read; if no
                // member is found, both names are stored as null.
                var member = enumType.GetMember(v.ToString("G")).FirstOrDefault(m => m.DeclaringType == enumType);
                var digestName = member?.GetCustomAttributes(typeof(DigestNameAttribute), false).Cast<DigestNameAttribute>().Select(x => x.DigestName).FirstOrDefault();
                var oid = member?.GetCustomAttributes(typeof(OidNameAttribute), false).Cast<OidNameAttribute>().Select(x => x.Oid).FirstOrDefault();
                DigestNames[v] = digestName;
                OidNames[v] = oid;
                if (!string.IsNullOrWhiteSpace(oid))
                    OidToSignatureAlgorithms.Add(oid,v);
            }
        }

        private static readonly Dictionary<string, SignatureAlgorithm> OidToSignatureAlgorithms = new Dictionary<string, SignatureAlgorithm>();

        public static SignatureAlgorithm FromOid(string signatureAlgorithmOid)
        {
            // An unknown OID throws here instead of returning a default algorithm.
            if (!OidToSignatureAlgorithms.ContainsKey(signatureAlgorithmOid))
                throw new Exception($"Unknown signature oid {signatureAlgorithmOid}");
            else
                return OidToSignatureAlgorithms[signatureAlgorithmOid];
        }
    }
}
