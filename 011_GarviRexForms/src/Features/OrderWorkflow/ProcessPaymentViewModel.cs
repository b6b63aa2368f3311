/*
 * Watches the payment web view's navigations for cancel or success markers in the URL and reacts
 * to them. A cancel pops back one page. A success runs the subclass hook, signals the home tab,
 * records the purchase through the API, shows an approval popup and returns to the root.
 * Subclasses supply Title, CredentialType, the approval text and optional success handling.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.OrderWorkflow
{
    public class ProcessPaymentViewModel : BaseViewModel
    {
        protected readonly IService<IApiClient> api;
        /// <summary>
        /// Once set, it stays set for the life of this instance, so later navigations are ignored
        /// after a cancel or success.
        /// </summary>
        private bool ignoreEvent = false;
        private string url = string.Empty;
        public ProcessPaymentViewModel(IService<IApiClient> api)
        {
            this.api = api;
            OnNavigatingCommand = new Command(async (args) => await ExecuteOnNavigating(args));
        }
        public virtual string Title => "";
        public virtual GarviRex.Common.Unified.Features.Credentials.CredentialType CredentialType => 0;
        /// <summary>
        /// Raises a property change so bindings pick up the new payment address.
        /// </summary>
        public string Url
        {
            get => this.url;
            set
            {
                this.url = value;
                OnPropertyChanged(nameof(Url));
            }
        }
        protected virtual string PaymentApprovedText => "";
        /// <summary>
        /// The default records the renewal for this CredentialType; the base value is 0.
        /// </summary>
        protected virtual Task PurchaseComplete() => api.Execute(_ => _.PurchaseRenewal(this.CredentialType));
        public Command OnNavigatingCommand { get; }
        async Task ExecuteOnNavigating(object args)
        {
            // The command argument must be a WebNavigatingEventArgs, since it is cast without a
            // check.
            if (ignoreEvent) return;
            var newUrl = ((WebNavigatingEventArgs)args).Url;
            if (newUrl.Contains("garvirex-cancel-payment"))
            {
                ignoreEvent = true;
                App.Logger.Log($"Renewals|Duplicates - Canceling {Title}");
                await Navigation.PopAsync();
            }
            else if (newUrl.Contains("garvirex-successful-payment"))
            {
                OnSuccessfulPayment();
                App.Logger.Log($"Renewals|Duplicates - Successful {Title}");
                MessagingCenter.Send(App.MessageCenterSubscriber, "NavigateToHomeTab");
                // Started without being awaited, so the popup appears without waiting for this
                // call to finish.
                PurchaseComplete();
                var approvedPopup = new Popup("processPaymentPopup", "Payment Approved") { ShouldRemainOpenWhenBackgrounded = true };
                approvedPopup.AddText(PaymentApprovedText);
                approvedPopup.AddDismiss();
                await approvedPopup.Show();
                ignoreEvent = true;
                await this.Navigation.PopToRootAsync(false);
            }
        }
        protected virtual void OnSuccessfulPayment()
        {
        }
    }
}
