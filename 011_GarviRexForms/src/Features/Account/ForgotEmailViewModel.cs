/*
 * Backs a form that looks up an account's email address from name and driver license details. Each
 * input setter raises its change notice and asks ForgotEmailCommand to re-check
 * CanExecuteForgotEmail, so the command turns on only once the required fields pass. Running the
 * command sends trimmed values through ApiService, and a non-error result shows the found address
 * in a success dialog that pops the page when dismissed.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Forms.Behaviors;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Common.Unified.Features.Licenses;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Account
{
	public class ForgotEmailViewModel : BaseViewModel
	{
		readonly ApiService apiService;

		public ForgotEmailViewModel(ApiService apiService)
		{
			this.apiService = apiService;

			ForgotEmailCommand = new Command(
				async () => await ExecuteForgotEmail(),
				CanExecuteForgotEmail);

			AuditHelpCommand = new Command(async () => await ExecuteAuditHelp());
			FocusCommand = new Command<object>(ExecuteFocus);

		}

		/// <summary>
		/// Defaults to false and is only set around the API call in ExecuteForgotEmail; it is
		/// separate from the command's CanExecute.
		/// </summary>
		bool buttonEnabled;
		/// <summary>
		/// All text fields start empty rather than null, so the Trim calls in ExecuteForgotEmail
		/// work for fields the user never touched.
		/// </summary>
		string firstName = string.Empty;
		string middleName = string.Empty;
		string lastName = string.Empty;
		string suffix = string.Empty;
		string driverLicenseNumber = string.Empty;
		string auditNumber = string.Empty;

		public Command ForgotEmailCommand { get; }
		public ICommand AuditHelpCommand { get; }
		public ICommand FocusCommand { get; }

		public string FirstName
		{
			get => firstName;
			set
			{
				firstName = value;
				OnPropertyChanged(nameof(FirstName));
				ForgotEmailCommand.ChangeCanExecute();
			}
		}

		/// <summary>
		/// CanExecuteForgotEmail does not require the middle name or the suffix, yet their setters
		/// still refresh the command like the rest.
		/// </summary>
		public string MiddleName
		{
			get => middleName;
			set
			{
				middleName = value;
				OnPropertyChanged(nameof(MiddleName));
				ForgotEmailCommand.ChangeCanExecute();
			}
		}

		public string LastName
		{
			get => lastName;
			set
			{
				lastName = value;
				OnPropertyChanged(nameof(LastName));
				ForgotEmailCommand.ChangeCanExecute();
			}
		}

		public string Suffix
		{
			get => suffix;
			set
			{
				suffix = value;
				OnPropertyChanged(nameof(Suffix));
				ForgotEmailCommand.ChangeCanExecute();
			}
		}

		public string DriverLicenseNumber
		{
			get => driverLicenseNumber;
			set
			{
				driverLicenseNumber = value;
				OnPropertyChanged(nameof(DriverLicenseNumber));
				ForgotEmailCommand.ChangeCanExecute();
			}
		}

		public string AuditNumber
		{
			get => auditNumber;
			set
			{
				auditNumber = value;
				OnPropertyChanged(nameof(AuditNumber));
				ForgotEmailCommand.ChangeCanExecute();
			}
		}

		public bool ButtonEnabled
		{
			get => buttonEnabled;
			set
			{
				buttonEnabled = value;
				OnPropertyChanged(nameof(ButtonEnabled));
			}
		}

		/// <summary>
		/// First and last name only need to be non-empty, so whitespace-only names pass here and
		/// become empty after the Trim at submit. The license and audit numbers must pass their
		/// validation behaviors.
		/// </summary>
		bool CanExecuteForgotEmail()
		{
			return
				!string.IsNullOrEmpty(FirstName) &&
				!string.IsNullOrEmpty(LastName) &&
				LicenseNumberValidationBehavior.ValidateBehavior(DriverLicenseNumber) &&
				AuditNumberValidationBehavior.ValidateBehavior(AuditNumber);
		}

		async Task ExecuteForgotEmail()
		{
			ButtonEnabled = false;
			var result = await apiService.Execute(c => c.ForgotEmail(new ValidatableLicenseContract
			{
				FirstName = FirstName.Trim(),
				MiddleName = MiddleName.Trim(),
				LastName = LastName.Trim(),
				Suffix = Suffix.Trim(),
				DriverLicenseNumber = DriverLicenseNumber.Trim(),
				AuditNumber = AuditNumber.Trim()
			}), true, true, "Oops");

			ButtonEnabled = true;

			// A null result counts as failure through ?? true, so both null and error results skip
			// the log and the dialog.
			if (result?.HasErrors ?? true)
			{
				return;
			}

			App.Logger.Log("Forgot Email", null);

			DialogService.ShowSuccess($"Account found with the email address: {result.Result}. You may log in with this account or follow the link in the email we just sent to reset your password.", "Success", async () => await Navigation.PopAsync());
		}

		async Task ExecuteAuditHelp()
		{
			var auditNumberPopup = new Popup("auditNumberPopup", "Audit Number Help")
			{
				IsLargePopup = true
			};

			auditNumberPopup.AddText("The Audit Number is a four digit number typically located near your descriptive details (eye color, height, etc.). See example below.", false);
			auditNumberPopup.AddImage("auditNumberHelp");
			auditNumberPopup.AddDismiss();
			await auditNumberPopup.Show();
		}

		void ExecuteFocus(object obj)
		{
			// Focus only moves on iOS and only when the parameter is a VisualElement; in any other
			// case nothing happens.
			if (obj is VisualElement element && Device.RuntimePlatform == Device.iOS)
			{
				element.Focus();
			}
		}
	}
}
