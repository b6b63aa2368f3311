/*
 * Holds the string keys that message publishers and subscribers share, so both sides refer to one
 * constant instead of repeating a literal. Each entry is a const string, so any assembly that uses
 * it keeps the value it was built with until it is rebuilt. Every key must stay distinct, because
 * two equal strings cannot be told apart as keys.
 */
namespace GarviRex.Forms.Helpers
{
    /// <summary>
    /// A static classed used to house constants used for Xamarin.Forms.MessageCenter subscribing & publishing.
    /// </summary>
    public static class MessageCenterKeys
    {
        /// <summary>
        /// nameof yields the field's own identifier, so this value is the text NavigateToHomeTab.
        /// Renaming a nameof field with a refactoring tool therefore also changes the key that
        /// every sender and receiver must match.
        /// </summary>
        public const string NavigateToHomeTab = nameof(NavigateToHomeTab);
        public const string LicenseUnlinked = nameof(LicenseUnlinked);
        public const string RefreshLicense = nameof(RefreshLicense);
        /// <summary>
        /// This is written as a literal rather than with nameof, although the text is the same.
        /// Renaming this field leaves its value unchanged.
        /// </summary>
        public const string RefreshLicenseImage = "RefreshLicenseImage";
        public const string NavigateToSettingsRenewTab = nameof(NavigateToSettingsRenewTab);
        public const string NavigateToSettingsHealthTab = nameof(NavigateToSettingsHealthTab);
        public const string NavigateToAddLicensePage = nameof(NavigateToAddLicensePage);
        public const string ShowTermsModal = nameof(ShowTermsModal);
        public const string ShowRegistrationModal = nameof(ShowRegistrationModal);
        public const string ResumeBarcodeScanning = nameof(ResumeBarcodeScanning);
        public const string RefreshCompany = nameof(RefreshCompany);
        public const string AuthComplete = nameof(AuthComplete);
        public const string RefreshHealthCardQr = nameof(RefreshHealthCardQr);
        public const string CloseRenewalModals = nameof(CloseRenewalModals);
        /// <summary>
        /// StartRenewalPayment and StartDuplicatePayment are also literals whose text equals their
        /// names.
        /// </summary>
        public const string StartRenewalPayment = "StartRenewalPayment";
        public const string StartDuplicatePayment = "StartDuplicatePayment";
        public const string PopAllToRoot = nameof(PopAllToRoot);
        public const string NavigateToMdlDownload = nameof(NavigateToMdlDownload);
        public const string NavigateToMdlShare = nameof(NavigateToMdlShare);
        public const string ConfigStateSynced = nameof(ConfigStateSynced);

        public const string OnboardingNext = nameof(OnboardingNext);

        public const string OnboardingCancel = nameof(OnboardingCancel);

        public const string OnboardingPrevious = nameof(OnboardingPrevious);

        public const string RecoverVehicleRegistration = nameof(RecoverVehicleRegistration);
        public const string LoggedOut = nameof(LoggedOut);
        public const string NavigateToRenewPage = nameof(NavigateToRenewPage);
        public const string NavigateToOrderSuccessAndRenewPage = nameof(NavigateToOrderSuccessAndRenewPage);
        public const string NavigateToOrderSuccessAndDuplicatePage = nameof(NavigateToOrderSuccessAndDuplicatePage);
        public const string OrderCompleteGoToMyWallet = nameof(OrderCompleteGoToMyWallet);
    }
}
