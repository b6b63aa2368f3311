/*
 * Holds a COSE EC public key plus optional raw private-key bytes.
 */
using Common.Iso18013.COSE;

namespace Common.Iso18013.Crypto
{
    public class ManualParameter
    {
        public EcPublicKey PublicKey { get; set; }

        public byte[] Private { get; set; }
    }
}
