/*
 * Attaches an OID string to whatever it decorates, storing only that.
 */
using System;

namespace Common.Iso18013.Crypto
{
    public class OidNameAttribute : Attribute
    {
        public string Oid { get; }
        public OidNameAttribute(string oid)
        {
            Oid = oid;
        }
    }
}
