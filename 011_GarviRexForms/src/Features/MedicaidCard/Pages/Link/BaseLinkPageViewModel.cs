/*
 * Backs the shared form for linking a Medicaid card, with first name, last name, date of birth and
 * either an SSN or a CCN. Each input setter raises a change and re-queries NextCommand, which this
 * class never creates, so a subclass must assign it before any input is set. On leaving a field,
 * its unfocused command runs the matching Validate method, which may set an error message, and
 * then stores the inverted result in the HasError flag. CanExecuteNext applies the looser rule
 * that gates moving on.
 */
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.TelvaNex.Helpers;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.MedicaidCard.Services;
using GarviRex.Forms.Features.MedicaidCard.Shared;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
namespace GarviRex.Forms.Features.MedicaidCard.Pages.Link
{
	public class BaseLinkPageViewModel : BaseMedicaidCardViewModel
	{
		private bool firstNameHasError;

		private bool lastNameHasError;

		private bool dateOfBirthHasError;

		private bool ssnHasError;

		private bool ccnHasError;

		private bool showSSN;

		private bool showCCN;

		private string firstName = string.Empty;

		private string lastName = string.Empty;

		private string dateOfBirth = string.Empty;

		private string ssn = string.Empty;

		private string ccn = string.Empty;

		private string firstNameErrorMessage = string.Empty;

		private string lastNameErrorMessage = string.Empty;

		private string dateOfBirthErrorMessage = string.Empty;

		private string ssnErrorMessage = string.Empty;

		private string ccnErrorMessage = string.Empty;

		public IAsyncCommand NextCommand { get; set; }

		public IAsyncCommand CancelCommand { get; set; }

		public Command FirstNameUnfocusedCommand { get; }

		public Command LastNameUnfocusedCommand { get; }

		public Command DateOfBirthUnfocusedCommand { get; }

		public Command SSNUnfocusedCommand { get; }

		public Command CCNUnfocusedCommand { get; }

		public string FirstName
		{
			get
			{
				return firstName;
			}
			set
			{
				// Calls NextCommand with no null check, so it must already be assigned when this
				// setter first runs.
				firstName = value;
				OnPropertyChanged("FirstName");
				NextCommand.RaiseCanExecuteChanged();
			}
		}

		public string LastName
		{
			get
			{
				return lastName;
			}
			set
			{
				lastName = value;
				OnPropertyChanged("LastName");
				NextCommand.RaiseCanExecuteChanged();
			}
		}

		public string DateOfBirth
		{
			get
			{
				return dateOfBirth;
			}
			set
			{
				dateOfBirth = value;
				OnPropertyChanged("DateOfBirth");
				NextCommand.RaiseCanExecuteChanged();
			}
		}

		public string SSN
		{
			get
			{
				return ssn;
			}
			set
			{
				ssn = value;
				OnPropertyChanged("SSN");
				NextCommand.RaiseCanExecuteChanged();
			}
		}

		public string CCN
		{
			get
			{
				return ccn;
			}
			set
			{
				ccn = value;
				OnPropertyChanged("CCN");
				NextCommand.RaiseCanExecuteChanged();
			}
		}

		public string FirstNameErrorMessage
		{
			get
			{
				return firstNameErrorMessage;
			}
			set
			{
				// Only the backing field changes here, so no FirstNameHasError change is raised;
				// ExecuteFirstNameUnfocused sets the property afterwards, which does notify.
				firstNameHasError = !string.IsNullOrEmpty(value);
				firstNameErrorMessage = value;
				OnPropertyChanged("FirstNameErrorMessage");
			}
		}

		public string LastNameErrorMessage
		{
			get
			{
				return lastNameErrorMessage;
			}
			set
			{
				lastNameHasError = !string.IsNullOrEmpty(value);
				lastNameErrorMessage = value;
				OnPropertyChanged("LastNameErrorMessage");
			}
		}

		public string DateOfBirthErrorMessage
		{
			get
			{
				return dateOfBirthErrorMessage;
			}
			set
			{
				dateOfBirthHasError = !string.IsNullOrEmpty(value);
				dateOfBirthErrorMessage = value;
				OnPropertyChanged("DateOfBirthErrorMessage");
			}
		}

		public string SSNErrorMessage
		{
			get
			{
				return ssnErrorMessage;
			}
			set
			{
				// Unlike the name and birth date setters, this goes through the property, so the
				// flag's change is raised right away.
				SSNHasError = !string.IsNullOrEmpty(value);
				ssnErrorMessage = value;
				OnPropertyChanged("SSNErrorMessage");
			}
		}

		public string CCNErrorMessage
		{
			get
			{
				return ccnErrorMessage;
			}
			set
			{
				CCNHasError = !string.IsNullOrEmpty(value);
				ccnErrorMessage = value;
				OnPropertyChanged("CCNErrorMessage");
			}
		}

		public bool FirstNameHasError
		{
			get
			{
				return firstNameHasError;
			}
			set
			{
				firstNameHasError = value;
				OnPropertyChanged("FirstNameHasError");
			}
		}

		public bool LastNameHasError
		{
			get
			{
				return lastNameHasError;
			}
			set
			{
				lastNameHasError = value;
				OnPropertyChanged("LastNameHasError");
			}
		}

		public bool DateOfBirthHasError
		{
			get
			{
				return dateOfBirthHasError;
			}
			set
			{
				dateOfBirthHasError = value;
				OnPropertyChanged("DateOfBirthHasError");
			}
		}

		public bool SSNHasError
		{
			get
			{
				return ssnHasError;
			}
			set
			{
				ssnHasError = value;
				OnPropertyChanged("SSNHasError");
			}
		}

		public bool CCNHasError
		{
			get
			{
				return ccnHasError;
			}
			set
			{
				ccnHasError = value;
				OnPropertyChanged("CCNHasError");
			}
		}

		public bool ShowSSNInput
		{
			get
			{
				return showSSN;
			}
			set
			{
				// Setting SSN visibility always flips CCN visibility to the opposite, so one of
				// the two inputs shows; setting ShowCCNInput alone leaves showSSN unchanged.
				showSSN = value;
				ShowCCNInput = !value;
				OnPropertyChanged("ShowSSNInput");
			}
		}

		public bool ShowCCNInput
		{
			get
			{
				return showCCN;
			}
			set
			{
				showCCN = value;
				OnPropertyChanged("ShowCCNInput");
			}
		}

		public BaseLinkPageViewModel(IMedicaidCardService MedicaidCardService, ICredentialCacheService cacheService)
			: base(MedicaidCardService, cacheService)
		{
			CancelCommand = new AsyncCommand(ExecuteCancelCommand);
			FirstNameUnfocusedCommand = new Command(ExecuteFirstNameUnfocused);
			LastNameUnfocusedCommand = new Command(ExecuteLastNameUnfocused);
			DateOfBirthUnfocusedCommand = new Command(ExecuteDateOfBirthUnfocused);
			SSNUnfocusedCommand = new Command(ExecuteSSNUnfocused);
			CCNUnfocusedCommand = new Command(ExecuteCCNUnfocused);
			// Backing fields are set directly, so no change is raised: the SSN input starts
			// visible and the CCN input hidden.
			showSSN = true;
			showCCN = false;
		}

		/// <summary>
		/// True only when both names are non-empty and the birth date passes IsValidDateOfBirth;
		/// then a valid SSN is enough, and otherwise the result comes from IsValidCCN on ccn.
		/// </summary>
		public bool CanExecuteNext()
		{
			if (!string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(LastName) && MedicaidCardValidation.IsValidDateOfBirth(DateOfBirth))
			{
				if (!MedicaidCardValidation.IsValidSSN(SSN))
				{
					// Only reached when the SSN is not valid, so a valid CCN stands in for it.
					return MedicaidCardValidation.IsValidCCN(ccn);
				}
				return true;
			}
			return false;
		}

		private async Task ExecuteCancelCommand()
		{
			await base.Navigation.PopPageSafely();
		}

		private bool ValidateFirstName()
		{
			// Empty or null fails; any other text passes, and on success the error message is left
			// as it is.
			if (string.IsNullOrEmpty(FirstName))
			{
				FirstNameErrorMessage = "First name must be provided";
				return false;
			}
			return true;
		}

		private bool ValidateLastName()
		{
			if (string.IsNullOrEmpty(LastName))
			{
				LastNameErrorMessage = "Last name must be provided";
				return false;
			}
			return true;
		}

		private bool ValidateDateOfBirth()
		{
			// An empty date gets its own message before the format check runs, so the user is told
			// it is missing rather than malformed.
			if (string.IsNullOrEmpty(DateOfBirth))
			{
				DateOfBirthErrorMessage = "Date of birth must be provided";
				return false;
			}
			if (!MedicaidCardValidation.IsValidDateOfBirth(DateOfBirth))
			{
				DateOfBirthErrorMessage = "Date of birth must be valid and in MM/DD/YYYY format";
				return false;
			}
			return true;
		}

		private bool ValidateSSN()
		{
			// SSN is optional here: an empty value passes, and only a non-empty value that fails
			// IsValidSSN is flagged.
			if (!string.IsNullOrEmpty(SSN) && !MedicaidCardValidation.IsValidSSN(SSN))
			{
				SSNErrorMessage = "Social Security number must be in the format 000-00-0000.";
				return false;
			}
			return true;
		}

		private bool ValidateCCN()
		{
			// Only length is checked, so a 15-character value fails while any 16-character value
			// passes; empty passes as optional.
			if (!string.IsNullOrEmpty(ccn) && ccn.Length != 16)
			{
				CCNErrorMessage = "Medicaid CCN must be 16 characters.";
				return false;
			}
			return true;
		}

		private void ExecuteFirstNameUnfocused(object obj)
		{
			// The validator returns true on success, so it is inverted to give the error flag.
			FirstNameHasError = !ValidateFirstName();
		}

		private void ExecuteLastNameUnfocused(object obj)
		{
			LastNameHasError = !ValidateLastName();
		}

		private void ExecuteDateOfBirthUnfocused(object obj)
		{
			DateOfBirthHasError = !ValidateDateOfBirth();
		}

		private void ExecuteSSNUnfocused(object obj)
		{
			SSNHasError = !ValidateSSN();
		}

		private void ExecuteCCNUnfocused(object obj)
		{
			CCNHasError = !ValidateCCN();
		}
	}
}
