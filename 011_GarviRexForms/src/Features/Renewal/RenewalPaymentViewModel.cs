/*
 * Specializes the shared payment flow for license renewal. It supplies the page title and the
 * approval message. After a successful payment, it records in the app's license state that a
 * renewal is pending.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.OrderWorkflow;
using GarviRex.Forms.Network;
using System;

namespace GarviRex.Forms.Features.Renewal
{
	public class RenewalPaymentViewModel : ProcessPaymentViewModel
	{
		public RenewalPaymentViewModel(IService<IApiClient> api) : base(api)
		{
		}

		public override string Title => "License Renewal Payment";

        /// <summary>
        /// "\r\n\n" gives a line break followed by a blank line in the displayed message.
        /// </summary>
        protected override string PaymentApprovedText => "Thank you for renewing your license or ID with GarviRex! \r\n\nWe will notify you via email and push notification when your digital credential is available in the GarviRex app. " +
                    "Your physical license will arrive by mail directly from the Dorneto OMV. Please contact GarviRex " +
                    $"support if you have any issues or questions about retrieving your physical or digital license or ID.";

        protected override void OnSuccessfulPayment()
        {
			// The state is read, changed and assigned back to App.LicenseState. The changes mark
			// the renewal as pending, clear eligibility, and stamp the UTC time of the last
			// renewal check.
			var licenseState = App.LicenseState;
			licenseState.IsRenewalPending = true;
			licenseState.IsEligibleForRenewal = false;
			licenseState.LastRenewalCheckUtc = DateTime.UtcNow;
			App.LicenseState = licenseState;
		}
	}
}
