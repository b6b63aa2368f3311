/*
 * Attaches a digest name string to whatever it decorates; it only stores it.
 */
using System;

namespace Common.Iso18013.Crypto
{
    public class DigestNameAttribute : Attribute
    {
        public string DigestName { get; }
        public DigestNameAttribute(string digestName)
        {
            DigestName = digestName;
        }
    }
}
