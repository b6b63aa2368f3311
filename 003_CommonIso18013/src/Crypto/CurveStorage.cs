/*
 * Chooses between the two key storage forms, EC2 and OKP.
 */
namespace Common.Iso18013.Crypto
{
    public enum CurveStorage
    {
        EC2, OKP
    }
}
