/*
 * Names the two COSE key type encodings, EC2 and OKP.
 */
namespace Common.Iso18013.Crypto;

public enum CurveStorage
{
    EC2,
    OKP
}
