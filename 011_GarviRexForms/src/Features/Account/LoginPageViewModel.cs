/*
 * Drives the sign-in screen: it collects email, password and a keep-logged-in choice, and enables
 * the login command only once the input is valid. Login generates a fresh RSA key pair for the
 * device and sends its public half with the credentials. If the server asks for a new-device
 * activation code, a popup takes the code and can request a resend. Once no code is needed or a
 * code is accepted, the session state is rebuilt from the server's reply, the app config is
 * synced, and navigation moves on to the next page.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Authentication;
using GarviRex.Forms.Behaviors;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Effects;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Dashboard;
using GarviRex.Forms.Features.Pin;
using GarviRex.Forms.Features.Users;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Forms.Services;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Account
{
    public class LoginPageViewModel : BaseViewModel
    {
        private string emailAddress = string.Empty;
        private bool keepLoggedIn = true;
        private string password = string.Empty;
        private readonly ApiService api;
        private readonly ILoginSettings loginSettings;

        private readonly IOpenUrlService openUrlService;
        private readonly IConfigStateHelper configStateHelper;

        public LoginPageViewModel(ApiService api, ILoginSettings loginSettings, IOpenUrlService openUrlService, 
            IConfigStateHelper configStateHelper)
        {
            this.api = api;
            this.loginSettings = loginSettings;
            this.openUrlService = openUrlService;
            this.configStateHelper = configStateHelper;

            // The command's enabled state comes from CanExecuteLogin, so the EmailAddress and
            // Password setters must call ChangeCanExecute or the button would keep a stale state.
            LoginUserCommand = new Command(ExecuteLogin, CanExecuteLogin);
            ForgotEmailCommand = new Command(async () => await ExecuteForgotEmail());
            NeedAssistanceCommand = new Command(async () => await ExecuteNeedAssistance());

            // Prefills the email only when the stored settings say to keep the user logged in.
            if (loginSettings.KeepLoggedIn)
            {
                EmailAddress = loginSettings.EmailAddress;
            }
        }

        public Command LoginUserCommand { get; }
        public Command ForgotEmailCommand { get; }
        public Command NeedAssistanceCommand { get; }

        public string EmailAddress
        {
            get => emailAddress;
            set
            {
                emailAddress = value;
                OnPropertyChanged();
                LoginUserCommand.ChangeCanExecute();
            }
        }

        public string Password
        {
            get => password;
            set
            {
                password = value;
                OnPropertyChanged();
                LoginUserCommand.ChangeCanExecute();
            }
        }

        public bool KeepLoggedIn
        {
            get => keepLoggedIn;
            set
            {
                keepLoggedIn = value;
                OnPropertyChanged();
            }
        }

        private Task ExecuteForgotEmail()
            => Navigation.PushAsync(App.Resolve<ForgotEmailPage>());

        /// <summary>
        /// Uses the configured help URL when config state and its HelpUrl are present, and the
        /// default otherwise; a false result from the opener shows a fallback error dialog.
        /// </summary>
        private async Task ExecuteNeedAssistance()
        {
            var result =
                await openUrlService.Open(App.ConfigState?.HelpUrl ?? ConfigDefaultValues.HelpUrl);

            if (!result)
            {
                await DialogService.ShowError("It looks like there was an error opening our support link. Please visit www.help-portal.example/support for further help.", "Oops", "Close", null);
            }
        }

        /// <summary>
        /// All three conditions must hold: an empty email or password disables login before the
        /// email format is even checked.
        /// </summary>
        private bool CanExecuteLogin(object arg)
            => !string.IsNullOrEmpty(EmailAddress) && !string.IsNullOrEmpty(Password) &&
               EmailValidationBehavior.ValidateBehavior(EmailAddress);


        /// <summary>
        /// This is async void because it is the Command callback. The finally block hides the
        /// loading indicator whether PerformLogin returns early, completes, or throws.
        /// </summary>
        private async void ExecuteLogin(object obj)
        {
            try
            {
                DialogService.ShowLoading("Loading...");
                await PerformLogin();
            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        private async Task PerformLogin()
        {
            // Key generation runs on a background task so the UI thread stays free; the public key
            // derived from it goes to the server with every login and activation request.
            var userDevicePrivateKey = await Task.Factory.StartNew(global::Common.Crypto.RsaHelper.CreateNewKeyPair);
            var userDevicePublicKey = global::Common.Crypto.RsaHelper.GetPublicKey(userDevicePrivateKey);

            // The previous user state is kept so it can be restored if login fails. Meanwhile the
            // new private key is put in place for the duration of the request.
            var oldState = App.CurrentUserState;
            App.CurrentUserState = new UserState {UserDevicePrivateKey = userDevicePrivateKey};

            var loginResponse = await ValidateAndSendActivationCode(userDevicePublicKey);
            // A null response covers transport errors, server errors and a temporary ban, since
            // ValidateAndSendActivationCode has already shown the message for each case.
            if (loginResponse == null)
            {
                App.CurrentUserState = oldState;
                return;
            }

            // The email is only persisted if the user chose to stay logged in; otherwise the
            // stored email is cleared to null.
            loginSettings.EmailAddress = KeepLoggedIn ? EmailAddress.Trim() : null;

            if (loginResponse.Result.ActivationCodeStatus == ActivationCodeStatus.CodeNotNeeded)
            {
                await SaveAppStatesAndVerifyConfig(loginResponse, userDevicePrivateKey);
                return;
            }

            // Any status other than CodeNotNeeded reaches this point, so the popup is shown. Its
            // actions call back into this class with the same key pair, so a resent or submitted
            // code stays tied to this device key.
            var activationCodePopdown = new ActivationCodePopup("activationCodePopup", "New Device Login")
            {
                SubHeaderText = "It looks like you are logging in from a new device. We have sent an activation code to your email account. Please check your email and enter the 6 digit code below."
            };

            activationCodePopdown.AddPositiveAction("Submit Code", async () =>
                await SubmitActivationCode(userDevicePublicKey, userDevicePrivateKey, activationCodePopdown), false);

            // The result of a resend is discarded. Its only visible effects are the "Code Sent" or
            // banned alerts raised inside ValidateAndSendActivationCode.
            activationCodePopdown.AddNegativeAction("Resend Code",
                async () => await ValidateAndSendActivationCode(userDevicePublicKey, true), false);

            activationCodePopdown.AddDismiss();

            await activationCodePopdown.Show();

        }

        /// <summary>
        /// Returns null for a missing or errored response and for a temporary ban; every other
        /// status is passed back to the caller unchanged.
        /// </summary>
        private async Task<GarviRex.Common.Unified.Compatibility.CommandResultBase<LoginContract>> ValidateAndSendActivationCode(string userDevicePublicKey,
            bool showResentMessage = false)
        {
            var loginResponse = await api.Execute(c => c.Login(new AuthenticateMobileUserContract
            {
                EmailAddress = EmailAddress.Trim(),
                Password = Password.Trim(),
                Device = DeviceInfo.Current,
                PublicKeyXml = userDevicePublicKey
            }), false, true, "Oops");

            if (loginResponse?.HasErrors ?? true)
                return null;

            switch (loginResponse.Result.ActivationCodeStatus)
            {
                case ActivationCodeStatus.TemporarilyBanned:
                    App.Logger.Log("New Device Activation - Temporarily Banned");
                    await DialogService.ShowAlert("Invalid Code", "You have exceeded the number of allowed activation attempts. Please try again in a few hours or contact support.");
                    return null;
                // The "Code Sent" alert appears only on an explicit resend. On the first attempt
                // the popup's own sub-header already explains that a code was emailed.
                case ActivationCodeStatus.CodeSent when showResentMessage:
                    App.Logger.Log("New Device Activation - New Code Sent");
                    await DialogService.ShowAlert("Code Sent", "A new activation code has been sent to your email account. Please enter the 6 digit activation code below.");
                    break;
            }

            return loginResponse;
        }

        /// <summary>
        /// Sends the entered code along with the same trimmed credentials and public key used for
        /// the first login call, then acts on the returned activation status.
        /// </summary>
        private async Task SubmitActivationCode(string userDevicePublicKey, string userDevicePrivateKey, ActivationCodePopup activationCodePopup)
        {
            var loginResponse = await api.Execute(c => c.CompleteLogin(new AuthenticateMobileUserContract
            {
                EmailAddress = EmailAddress.Trim(),
                Password = Password.Trim(),
                Device = DeviceInfo.Current,
                ActivationCode = activationCodePopup.EnteredCode,
                PublicKeyXml = userDevicePublicKey
            }), false, true, "Oops");

            if (loginResponse?.HasErrors ?? true)
                return;

            switch (loginResponse.Result.ActivationCodeStatus)
            {
                // The invalid-code and new-code-needed cases leave the popup open so the user can
                // retry or tap Resend. Only a ban or a success dismisses it.
                case ActivationCodeStatus.SubmittedCodeInvalid:
                    activationCodePopup.ClearText();
                    App.Logger.Log("New Device Activation - Submitted Code Invalid");
                    await DialogService.ShowAlert("Invalid Code", "The provided code is invalid. Please try again.");
                    return;
                case ActivationCodeStatus.TemporarilyBanned:
                    App.Logger.Log("New Device Activation - Temporarily Banned");
                    await DialogService.ShowAlert("Invalid Code", "You have exceeded the number of allowed activation attempts. Please try again in a few hours or contact support.");
                    await activationCodePopup.Dismiss();
                    return;
                case ActivationCodeStatus.NewCodeNeeded:
                    App.Logger.Log("New Device Activation - New Code Needed");
                    await DialogService.ShowAlert("Invalid Code", "This code is no longer valid. Please tap Resend and you will be emailed a new code.");
                    return;
                // Any status not handled above counts as success: the popup closes first, then the
                // session is saved and navigation proceeds.
                default:
                    await activationCodePopup.Dismiss();
                    await SaveAppStatesAndVerifyConfig(loginResponse, userDevicePrivateKey);
                    break;
            }

        }

        /// <summary>
        /// Finishes a successful login by replacing the whole user state with the server-issued API
        /// key and public key. The temporary state set in PerformLogin only held the private key.
        /// </summary>
        private async Task SaveAppStatesAndVerifyConfig(GarviRex.Common.Unified.Compatibility.CommandResultBase<LoginContract> loginResponse, string userDevicePrivateKey)
        {

            LicenseFileHelper.DeleteLicenseFile();

            // This sets the stored KeepLoggedIn flag to true no matter what was chosen on screen.
            // The EmailAddress stored earlier still follows the on-screen choice.
            loginSettings.KeepLoggedIn = true;

            App.CurrentUserState = new UserState
            {
                AcceptedTermsOfUse = true,
                ApiKey = loginResponse.Result.ApiKey,
                EmailAddress = EmailAddress.Trim(),
                UserDevicePrivateKey = userDevicePrivateKey,
                ServerIssuedPublicKey = loginResponse.Result.ServerIssuedPublicKey
            };

            // Tags App Center telemetry with the signed-in email and the device's custom
            // properties.
            Microsoft.AppCenter.AppCenter.SetUserId(App.CurrentUserState.EmailAddress);
            Microsoft.AppCenter.AppCenter.SetCustomProperties(DeviceInfo.CustomProperties);

            // The config sync is awaited before any navigation, so the next page starts with
            // synced configuration.
            await configStateHelper.SyncAppConfig(true);

            App.Logger.Log("Logged In");

            // The autofill manager's Commit is called only on Android.
            if (Device.RuntimePlatform == Device.Android)
            {
                App.Resolve<ICrossAutofillManager>().Commit();
            }

            if (loginSettings.KeepLoggedIn)
            {
                await Navigation.PushAndClearStackAsync(App.Resolve<SetPinPage>());
            }
            else
            {
                await Navigation.PushAndClearStackAsync(App.Resolve<DashboardPage>());
            }
        }



    }
}
