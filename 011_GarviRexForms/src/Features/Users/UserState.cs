namespace GarviRex.Forms.Features.Users
{
    /// <summary>
    /// The signed-in user's stored state: account, keys and the choices the user has made.
    /// Kept as JSON in secure storage behind App.CurrentUserState.
    /// </summary>
    public class UserState
    {
        public string EmailAddress { get; set; }

        /// <summary>
        /// The device's RSA key pair as XML, made at registration or log in.
        /// </summary>
        public string UserDevicePrivateKey { get; set; }

        public string ApiKey { get; set; }

        public string ServerIssuedPublicKey { get; set; }

        public int? VerifyYouProCompanyId { get; set; }

        public bool UseTouchId { get; set; }

        public bool TouchIdOffered { get; set; }

        public bool SendLicenseReminderEmails { get; set; }

        public bool PushNotificationsOffered { get; set; }

        public bool AcceptedTermsOfUse { get; set; }

        public bool KeepLoggedIn { get; set; }

        public bool HasAcceptedCameraProminentDisclosure { get; set; }

        public bool HasAcceptedLocationProminentDisclosure { get; set; }

        public bool HasShownLegalPopup { get; set; }
    }
}
