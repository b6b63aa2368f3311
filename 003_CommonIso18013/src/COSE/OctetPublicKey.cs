/*
 * Holds an octet key pair public key (OKP key type) with a curve identifier and one X coordinate,
 * compared field by field.
 */
namespace Common.Iso18013.COSE
{
    /// <summary>
    /// see https://tools.ietf.org/html/rfc8152#section-7.1
    /// </summary>
    public sealed class OctetPublicKey : CoseKeyCommon
    {
        public OctetPublicKey()
        {
            KeyType = (int)CoseKeyCommon.KeyTypeIdentifier.OKP;
        }

        public object CurveIdentifier { get; set; }

        public byte[] XCoord { get; set; }

        protected override bool Equals(CoseKeyCommon obj)
        {
            // Any other key kind, or null, is unequal.
            var rhs = obj as OctetPublicKey;

            return rhs != null &&
                CastedEqual(rhs.CurveIdentifier, this.CurveIdentifier) &&
                CastedEqual(rhs.XCoord, this.XCoord);
        }
    }
}
