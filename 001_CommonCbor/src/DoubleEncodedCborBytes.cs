using System;
using System.Linq;

namespace Common.Cbor
{
    /// <summary>
    /// This serves as a wrapper for Cbor bytes that need to be backwards compatible with
    /// byte[] as they were serialized using a double encoding.
    /// Don't use these for new types, only to as a field type in a migration situation. 
    /// </summary>
    public readonly struct DoubleEncodedCborBytes : IEquatable<DoubleEncodedCborBytes>
    {
        /// <summary>
        /// The array's contents can still be changed; doing so changes equality and the hash, so a
        /// value used as a dictionary key must not be mutated.
        /// </summary>
        public readonly byte[] Data;  // Keep public access read only and think of the end user

        /// <param name="data"> If data is null, this is interpreted to mean that
        /// there is no data here </param>
        public DoubleEncodedCborBytes(byte[] data)
        {
            Data = data;
        }

        public static explicit operator byte[](DoubleEncodedCborBytes d)
        {
            // Returns the wrapped array itself, not a copy; a default value yields null.
            return d.Data;
        }

        public static implicit operator DoubleEncodedCborBytes (byte[] d)
        {
            return new DoubleEncodedCborBytes (d);
        }

        /// <summary>
        /// Provides a minimal implementation of comparing contents for equality.
        /// This is primarily here to support reference implementations comparing
        /// ledger objects.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DoubleEncodedCborBytes) 
            {
                var a = (DoubleEncodedCborBytes)obj;
                return Equals(a);
            }
            
            return false;            
        }

        /// <summary>
        /// Provides a minimal implementation of comparing contents for equality.
        /// This is primarily here to support reference implementations comparing
        /// ledger objects.
        /// </summary>
        public bool Equals(DoubleEncodedCborBytes other)
        {
            // Not really a true desire of the language spec
            // but a sensible consideration here in the sense that
            // we are comparing the ledger contents
            if (Data == null && other.Data == null) {
                return true;
            }

            // A null array equals only another null; an empty array is not equal to null, matching
            // the hashes of 0 and 17.
            if (Data == null || other.Data == null) {
                return false;
            }

            // Cheap length test before the element-by-element comparison.
            if (Data.Length != other.Data.Length) {
                return false;
            }

            return Data.SequenceEqual(other.Data);
        }

        public static bool operator ==(DoubleEncodedCborBytes left, DoubleEncodedCborBytes right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DoubleEncodedCborBytes left, DoubleEncodedCborBytes right)
        {
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            if (Data == null) {
                return 0;
            }

            // Unchecked so the hash wraps on overflow instead of throwing in a checked build.
            // Example: {1, 2} gives (17*31+1)*31+2 = 16370.
            unchecked {
                int hash = 17;
                foreach (var b in Data) {
                    hash = hash * 31 + b;
                }
                return hash;
            }
        }
    }
}
