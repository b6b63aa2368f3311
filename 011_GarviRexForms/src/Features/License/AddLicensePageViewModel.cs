/*
 * Two view models for adding a driver's license. One holds editable name, license-number and
 * audit-number fields and submits them through the API service. The other scans the PDF417 barcode
 * on the back of a license and raises an event carrying the parsed contract, the same type
 * PopulateScannedLicenseData accepts. Every field setter re-queries the add command, so the
 * command is enabled only while the required fields are valid. A successful add stores the
 * returned license in App.LicenseState and sends "RefreshLicense"; an "already linked" error
 * instead offers a support ticket.
 */
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.Extensions;
using Torvevik.Core.Common.Extensions;
using GarviRex.Forms.Behaviors;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Features.Scanner;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Forms.Resource.Helpers;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using SoundEffects = GarviRex.Forms.Resource.Helpers.SoundEffects;

namespace GarviRex.Forms.Features.License
{
    public class AddLicensePageViewModel : BaseViewModel
    {
        #region Properties

        #region Bindable Properties

        public Command AddNewLicenseCommand { get; }

        private readonly ApiService api;

        /// <summary>
        /// Backing fields start as empty strings rather than null, so the command predicate and the
        /// validators see a defined value before any input arrives.
        /// </summary>
        private string firstName = string.Empty;
        public string FirstName
        {
            get => firstName;
            set
            {
                firstName = value;
                OnPropertyChanged(nameof(FirstName));
                // Re-queries the command's predicate after every edit. Middle name and suffix do
                // this too, even though the predicate ignores them.
                AddNewLicenseCommand.ChangeCanExecute();
            }
        }

        private string middleName = string.Empty;
        public string MiddleName
        {
            get => middleName;
            set
            {
                middleName = value;
                OnPropertyChanged(nameof(MiddleName));
                AddNewLicenseCommand.ChangeCanExecute();
            }
        }

        private string lastName = string.Empty;
        public string LastName
        {
            get => lastName;
            set
            {
                lastName = value;
                OnPropertyChanged(nameof(LastName));
                AddNewLicenseCommand.ChangeCanExecute();
            }
        }

        private string suffix = string.Empty;
        public string Suffix
        {
            get => suffix;
            set
            {
                suffix = value;
                OnPropertyChanged(nameof(Suffix));
                AddNewLicenseCommand.ChangeCanExecute();
            }
        }

        private string driverLicenseNumber = string.Empty;
        public string DriverLicenseNumber
        {
            get => driverLicenseNumber;
            set
            {
                driverLicenseNumber = value;
                OnPropertyChanged(nameof(DriverLicenseNumber));
                AddNewLicenseCommand.ChangeCanExecute();
            }
        }

        private string auditNumber = string.Empty;
        public string AuditNumber
        {
            get => auditNumber;
            set
            {
                auditNumber = value;
                OnPropertyChanged(nameof(AuditNumber));
                AddNewLicenseCommand.ChangeCanExecute();
            }
        }

        /// <summary>
        /// Separate from the command's CanExecute. It starts false and is only toggled by
        /// ExecuteAddLicense around the API call.
        /// </summary>
        private bool buttonEnabled = false;
        public bool ButtonEnabled
        {
            get => buttonEnabled;
            set
            {
                buttonEnabled = value;
                OnPropertyChanged(nameof(ButtonEnabled));
            }
        }
        #endregion

        #endregion


        #region Constructor

        public AddLicensePageViewModel(ApiService api)
        {
            this.api = api;
            // The command must exist before any property setter runs, because each setter calls
            // ChangeCanExecute on it.
            AddNewLicenseCommand = new Command(ExecuteAddLicense, CanExecuteAddLicense);
        }
        #endregion


        #region Methods

        public void PopulateScannedLicenseData(ParsedBarcodeContract vm)
        {
            // Null parsed values become empty strings, keeping the fields non-null. Each
            // assignment raises its own change notification and command re-check, six in all.
            FirstName = vm.FirstName.ConvertNullToEmptyString();
            MiddleName = vm.MiddleName.ConvertNullToEmptyString();
            LastName = vm.LastName.ConvertNullToEmptyString();
            Suffix = vm.Suffix.ConvertNullToEmptyString();
            DriverLicenseNumber = vm.DriverLicenseNumber.ConvertNullToEmptyString();
            AuditNumber = vm.AuditNumber.ConvertNullToEmptyString();
        }

        private bool CanExecuteAddLicense(object vm)
        {
            // Short-circuits in order. For example, FirstName "Ann" with an empty LastName returns
            // false without calling either validator. MiddleName and Suffix are optional.
            return !string.IsNullOrEmpty(FirstName) &&
                   !string.IsNullOrEmpty(LastName) &&
                   LicenseNumberValidationBehavior.ValidateBehavior(DriverLicenseNumber) &&
                   AuditNumberValidationBehavior.ValidateBehavior(AuditNumber);
        }

        private async void ExecuteAddLicense(object obj)
        {
            // The flag is cleared before the await and restored right after it, whatever the
            // outcome, so it is already true again when any dialog appears.
            ButtonEnabled = false;
            // Only the submitted copy is trimmed. The bound properties keep the text as typed.
            LicenseContract vm = new LicenseContract
            {
                FirstName = FirstName?.Trim(),
                MiddleName = MiddleName?.Trim(),
                LastName = LastName?.Trim(),
                Suffix = Suffix?.Trim(),
                DriverLicenseNumber = DriverLicenseNumber?.Trim(),
                AuditNumber = AuditNumber?.Trim()
            };
            var result = await api.Execute(c => c.AddLicense(vm), true, false);
            ButtonEnabled = true;

            // A null result is treated as a failed request, separate from a response that reports
            // errors.
            if (result == null)
            {
                await DialogService.ShowError("It looks like there was an error adding this License.", "Oops", "Close", null, false);
                return;
            }

            if (result.HasErrors)
            {
                // Only the first error whose message contains the phrase is used. A null message
                // counts as no match through ?? false.
                var e = result.Errors?.FirstOrDefault(x => x.ErrorMessage?.Contains("linked to another account") ?? false);
                if (e != null)
                {
                    var popup = new Popup("alreadyLinkedPopup", "Oops");
                    popup.AddText(e.ErrorMessage);
                    // The ticket reuses the same contract that failed to add. Success needs a
                    // non-null response with no errors and a true Result; anything else shows the
                    // generic error.
                    popup.AddPositiveAction("Submit to Support", async () =>
                    {
                        var nestedResult = await api.Execute(c => c.SubmitAlreadyLinkedTicket(vm), true);
                        if (nestedResult != null && !nestedResult.HasErrors && nestedResult.Result)
                        {
                            await DialogService.ShowSuccess($"Your ticket has been submitted to the support team. They will respond to you at the email {App.CurrentUserState?.EmailAddress} during support hours.", "Success");
                        }
                        else
                        {
                            await DialogService.ShowError("An error has occurred while submitting your ticket, please try again later.", "Oops", "Close", null, false);
                        }
                    });
                    popup.AddDismiss();
                    await popup.Show(true);
                    return;
                }

                // Otherwise, fall back to generic behaviour of just showing the errors and not dismissing the model.
                await DialogService.ShowError(string.Join(" • ", result.Errors.Select(x => x.ErrorMessage)), "Not Found", "Close", null, false);
                return;
            }

            App.Logger.Log("License Added");
            // The shared state is set before the message is sent, so subscribers that read
            // App.LicenseState on "RefreshLicense" see the new license.
            App.LicenseState = result.Result;

            MessagingCenter.Send(this, "RefreshLicense");
        }

        #endregion
    }



    public class ScanLicenseViewModel : ScannerPageViewModel
    {
        public event EventHandler<ParsedBarcodeContract> BarcodeScanned;

        public override string TopBarText { get; } = "Scan the back of your license";
        public override string BottomBarText { get; } = "Scanning will happen automatically";
        /// <summary>
        /// Only PDF417 is requested, the symbology this view model parses from the license back.
        /// </summary>
        public override ScannerSymbology[] Symbologies { get; } = new ScannerSymbology[] { ScannerSymbology.PDF417 };
        public override bool CanShowVerifyYouProCompany { get; } = false;

        public override async Task NativeScanningComplete(BarcodeScanResult result)
        {
            ParsedBarcodeContract p = ParseBarcodeService.ParseBarcode(result.BarcodeData);

            // A null parse means the barcode data could not be read. The page stays open after the
            // error dialog, so the user can retry.
            if (p == null)
            {
                await DialogService.ShowError(
                    $"We are unable to read the barcode on your license. Please turn your flashlight on and try again.",
                    "Oops", "Close");
                App.Logger.LogError("Add License Scan - Could not parse PDF417 code on back of physical license.");
                return;
            }

            SoundEffects.Scanned();
            // The sound plays and subscribers receive the parsed contract before the page is
            // popped. Without subscribers, the null-conditional call does nothing.
            BarcodeScanned?.Invoke(this, p);
            await Navigation.PopAsync();
            App.Logger.Log("License Added By Camera");
        }

        public ScanLicenseViewModel() : base()
        {

        }

        protected override void ReadNfcTag(byte[] nfcTag)
        {
            // NFC reading is not offered by this scanner and throws if invoked.
            throw new NotSupportedException();
        }

        protected override bool ShouldScanForMdl => false;
        protected override Task MdlHandleEngage(global::Common.Iso18013.SessionManagers.Reader.IMdlReadEngageRequest arg, System.Threading.CancellationToken cancellationToken)
        {
            // The mDL engagement path throws if invoked. ShouldScanForMdl returns false for this
            // scanner.
            throw new NotSupportedException();
        }
    }
}
