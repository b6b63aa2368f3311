/*
 * Backs a change-password form. Three bound text properties each raise change notification and
 * re-check whether the command may run. The command may run only when all three fields are filled,
 * the new and confirmation values pass the password validation behavior, and the two values match.
 * Running it sends the trimmed values to the API. On a result without errors it clears the form,
 * logs the change, shows a success dialog and then logs the user out.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Network;
using GarviRex.Common.Unified.Features.Authentication;
using Refit;
using System;
using Xamarin.Forms;
using System.Linq.Expressions;
using GarviRex.Forms.Behaviors;
using GarviRex.Forms.Helpers;

namespace GarviRex.Forms.Features.Account
{
    public class ChangePasswordPageViewModel : BaseViewModel
    {
        private readonly ApiService apiService;
        private string oldPassword = string.Empty;
        private string newPassword = string.Empty;
        private string confirmPassword = string.Empty;

        public ChangePasswordPageViewModel(ApiService apiService)
        {
            this.apiService = apiService;
            ChangePasswordCommand = new Command(ExecuteChangePassword, CanExecuteChangePassword);
        }

        public Command ChangePasswordCommand { get; private set; }

        public string OldPassword
        {
            get => oldPassword;
            set
            {
                oldPassword = value;
                OnPropertyChanged(nameof(OldPassword));
                // ChangeCanExecute raises CanExecuteChanged, so bound controls re-query
                // CanExecuteChangePassword after every edit.
                ChangePasswordCommand.ChangeCanExecute();
            }
        }

        public string NewPassword
        {
            get => newPassword;
            set
            {
                newPassword = value;
                OnPropertyChanged(nameof(NewPassword));
                ChangePasswordCommand.ChangeCanExecute();
            }
        }

        public string ConfirmPassword
        {
            get => confirmPassword;
            set
            {
                confirmPassword = value;
                OnPropertyChanged(nameof(ConfirmPassword));
                ChangePasswordCommand.ChangeCanExecute();
            }
        }

        bool CanExecuteChangePassword(object vm)
        {
            // The match check is case-sensitive and runs on untrimmed text, so "Pass1" and "pass1"
            // fail; trimming happens only when the request is built.
            return !string.IsNullOrEmpty(OldPassword) &&
                !string.IsNullOrEmpty(NewPassword) &&
                PasswordValidationBehavior.ValidateBehavior(NewPassword) &&
                !string.IsNullOrEmpty(ConfirmPassword) &&
                PasswordValidationBehavior.ValidateBehavior(ConfirmPassword) && NewPassword.Equals(ConfirmPassword);
        }

        async void ExecuteChangePassword(object obj)
        {
            var validation = await apiService.Execute(c => c.ChangePassword(new ChangePasswordContract
            {
                OldPassword = oldPassword.Trim(),
                NewPassword = newPassword.Trim(),
                ConfirmPassword = confirmPassword.Trim()
            }), true, true, "Oops");
            // A null result counts as failure through ?? true, so the fields keep their text and
            // no logout happens.
            if (validation?.HasErrors ?? true) return;

            // Clearing through the properties rather than the fields raises notifications and
            // disables the command again.
            OldPassword = string.Empty;
            NewPassword = string.Empty;
            ConfirmPassword = string.Empty;
            App.Logger.Log($"Changed Password");

            await DialogService.ShowSuccess("Your password has been successfully changed. You will now be automatically logged out. Please login with your new password to continue.", "Password Changed");
            // Logout starts only after the success dialog's task completes.
            await App.Logout();
        }
    }
}
