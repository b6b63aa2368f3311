/*
 * Collects a dependent's name, suffix, ZIP code and birth date through bindable properties and
 * provisions a health card for that dependent, using the license holder's details from
 * App.LicenseState as guardian. Each input setter stores its value and then re-queries AddCommand,
 * so the command stays disabled until CanExecuteAdd passes. The unfocus commands set the warning
 * flags from the same validators that gate the command. When provisioning reports the card as
 * found, the page navigates away; a null result or any other response type leaves the user on this
 * page.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.HealthCard.Domain;
using GarviRex.Forms.Features.HealthCard.Pages.HealthCards;
using GarviRex.Forms.Features.HealthCard.Services;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.HealthCards;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.HealthCard.Pages.Dependent
{
    public class AddHealthCardDependentPageViewModel : HealthCardBaseViewModel
    {
        /// <summary>
        /// The warning flags are set only by the unfocus handlers, not on each keystroke.
        /// </summary>
        private bool hasZipCodeWarning;
        private bool hasDateOfBirthWarning;
        /// <summary>
        /// The fields start as empty strings so the validators can read Length and parse them
        /// before the user types anything.
        /// </summary>
        private string firstName = string.Empty;
        private string lastName = string.Empty;
        private string suffix = string.Empty;
        private string zipCode = string.Empty;
        private string dateOfBirth = string.Empty;

        public AddHealthCardDependentPageViewModel(IHealthCardService healthCardService) : base(healthCardService)
        {
            // CanExecuteAdd is re-evaluated whenever a setter calls ChangeCanExecute.
            AddCommand = new Command(async (obj) => await ExecuteAddCommand(obj), CanExecuteAdd);
            DateOfBirthUnfocusedCommand = new Command(HandleDateOfBirthUnfocused);
            SuffixUnfocusedCommand = new Command(HandleZipCodeUnfocused);
        }

        private async Task ExecuteAddCommand(object obj)
        {
            // The driver license number fills Number, DriversLicenseNumber and
            // GuardianDriversLicenseNumber alike, and the guardian's names come from the license
            // state rather than from the form.
            var provisionModel = new HealthCardProvisionModel
            {
                Type = CredentialType.LAHealthCard,
                Number = App.LicenseState.DriverLicenseNumber,
                Ownership = Ownership.Dependent,
                DateOfBirth = DateOfBirth,
                FirstName = FirstName,
                LastName = LastName,
                ZipCode = ZipCode,
                Suffix = Suffix,
                DriversLicenseNumber = App.LicenseState.DriverLicenseNumber,
                GuardianFirstName = App.LicenseState.FirstName,
                GuardianLastName = App.LicenseState.LastName,
                GuardianDriversLicenseNumber = App.LicenseState.DriverLicenseNumber,
            };

            var model = await Provision(provisionModel);

            // A null model stops here with no navigation.
            if (model == null)
            {
                return;
            }

            if (model.SearchResponseType == SearchHealthCardResponseType.Found)
            {
                // If the disclaimer page is still on the navigation stack, the list page goes onto
                // the root under "homePage"; otherwise only this page is popped.
                if (Navigation.StackContains("healthCardDisclaimerPage"))
                {
                    await Navigation.PushOnRootAndClear(App.Resolve<HealthCardListPage>(), "homePage");
                }
                else
                {
                    await Navigation.PopPageSafely();
                }
            }
        }

        private bool CanExecuteAdd(object obj)
        {
            // The checks short-circuit left to right, so the ZIP and date checks run only once
            // both names are non-empty.
            return !string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(LastName) && ValidateZipCode() && ValidateDateOfBirth();
        }

        private bool ValidateZipCode()
        {
            // Only the character count is compared: "70801" passes and "7080" fails.
            return ZipCode.Length == 5;
        }

        private bool ValidateDateOfBirth()
        {
            // The parse result is ignored because a failed parse leaves parsedDate at
            // DateTime.MinValue, which the next line rejects. Parsing follows the current culture.
            DateTime.TryParse(dateOfBirth, out var parsedDate);
            
            // For example, "" fails as MinValue, "1799-12-31" parses but is before 1800 and fails,
            // and "2001-05-14" passes.
            return parsedDate != DateTime.MinValue && parsedDate != DateTime.MaxValue && parsedDate >= new DateTime(1800, 1, 1);
        }

        private void HandleZipCodeUnfocused(object obj)
        {
            HasZipCodeWarning = !ValidateZipCode();
        }

        private void HandleDateOfBirthUnfocused(object obj)
        {
            HasDateOfBirthWarning = !ValidateDateOfBirth();
        }

        public Command AddCommand { get; set; }

        public Command DateOfBirthUnfocusedCommand { get; set; }

        public Command SuffixUnfocusedCommand { get; set; }

        public string FirstName
        {
            get => firstName;
            set
            {
                // The field is assigned before ChangeCanExecute so that CanExecuteAdd reads the
                // new value.
                firstName = value;

                AddCommand.ChangeCanExecute();
                OnPropertyChanged(nameof(FirstName));
            }
        }

        public string LastName
        {
            get => lastName;
            set
            {
                lastName = value;

                AddCommand.ChangeCanExecute();
                OnPropertyChanged(nameof(LastName));
            }
        }

        public string Suffix
        {
            get => suffix;
            set
            {
                suffix = value;

                AddCommand.ChangeCanExecute();
                OnPropertyChanged(nameof(Suffix));
            }
        }

        public string ZipCode
        {
            get => zipCode;
            set
            {
                zipCode = value;

                AddCommand.ChangeCanExecute();
                OnPropertyChanged(nameof(ZipCode));
            }
        }

        public string DateOfBirth
        {
            get => dateOfBirth;
            set
            {
                dateOfBirth = value;

                AddCommand.ChangeCanExecute();
                OnPropertyChanged(nameof(DateOfBirth));
            }
        }

        public bool HasZipCodeWarning
        {
            get => hasZipCodeWarning;
            set
            {
                hasZipCodeWarning = value;

                OnPropertyChanged(nameof(HasZipCodeWarning));
            }
        }

        public bool HasDateOfBirthWarning
        {
            get => hasDateOfBirthWarning;
            set
            {
                hasDateOfBirthWarning = value;

                OnPropertyChanged(nameof(HasDateOfBirthWarning));
            }
        }
    }
}
