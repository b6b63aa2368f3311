/*
 * Groups three types. EncodeMode picks base-10 or Base64 encoding. ISharedSecretProvider looks up
 * a secret by numeric id and checks a 64-bit nonce against a device secret id.
 * InternalVerifyYouErrorType lists error codes with fixed values 0 through 18, where Unspecified
 * is 0 and so the default.
 */
using System;

namespace GarviRex.Common.Unified.Features.VerifyYou
{
    public enum EncodeMode
    {
        Base10,
        Base64
    }

    public interface ISharedSecretProvider
    {
        SecretResult GetSecretById(int secretId);
        bool ValidNonce(Int64 nonce, int resultDeviceSecretId);
    }

    public enum InternalVerifyYouErrorType
    {
        Unspecified = 0,
        NullOrEmptyCode = 1,
        InvalidDataEncoding = 2,
        InvalidDataLength = 3,
        NoSuchSecretId = 4,
        OutdatedSecret = 5,
        MessageTampered = 6,
        NoSuchLicense = 7,
        LicenseWasDeleted = 8,
        LicenseValidationFailed = 9,
        LicenseExpired = 10,
        LicenseNoLongerValid = 11,
        NoLicensePurchased = 12,
        AbuseBlocked = 13,
        UnhandledError = 14,
        TimeDrift = 15,
        CodeReuse = 16,
        DeviceOfflineForLongTime = 17,
        NoLicenseDetails = 18
    }
}
