/*
 * Drives the account-registration screen: email, password and confirmation are bound to properties
 * whose setters re-check whether the create command may run. Running it creates a new RSA key
 * pair, installs a temporary user state that holds only the private key, and asks the server to
 * register the account and email an activation code. If that request fails, the previous user
 * state is put back. Otherwise a popup collects the code: submitting it completes registration,
 * and resending repeats the first request with the same public key. On success the state gains the
 * server's API key and public key, app config is synced, and the app moves to PIN setup or the
 * dashboard.
 */
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Authentication;
using GarviRex.Common.Unified.Features.Users;
using GarviRex.Forms.Behaviors;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Dashboard;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Pin;
using GarviRex.Forms.Features.Users;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Forms.Services;
using Refit;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Account
{
    public class CreateAccountViewModel :BaseViewModel
    {
        private readonly ILoginSettings loginSettings;
        private readonly IOpenUrlService openUrlService;
        private readonly IConfigStateHelper configStateHelper;
        /// <summary>
        /// Used for both the Register and CompleteRegistration calls; a null result or one with
        /// HasErrors set is treated as a failure that ends the flow quietly.
        /// </summary>
        private readonly ApiService api;

        public CreateAccountViewModel(ApiService api, ILoginSettings loginSettings, IOpenUrlService openUrlService, IConfigStateHelper configStateHelper)
        {
            this.api = api;
            this.loginSettings = loginSettings;
            this.openUrlService = openUrlService;
            this.configStateHelper = configStateHelper;
            // The can-execute check runs again each time a bound setter calls ChangeCanExecute, so
            // the create button turns on only once the fields pass validation.
            CreateAccountCommand = new Command(ExecuteCreateAccount, CanExecuteCreateAccount);
            NeedsAssistanceCommand = new Command(async () => await ExecuteNeedAssistance());
        }

        public Command CreateAccountCommand { get; }
        public Command NeedsAssistanceCommand { get; }

        private string emailAddress = string.Empty;
        public string EmailAddress
        {
            get { return emailAddress; }
            set
            {
                emailAddress = value;
                OnPropertyChanged(nameof(EmailAddress));
                // Each setter in this group, including the two warning-label ones, raises its
                // change notification and then refreshes the create command's enabled state.
                CreateAccountCommand.ChangeCanExecute();
            }
        }

        private string password = string.Empty;
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                OnPropertyChanged(nameof(Password));
                CreateAccountCommand.ChangeCanExecute();
            }
        }

        private string confirmPassword = string.Empty;
        public string ConfirmPassword
        {
            get { return confirmPassword; }
            set
            {
                confirmPassword = value;
                OnPropertyChanged(nameof(ConfirmPassword));
                CreateAccountCommand.ChangeCanExecute();
            }
        }

        private string warningLabelText = string.Empty;
        public string WarningLabelText
        {
            get { return warningLabelText; }
            set
            {
                warningLabelText = value;
                OnPropertyChanged(nameof(WarningLabelText));
                CreateAccountCommand.ChangeCanExecute();
            }
        }

        private bool warningLabelVisible;
        public bool WarningLabelVisible
        {
            get { return warningLabelVisible; }
            set
            {
                warningLabelVisible = value;
                OnPropertyChanged(nameof(WarningLabelVisible));
                CreateAccountCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Email and password must pass their validation behaviors, and the confirmation must match
        /// the password exactly, case included; "Abc1!" against "abc1!" keeps the button off. The
        /// untrimmed values are compared here, while the requests below send trimmed ones.
        /// </summary>
        private bool CanExecuteCreateAccount(object vm)
        {
            var emailIsValid = EmailValidationBehavior.ValidateBehavior(EmailAddress);
            var passwordIsValid = PasswordValidationBehavior.ValidateBehavior(Password);
            var passwordMatches = Password.Equals(ConfirmPassword);
            return emailIsValid && passwordIsValid && passwordMatches;
        }

        /// <summary>
        /// Must be void to fit the Command action. The finally block hides the loading indicator
        /// even when RegisterAccount throws.
        /// </summary>
        private async void ExecuteCreateAccount(object obj)
        {
            try
            {
                DialogService.ShowLoading("Loading...");
                await RegisterAccount();

            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        private async Task ExecuteNeedAssistance()
        { 
            // When no config state is loaded, the null-conditional passes null as the URL. A false
            // result shows the fallback error dialog.
            var suppportLinkOpenedsuccessfully = await openUrlService.Open(App.ConfigState?.HelpUrl);
            if (!suppportLinkOpenedsuccessfully)
            {
                await DialogService.ShowError($"It looks like there was an error opening our support link. Please visit www.mobile-id.example/support for further help.", "Oops", "Close");
            }
        }

        private async Task RegisterAccount()
        {
            // Key-pair creation is queued as its own task with Task.Factory.StartNew and awaited;
            // the public key is then derived from the private key.
            var userDevicePrivateKey = await Task.Factory.StartNew(global::Common.Crypto.RsaHelper.CreateNewKeyPair);
            var userDevicePublicKey = global::Common.Crypto.RsaHelper.GetPublicKey(userDevicePrivateKey);

            // The current state is kept so it can be restored on failure. It is also the object
            // that SaveUserStateAndSubmitTermsAcceptance later fills in.
            var oldState = App.CurrentUserState;
            // The new state, holding only the private key, is current while the Register request
            // runs.
            App.CurrentUserState = new UserState { UserDevicePrivateKey = userDevicePrivateKey };

            var codeSendResponse = await ValidateAndSendActivationCode(userDevicePublicKey);
            // Null covers three cases: a missing response, a response with errors, and a temporary
            // ban.
            if (codeSendResponse == null)
            {
                App.CurrentUserState = oldState;
                return;
            }

            var activationCodePopup = new ActivationCodePopup("activationCodePopup", "Activation Code Sent")
            {
                SubHeaderText = "Please check your email and enter the 6 digit activation code below."
            };

            // Submitting closes over the key pair, oldState and the popup, so a successful
            // completion writes into that same oldState object.
            activationCodePopup.AddPositiveAction("Submit Code", async () => await CompleteRegistration(userDevicePrivateKey, userDevicePublicKey, oldState, activationCodePopup), false);
            // Resend calls Register again with the same public key and shows the "Code Sent"
            // alert. Its returned result is ignored.
            activationCodePopup.AddNegativeAction("Resend Code", async () => await ValidateAndSendActivationCode(userDevicePublicKey, true), false);
            activationCodePopup.AddDismiss();
            await activationCodePopup.Show(true);
        }

        /// <summary>
        /// Returns null on error or a temporary ban; otherwise returns the response. The resend
        /// alert appears only when showResentMessage is true and the status is CodeSent.
        /// </summary>
        private async Task<CommandResultBase<ActivationCodeStatus>> ValidateAndSendActivationCode(string userDevicePublicKey, bool showResentMessage = false)
        {
            var response = await api.Execute(client => client.Register(new CreateMobileUserAccountContract
            {
                EmailAddress = EmailAddress.Trim(),
                Password = Password.Trim(),
                ConfirmPassword = ConfirmPassword.Trim(),
                Device = DeviceInfo.Current,
                PublicKeyXml = userDevicePublicKey
            }));

            // The null-coalescing true makes a null response count as an error.
            if (response?.HasErrors ?? true)
            {
                return default;
            }

            // Invalid Code
            if (response.Result == ActivationCodeStatus.TemporarilyBanned)
            {
                App.Logger.Log("New Account Activation - Temporarily Banned");
                await DialogService.ShowAlert("Invalid Code", "You have exceeded the number of allowed activation attempts. Please try again in a few hours or contact support.");
                return default;
            }

            else if (showResentMessage && response.Result == ActivationCodeStatus.CodeSent)
            {
                App.Logger.Log("New Account Activation - New Code Sent");
                await DialogService.ShowAlert("Code Sent", "A new activation code has been sent to your email account. Please enter the 6 digit activation code below.");
            }

            return response;
        }

        /// <summary>
        /// userState is the same object as oldState, so the earlier state is changed in place and
        /// then made current again. The email is stored without trimming, both here and in the
        /// login settings.
        /// </summary>
        private async Task SaveUserStateAndSubmitTermsAcceptance(CommandResultBase<LoginContract> completeRegistrationResponse, string userDevicePrivateKey, UserState oldState)
        {
            var userState = oldState;
            userState.AcceptedTermsOfUse = true;
            userState.ApiKey = completeRegistrationResponse.Result.ApiKey;
            userState.UserDevicePrivateKey = userDevicePrivateKey;
            userState.ServerIssuedPublicKey = completeRegistrationResponse.Result.ServerIssuedPublicKey;
            userState.EmailAddress = EmailAddress;
            App.CurrentUserState = userState;

            loginSettings.EmailAddress = EmailAddress;
        }

        /// <summary>
        /// Sends the same trimmed fields as Register plus the code typed into the popup, then
        /// branches on the returned activation status.
        /// </summary>
        private async Task CompleteRegistration(string userDevicePrivateKey, string userDevicePublicKey, UserState oldState, ActivationCodePopup activationCodePopup)
        {
            var response = await api.Execute(client => client.CompleteRegistration(new CreateMobileUserAccountContract
            {
                EmailAddress = EmailAddress.Trim(),
                Password = Password.Trim(),
                ConfirmPassword = ConfirmPassword.Trim(),
                Device = DeviceInfo.Current,
                ActivationCode = activationCodePopup.EnteredCode,
                PublicKeyXml = userDevicePublicKey
            }));

            // Null or error responses return without any message, and the popup stays open.
            if (response?.HasErrors ?? true)
            {
                return;
            }

            // For an invalid code the text is cleared and the popup stays open, so the user can
            // type the code again.
            if (response.Result.ActivationCodeStatus == ActivationCodeStatus.SubmittedCodeInvalid)
            {
                // User was prompted of invalid code
                activationCodePopup.ClearText();

                App.Logger.Log("New Account Activation - Submitted Code Invalid");
                await DialogService.ShowAlert("Invalid Code", "The provided code is invalid. Please try again.");
            }

            else if (response.Result.ActivationCodeStatus == ActivationCodeStatus.TemporarilyBanned)
            {
                App.Logger.Log("New Account Activation - Temporarily Banned");
                await DialogService.ShowAlert("Invalid Code", "You have exceeded the number of allowed activation attempts. Please try again in a few hours or contact support.");
                // A ban is the only failure status that closes the popup.
                await activationCodePopup.Dismiss();
            }

            // Invalid Code
            else if (response.Result.ActivationCodeStatus == ActivationCodeStatus.NewCodeNeeded)
            {
                App.Logger.Log("New Account Activation - New Code Needed");
                // The popup stays open here, so the user can tap Resend to get a new code.
                await DialogService.ShowAlert("Invalid Code", "This code is no longer valid. Please tap Resend and you will be emailed a new code.");
            }
            else
            {
                // User activated the code
                await SaveUserStateAndSubmitTermsAcceptance(response, userDevicePrivateKey, oldState);

                // API Key is now populated, allow calls to succeed
                await activationCodePopup.Dismiss();
                App.Logger.Log("Created Account");
                // Runs after the state holds the API key, so the config sync uses the newly
                // registered account.
                await configStateHelper.SyncAppConfig(true);

                // Both branches use PushAndClearStackAsync: PIN setup when the user chose to stay
                // logged in, otherwise the dashboard.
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
}
