/*
 * Runs a two-step e-mail change. The command first sends the trimmed new address and current
 * password so that a code is mailed. A popup then collects the code, and a second call sends the
 * same values with that code. Both calls read the bound properties, so the address and password
 * must not change between the steps. On success the user state and any remembered login address
 * take the new address, and the page is popped.
 */
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Authentication;
using GarviRex.Forms.Behaviors;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Account
{
    /// <summary>
    /// Changes the account's e-mail address: the server mails a code to the new address, and the
    /// change is completed once that code is entered.
    /// </summary>
    public class ChangeEmailPageViewModel : BaseViewModel
    {
        private readonly ApiService apiService;
        private readonly ILoginSettings loginSettings;
        private string emailAddress = string.Empty;
        private string password = string.Empty;

        public ChangeEmailPageViewModel(ApiService apiService, ILoginSettings loginSettings)
        {
            this.apiService = apiService;
            this.loginSettings = loginSettings;
            // The EmailAddress and Password setters call ChangeCanExecute, so the button's enabled
            // state follows every edit.
            ChangeEmailCommand = new Command(ExecuteChangeEmail, CanExecuteChangeEmail);
        }

        public Command ChangeEmailCommand { get; }

        /// <summary>
        /// Null when there is no current user state; then any other valid address counts as a
        /// change.
        /// </summary>
        public string CurrentEmailAddress => App.CurrentUserState?.EmailAddress;

        public string EmailAddress
        {
            get => emailAddress;
            set
            {
                emailAddress = value;
                OnPropertyChanged(nameof(EmailAddress));
                ChangeEmailCommand.ChangeCanExecute();
            }
        }

        public string Password
        {
            get => password;
            set
            {
                password = value;
                OnPropertyChanged(nameof(Password));
                ChangeEmailCommand.ChangeCanExecute();
            }
        }

        bool CanExecuteChangeEmail(object arg)
            => !string.IsNullOrEmpty(EmailAddress) && !string.IsNullOrEmpty(Password) &&
               EmailValidationBehavior.ValidateBehavior(EmailAddress) &&
               EmailAddress.Trim() != CurrentEmailAddress;

        /// <summary>
        /// Declared async void because Command takes a callback that returns nothing. The popup
        /// opens only when the code request returned a response, which means no error and no ban.
        /// </summary>
        async void ExecuteChangeEmail(object obj)
        {
            var response = await SendActivationCode();
            if (response == null)
                return;

            var activationCodePopup = new ActivationCodePopup("activationCodePopup", "Verify New Email")
            {
                SubHeaderText = "We have sent an activation code to your new email address. Please check your email and enter the 6 digit code below."
            };
            activationCodePopup.AddPositiveAction("Submit Code", async () => await SubmitActivationCode(activationCodePopup), false);
            // Resending repeats the same request with the confirmation alert turned on; its
            // returned response is discarded.
            activationCodePopup.AddNegativeAction("Resend Code", async () => await SendActivationCode(true), false);
            activationCodePopup.AddDismiss();

            await activationCodePopup.Show();
        }

        /// <summary>
        /// Returns null after an error, a missing response, or a temporary ban, and shows an alert
        /// for the ban. Otherwise it returns the response, showing the "Code Sent" alert first when
        /// asked.
        /// </summary>
        async Task<CommandResultBase<ActivationCodeStatus>> SendActivationCode(bool showResentMessage = false)
        {
            var response = await apiService.Execute(c => c.VerifyNewEmailAddress(new ChangeEmailAddressContract
            {
                EmailAddress = EmailAddress.Trim(),
                CurrentPassword = Password.Trim(),
                Device = DeviceInfo.Current
            }), true, true, "Oops");

            // A null response counts as an error through the "?? true".
            if (response?.HasErrors ?? true)
                return null;

            if (response.Result == ActivationCodeStatus.TemporarilyBanned)
            {
                App.Logger.Log("Change Email Activation - Temporarily Banned");
                await DialogService.ShowAlert("Invalid Code", "You have exceeded the number of allowed activation attempts. Please try again in a few hours or contact support.");
                return null;
            }

            if (showResentMessage)
            {
                await DialogService.ShowAlert("Code Sent", "A new activation code has been sent to your new email address. Please enter the 6 digit activation code below.");
            }

            return response;
        }

        async Task SubmitActivationCode(ActivationCodePopup activationCodePopup)
        {
            var response = await apiService.Execute(c => c.CompleteChangeEmailAddress(new ChangeEmailAddressContract
            {
                EmailAddress = EmailAddress.Trim(),
                CurrentPassword = Password.Trim(),
                Device = DeviceInfo.Current,
                ActivationCode = activationCodePopup.EnteredCode
            }), true, true, "Oops");

            if (response?.HasErrors ?? true)
                return;

            // Each listed status shows an alert and returns without completing the change. Only a
            // ban also closes the popup, and an invalid code clears the entered text for another
            // try. Every other status falls through as success.
            switch (response.Result)
            {
                case ActivationCodeStatus.SubmittedCodeInvalid:
                    activationCodePopup.ClearText();
                    await DialogService.ShowAlert("Invalid Code", "The provided code is invalid. Please try again.");
                    return;
                case ActivationCodeStatus.TemporarilyBanned:
                    await DialogService.ShowAlert("Invalid Code", "You have exceeded the number of allowed activation attempts. Please try again in a few hours or contact support.");
                    await activationCodePopup.Dismiss();
                    return;
                case ActivationCodeStatus.NewCodeNeeded:
                    await DialogService.ShowAlert("Invalid Code", "This code is no longer valid. Please tap Resend and you will be emailed a new code.");
                    return;
            }

            await activationCodePopup.Dismiss();

            // Assigning the state back runs the App.CurrentUserState setter with the changed
            // address.
            var userState = App.CurrentUserState;
            userState.EmailAddress = EmailAddress.Trim();
            App.CurrentUserState = userState;

            // A remembered login address follows the change.
            if (!string.IsNullOrEmpty(loginSettings.EmailAddress))
            {
                loginSettings.EmailAddress = userState.EmailAddress;
            }

            App.Logger.Log("Changed Email");
            await DialogService.ShowSuccess("Your email address has been successfully changed.", "Email Changed");
            // Runs once the success dialog's task has completed and leaves the change-email page.
            await Navigation.PopAsync();
        }
    }
}
