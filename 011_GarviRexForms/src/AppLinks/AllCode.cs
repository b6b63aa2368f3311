/*
 * Declares two contracts for handling app links, and a set of static classes that hold string
 * identifiers for pages and their controls. IAppLinkProcessor screens and validates a link string,
 * then processes it and passes the result to optional callbacks. IUriNavigatablePage describes a
 * page that is set up asynchronously with optional string parameters and then exposes its
 * Xamarin.Forms Page. The identifier classes hold only constants, one class per page or view; most
 * have an Id for the page plus one name per control. Several values repeat across classes, so a
 * value names a control only together with its class.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.AppLinks {
    /// <summary>
    /// Contract for a page reached through a link; Initialize returns a Task, so a caller can await
    /// it before using Page.
    /// </summary>
    public interface IUriNavigatablePage {
        /// <summary>
        /// The parameters default to null, so an implementation must accept a null dictionary as
        /// well as an empty one.
        /// </summary>
        Task Initialize( Dictionary<string, string> parameters = null );
        /// <summary>
        /// Exposes the Xamarin.Forms Page behind the implementing object.
        /// </summary>
        Page Page { get; }
    }
}

namespace GarviRex.Forms.AppLinks {
    /// <summary>
    /// Contract for link handling in three steps that a caller can combine: IsPotentialLink answers
    /// yes or no for a raw string, IsValidUri returns a tuple pairing a validity flag with the
    /// parsed Uri, and ProcessLink acts on the link asynchronously.
    /// </summary>
    public interface IAppLinkProcessor {
        /// <summary>
        /// Returns only a flag and gives no parsed value; IsValidUri supplies that.
        /// </summary>
        bool IsPotentialLink( string link );

        /// <summary>
        /// Both callbacks default to null, so a caller may pass one, both or neither; one receives
        /// a VerifyYouProDeepLink and the other a DynamicLink, and the returned Task lets the
        /// caller await the processing.
        /// </summary>
        Task ProcessLink( string link, Action<VerifyYouProDeepLink> deepLinkAction = null,
            Action<DynamicLink> dynamicLinkAction = null);
        (bool isValidUri, Uri uri) IsValidUri( string link );
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// Identifiers for the about page: its Id and a single button.
    /// </summary>
    public static class AboutPage
    {
        public const string Id = "aboutPage";

        public const string AboutButton = "btnAboutTorvevik";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// Field identifiers for the add-license form; the same values for the warning, name parts,
    /// suffix, license number and audit number recur in ForgotEmailPage, where only Id and the
    /// button differ.
    /// </summary>
    public static class AddLicensePage {
        public const string Id = "NavigationPage";
        public const string Warning = "lblWarning";
        public const string FirstName = "txtFirstName";
        public const string MiddleName = "txtMiddleName";
        public const string LastName = "txtLastName";
        public const string Suffix = "txtSuffix";
        public const string DriverLicenseNumber = "txtDriverLicenseNumber";
        public const string AuditNumber = "txtAuditNumber";
        public const string StatusButton = "btnStatus";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// The renew button value "btnRenew" is also used by RenewalEligibilty.RenewButton.
    /// </summary>
    public static class AddRenewal {
        public const string Id = "addRenewalPage";

        public const string RenewButton = "btnRenew";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// The password entry shares the value "txtPassword" with CreateAccountPage.Password.
    /// </summary>
    public static class ChangeEmailPage {
        public const string Id = "changeEmailPage";
        public const string OldEmail = "txtCurrentEmail";
        public const string NewEmail = "txtNewEmail";
        public const string Password = "txtPassword";
        public const string ChangeButton = "btnChangeEmail";
        public const string Warning = "lblEmailWarning";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// The confirm-password value "txtConfirmPassword" also appears in CreateAccountPage.
    /// </summary>
    public static class ChangePasswordPage {
        public const string Id = "changePasswordPage";
        public const string OldPassword = "txtOldPassword";
        public const string NewPassword = "txtNewPassword";
        public const string ConfirmPassword = "txtConfirmPassword";
        public const string ChangeButton = "btnChangePassword";
        public const string Warning = "lblConfirmPasswordWarning";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// CheckButton and ProcessButton reuse the values of RenewalEligibilty.CheckButton and
    /// ProcessOrder.ProcessButton.
    /// </summary>
    public static class CheckEligibilty {
        public const string Id = "eligibiltyPage";
        public const string CheckButton = "btnCheckEligibility";
        public const string ProcessButton = "btnProcess";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers
{
    /// <summary>
    /// Logo, Image and ActionButton carry the same values as HealthCardDisclaimerPageConstants, and
    /// ActionButton also matches WildLifePage.ActionButton.
    /// </summary>
    public static class CovidStatusPage {
        public const string Id = "covidStatusPage";
        public const string Logo = "logo";
        public const string Image = "image";
        public const string ActionButton = "btnStatusAction";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// Besides the form fields and button, this names a popup, ActivationCodePopup, that belongs to
    /// the account-creation page.
    /// </summary>
    public static class CreateAccountPage {
        public const string Id = "CreateAccountPage";

        public const string Email = "txtEmail";

        public const string Password = "txtPassword";

        public const string ConfirmPassword = "txtConfirmPassword";

        public const string CreateAccount = "btnCreateAccount";

        public const string ActivationCodePopup = "activationCodePopup";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// Six button identifiers; ChangeEmailButton has the same value as
    /// ChangeEmailPage.ChangeButton.
    /// </summary>
    public static class EscalationFormPage {
        public const string Id = "escalationFormPage";
        public const string PositiveAction = "btnPositive";
        public const string NegativeAction = "btnNegative";
        public const string UploadButton = "btnUpload";
        public const string ChangeEmailButton = "btnChangeEmail";
        public const string CancelButton = "btnCancel";
        public const string SubmitButton = "btnSubmit";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    public static class ForgotEmailPage {

        public const string Id = "forgotEmailPage";
        public const string Warning = "lblWarning";
        public const string FirstName = "txtFirstName";
        public const string MiddleName = "txtMiddleName";
        public const string LastName = "txtLastName";
        public const string Suffix = "txtSuffix";
        public const string DriverLicenseNumber = "txtDriverLicenseNumber";
        public const string AuditNumber= "txtAuditNumber";
        public const string ForgotButton = "btnForgotEmail";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// Identifiers for the forgot-password page: its Id, the email element and the submit button.
    /// </summary>
    public static class ForgotPasswordPage {
        public const string Id = "forgotPasswordEmail";
        public const string Email = "lblForgotPasswordEmail";
        public const string ForgotButton = "btnForgotPassword";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers
{
    /// <summary>
    /// Holds only the page Id, with no control names.
    /// </summary>
    public static class HealthCardDependentPageConstants {
        public const string Id = "healthCardDependentPage";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    public static class HealthCardDisclaimerPageConstants {
        public const string Id = "healthCardDisclaimerPage";
        public const string Logo = "logo";
        public const string Image = "image";
        public const string ActionButton = "btnStatusAction";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers
{
    /// <summary>
    /// Like the dependent page, this holds only an Id.
    /// </summary>
    public static class HealthCardListPageConstants
    {
        public const string Id = "healthCardListPageConstants";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// Names two switches, one for email and one for push notifications, plus a button for opening
    /// notification settings.
    /// </summary>
    public static class NotificationPreference {
        public const string Id = "";
        public const string EmailsEnabled = "switchEmailNotifications";
        public const string PushEnabled = "switchPushNotificationsEnabled";
        public const string OpenSettings = "btnOpenNotificationSettings";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    public static class PinAuthPage {
        public const string Id = "pinAuthPage";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// Only the first digit key, One, has a name here.
    /// </summary>
    public static class PinAuthView {
        public const string Id = "pinAuthView";
        public const string One = "btnOne";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    public static class ProcessOrder {
        public const string Id = "processOrderPage";
        public const string ProcessButton = "btnProcess";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class ProcessPayment {
        public const string Id = "processPaymentPage";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// StatusButton shares "btnStatus" with AddLicensePage.StatusButton; the remaining names cover
    /// the status image, bar, label and dates.
    /// </summary>
    public static class PurchaseStatusPage {
        public const string Id = "statusPage";
        public const string ImageCircle = "imgCircle";
        public const string StatusBar = "vwStatusBar";
        public const string StatusButton = "btnStatus";
        public const string PurchaseStatus = "lblPurchaseStatus";
        public const string PurchaseDate = "lblPurchaseDate";

        public const string LicenseExpirationDate = "lblExpirationDateValue";

        public const string LicenseRenewalCheckDate = "lblRenewalCheckDateValue";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// Both buttons reuse values defined elsewhere: CheckButton matches CheckEligibilty and
    /// RenewButton matches AddRenewal.
    /// </summary>
    public static class RenewalEligibilty {
        public const string Id = "renewalEligibiltyPage";
        public const string CheckButton = "btnCheckEligibility";
        public const string RenewButton = "btnRenew";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class RenewalPayment {
        public const string Id = "renewalPaymentPage";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    public static class ScannerPage {
        public const string Id = "scannerPage";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    public static class SetPinPage {
        public const string Id = "createPinPage";
        public const string PinTitle = "lblPinTitle";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    public static class TermsPage {
        public const string Id     = "termsOfServicePage";
        public const string Terms  = "lblTerms";
        public const string Header = "imgTermsHeader";
        public const string Accept = "btnTermsAndConditions";
        public const string Deny   = "btnDeny";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers
{
    /// <summary>
    /// The only class here without an Id; it names just a checkmark inside the view.
    /// </summary>
    public static class VerifyYouCodeOptionView
    {
        public const string Checkmark = "checkmark";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers
{
    /// <summary>
    /// Identifiers for the verify page: its Id, its scroll view and the remote-verify button.
    /// </summary>
    public static class VerifyYouPage
    {
        public const string Id = "verifyyouPage";
        public const string ScrollView = "scrollView";
        public const string RemoteVerifyButton = "btnRemoteVerify";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// Create shares "btnCreateAccount" with CreateAccountPage.CreateAccount; the other names cover
    /// login, the carousel and the version label.
    /// </summary>
    public static class WelcomePage {
        public const string Id = "welcomePage";
        public const string Login = "btnLogin";
        public const string Create = "btnCreateAccount";
        public const string Carousel = "welcomeCarousel";
        public const string Version = "lblVersion";
    }
}

namespace GarviRex.Forms.Configuration.Identifiers {
    /// <summary>
    /// ActionButton repeats the "btnStatusAction" value used by the COVID status and health-card
    /// disclaimer pages.
    /// </summary>
    public static class WildLifePage {
        public const string Id = "wildLifePage";
        public const string ActionButton = "btnStatusAction";
    }
}
