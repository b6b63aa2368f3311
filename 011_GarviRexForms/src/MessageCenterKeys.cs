/// <summary>
/// Holds the message names used with MessagingCenter, each set by nameof to its own field name, so
/// senders and subscribers agree on a key by referencing the same field. RefreshLicenseImage, for
/// example, is sent after the license rendering is written to disk while handling the
/// refreshLicense notification.
/// </summary>
public static class MessageCenterKeys
{
    public static string NavigateToHomeTab = nameof(NavigateToHomeTab);

    public static string RefreshLicense = nameof(RefreshLicense);

    public static string RefreshLicenseImage = nameof(RefreshLicenseImage);

    public static string NavigateToSettingsRenewTab = nameof(NavigateToSettingsRenewTab);

    public static string NavigateToSettingsHealthTab = nameof(NavigateToSettingsHealthTab);

    public static string NavigateToAddLicensePage = nameof(NavigateToAddLicensePage);

    public static string ShowTermsModal = nameof(ShowTermsModal);

    public static string ShowRegistrationModal = nameof(ShowRegistrationModal);

    public static string ResumeBarcodeScanning = nameof(ResumeBarcodeScanning);

    public static string RefreshCompany = nameof(RefreshCompany);

    public static string AuthComplete = nameof(AuthComplete);

    public static string RefreshHealthCardQr = nameof(RefreshHealthCardQr);
}
