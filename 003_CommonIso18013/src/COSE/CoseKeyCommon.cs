/*
 * Base for COSE key objects whose equality runs in two steps: the public Equals first checks that
 * the other object is a CoseKeyCommon with a matching KeyType, then hands the rest to the
 * subclass's protected Equals. CastedEqual lets values held as different CLR integer types, or as
 * separate byte arrays, still count as equal.
 */
using System;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Common.Iso18013.COSE
{
    public abstract class CoseKeyCommon
    {
        /// <summary>
        /// COSE key types (kty, map key 1).
        /// </summary>
        public enum KeyTypeIdentifier
        {
            OKP = 1,
            EC2 = 2
        }

        /// <summary>
        /// Held as object so any integer type or other value can be stored; it is compared through
        /// CastedEqual, so int 2 and ulong 2 match.
        /// </summary>
        public object KeyType { get; set; }
        
        /// <inheritdoc />
        public override bool Equals(object obj) => obj is CoseKeyCommon x && CastedEqual(x.KeyType, KeyType) && Equals(x);

        [Pure]
        protected static bool CastedEqual(object a, object b)
        {
            // Each pair of int, uint, long and ulong compares by numeric value: int 2 against
            // ulong 2 casts the ulong to long and yields true, while int -1 against uint
            // 4294967295 compares as long and yields false.
            switch (a)
            {
                case int aInt when b is int bInt:
                    return aInt == bInt;
                case int aInt when b is uint bUint:
                    return aInt == bUint;
                case int aInt when b is long bLong:
                    return aInt == bLong;
                case int aInt when b is ulong bUlong:
                    return aInt == (long) bUlong;

                case uint aUint when b is int bInt:
                    return aUint == bInt;
                case uint aUint when b is uint bUint:
                    return aUint == bUint;
                case uint aUint when b is long bLong:
                    return aUint == bLong;
                case uint aUint when b is ulong bUlong:
                    return aUint == bUlong;

                case long aLong when b is int bInt:
                    return aLong == bInt;
                case long aLong when b is uint bUint:
                    return aLong == bUint;
                case long aLong when b is long bLong:
                    return aLong == bLong;
                case long aLong when b is ulong bUlong:
                    return aLong == (long) bUlong;

                case ulong aUlong when b is int bInt:
                    return (long) aUlong == bInt;
                case ulong aUlong when b is uint bUint:
                    return aUlong == bUint;
                case ulong aUlong when b is long bLong:
                    return (long) aUlong == bLong;
                case ulong aUlong when b is ulong bUlong:
                    return aUlong == bUlong;

                // Byte arrays compare by content, so two separate but identical arrays are equal.
                case byte[] aByteArray when b is byte[] bByteArray:
                    if (aByteArray.Length != bByteArray.Length)
                        return false;

                    return aByteArray.SequenceEqual(bByteArray);

                case bool aBool when b is bool bBool:
                    return aBool == bBool;

                case string aString when b is string bString:
                    return aString == bString;
            }

            // Other pairs, including mixed types such as int against string, fall back to
            // reference equality on the boxed objects; two nulls compare equal.
            return a == b;
        }

        protected abstract bool Equals(CoseKeyCommon obj);
    }
}
