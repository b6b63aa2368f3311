/*
 * Backs a form that requests a password reset email for an entered address. Setting EmailAddress
 * re-checks ForgotPasswordCommand, which runs only for a non-empty address that passes email
 * validation. It then calls ApiService and, on a non-null, error-free result, shows a success
 * dialog that pops the page.
 */
using GarviRex.Forms.Behaviors;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Account
{
	public class ForgotPasswordViewModel : BaseViewModel
	{
		readonly ApiService apiService;

		public ForgotPasswordViewModel(ApiService apiService)
		{
			this.apiService = apiService;

			ForgotPasswordCommand = new Command(
				ExecuteForgotPassword,
				CanExecuteForgotPassword);
		}

		public Command ForgotPasswordCommand { get; private set; }

		string emailAddress = string.Empty;
		public string EmailAddress
		{
			get => emailAddress;
			set
			{
				emailAddress = value;
				OnPropertyChanged(nameof(EmailAddress));
				ForgotPasswordCommand.ChangeCanExecute();
			}
		}

		bool CanExecuteForgotPassword(object vm)
		{
			return
				!string.IsNullOrEmpty(EmailAddress) &&
				EmailValidationBehavior.ValidateBehavior(EmailAddress);
		}

		async void ExecuteForgotPassword(object obj)
		{
			// The address is trimmed for the request and for the message, but EmailAddress itself
			// keeps the raw text.
			var result = await apiService.Execute(c => c.ForgotPassword(emailAddress.Trim()), true, true, "Oops");

			if (result?.HasErrors ?? true)
			{
				return;
			}

			App.Logger.Log("Forgot Password", null);

			DialogService.ShowSuccess($"You'll receive an email with a password reset link shortly if the provided email address ({emailAddress.Trim()}) has an GarviRex account.",
				"Success",
				async () => await Navigation.PopAsync());
		}
	}
}
