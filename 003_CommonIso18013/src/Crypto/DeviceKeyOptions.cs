/*
 * Requested use for a device key, where Signature is an alias of Sign.
 */
namespace Common.Iso18013.Crypto
{
    public enum DeviceKeyOptions
    {
        Default, KeyAgreement, Sign, Signature = Sign
    }
}
