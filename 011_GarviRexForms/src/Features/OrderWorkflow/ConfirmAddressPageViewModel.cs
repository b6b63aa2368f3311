/*
 * Drives the address confirmation step of a renewal or duplicate order. The constructor fills the
 * second address line from the stored license code text, flags an error when the address is blank,
 * and wires two commands. Confirm requests a payment token and, on success, broadcasts a
 * navigation message carrying its URL. Close broadcasts a message to dismiss the renewal modals.
 */
using GarviRex.Common.Unified.Features.Renewals;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;


using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using GarviRex.Common.Unified.Compatibility;


namespace GarviRex.Forms.Features.OrderWorkflow
{
    public class ConfirmAddressPageViewModel : BaseViewModel
    {
        private RenewalEligibilityContract renewal;

        protected readonly IService<IApiClient> api;

        public bool IsAddressConfirmed { get; set; }

        public IAsyncCommand ConfirmCommand { get; set; }

        public Command CloseCommand { get; set; }

        public RenewalEligibilityContract Renewal
        {
            get
            {
                return renewal;
            }
            set
            {
                renewal = value;
                OnPropertyChanged();
            }
        }

        public ConfirmAddressPageViewModel(
            RenewalEligibilityContract renewal,
            IService<IApiClient> api)
        {
            // Takes the first newline-separated line beginning with "DAH" and drops that
            // three-character prefix, so "DAHAPT 4" becomes "APT 4". With no such line, Address2
            // is set to empty.
            var addressLine = App.LicenseDetailsState.AAMVACode
                .Split(new[] { Environment.NewLine }, StringSplitOptions.None)
                .FirstOrDefault(x => x.StartsWith("DAH"));
            renewal.Address2 = addressLine != null ? addressLine.Substring(3, addressLine.Length - 3) : string.Empty;
            Renewal = renewal;
            this.api = api;

            ConfirmCommand = new AsyncCommand(ExecuteConfirmCommand);
            CloseCommand = new Command(ExecuteCloseCommand);

            ValidateAddress();
        }

        private void ValidateAddress()
        {
            // This is an error only when all four fields are empty, so one filled field is enough
            // to pass. HasErrors is never cleared here.
            if (string.IsNullOrEmpty(Renewal.Address) && string.IsNullOrEmpty(Renewal.City) && string.IsNullOrEmpty(Renewal.State) && string.IsNullOrEmpty(Renewal.ZipCode))
            {
                HasErrors = true;
            }
        }

        private async Task ExecuteConfirmCommand()
        {
            var request = new RequestPaymentTokenDto
            {
                VoterFlag = renewal.RegisterToVote,
                IsDuplicateLicense = renewal.IsDuplicate
            };

            var paymentToken = await api.Execute<ValidatedQueryResult<PaymentTokenContract>>(x => x.GetPaymentToken(request), true, true, "Oops");
            // A null result ends the command after logging, with no dialog and no navigation.
            if (paymentToken == null)
            {
                App.Logger.LogError("Renewals|Duplicates - Payment token null", null);
                return;
            }

            if (paymentToken.HasErrors)
            {
                // The log groups messages by property, and the dialog joins every message into one
                // string.
                App.Logger.LogError("Renewals|Duplicates - Payment token errors", paymentToken.Errors?.GroupBy(x => x.PropertyName).ToDictionary(g => g.Key, g => string.Join(" • ", g.Select(x => x.ErrorMessage))));
                await DialogService.ShowError(string.Join(" • ", paymentToken.Errors.Select(x => x.ErrorMessage)), "Oops", "Close", null, false);
                return;
            }

            // The duplicate flag picks the success page, and the payment URL travels as the
            // message argument.
            MessagingCenter.Send(this, renewal.IsDuplicate ? MessageCenterKeys.NavigateToOrderSuccessAndDuplicatePage : MessageCenterKeys.NavigateToOrderSuccessAndRenewPage, paymentToken.Result.Url);
        }

        private void ExecuteCloseCommand()
        {
            // Sent with BaseViewModel as the sender type, so subscribers must register for that
            // type.
            MessagingCenter.Send<BaseViewModel>(this, "CloseRenewalModals");
        }
    }
}
