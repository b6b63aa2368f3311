/*
 * Holds an elliptic-curve public key of the EC2 key type. It has a curve identifier, an X
 * coordinate and a Y coordinate, and compares with other keys field by field.
 */
using System;

namespace Common.Iso18013.COSE
{
    /// <summary>
    /// see https://tools.ietf.org/html/rfc8152#section-7.1
    /// </summary>
    public sealed class EcPublicKey : CoseKeyCommon
    {
        public EcPublicKey()
        {
            KeyType = (int)CoseKeyCommon.KeyTypeIdentifier.EC2;
        }

        public object CurveIdentifier { get; set; }
        public byte[] XCoord { get; set; }

        private object yCoord;
        public object YCoord
        {
            get { return yCoord; }
            set
            {
                // A string is read as Base64 and stored as decoded bytes, so the getter then
                // returns a byte array. Invalid Base64 throws FormatException and keeps the old
                // value.
                var b64 = value as string;
                if (b64 != null)
                {
                    yCoord = Convert.FromBase64String(b64);
                }
                else
                {
                    // assume it's a bool
                    yCoord = value;
                }
            }
        }

        protected override bool Equals(CoseKeyCommon obj)
        {
            // Any other key kind, or null, is unequal.
            var rhs = obj as EcPublicKey;

            return rhs != null &&
                CastedEqual(rhs.CurveIdentifier, this.CurveIdentifier) &&
                CastedEqual(rhs.XCoord, this.XCoord) &&
                CastedEqual(rhs.YCoord, this.YCoord);
        }
    }
}
