namespace GarviRex.Common.Features.VerifyYou
{
    /// <summary>
    /// For internal use only. In general these are specified to handle very specific fine grained
    /// handling of different errors. Many of these values can be easily turned into other error types
    /// such as input errors or cryptographic failures.
    /// </summary>
    public enum InternalVerifyYouErrorType
    {
        /// <summary>
        /// Unspecified is 0, the default for an unset field. Members use implicit ordinals, so new
        /// ones belong at the end.
        /// </summary>
        Unspecified,
        NullOrEmptyCode,
        InvalidDataEncoding,
        InvalidDataLength,
        NoSuchSecretId,
        OutdatedSecret,
        MessageTampered,
        NoSuchLicense,
        LicenseWasDeleted,
        LicenseValidationFailed,
        LicenseExpired,
        LicenseNoLongerValid,
        NoLicensePurchased,
        AbuseBlocked,
        UnhandledError,
        TimeDrift,
        CodeReuse,
        DeviceOfflineForLongTime,
        NoLicenseDetails
    }
}
