/*
 * Attribute that records a CLR type on a field so reflection can read it back.
 */
using System;

namespace Common.Iso18013.OfflineRetrieval
{
    public class HasTypeAttribute : Attribute
    {
        public readonly Type Type;

        public HasTypeAttribute(Type type)
        {
            Type = type;
        }
    }
}
