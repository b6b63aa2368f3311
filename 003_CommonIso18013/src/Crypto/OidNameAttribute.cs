/*
 * Attribute that attaches an OID string, read from SignatureAlgorithm members.
 */
namespace Common.Iso18013.Crypto
{
    public class OidNameAttribute : System.Attribute
    {
        public string Oid { get; }

        public OidNameAttribute(string oid) => Oid = oid;
    }
}
