/*
 * Selects what a generated device key is for; Default is zero.
 */
namespace Common.Iso18013.Crypto;

public enum DeviceKeyOptions
{
    Default = 0,

    KeyAgreement = 1,

    Sign = 2
}
