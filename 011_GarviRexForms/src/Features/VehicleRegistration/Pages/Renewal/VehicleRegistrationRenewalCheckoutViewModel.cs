/*
 * Configures the shared payment flow for a vehicle registration renewal by supplying its title,
 * approval text and credential type. On completion it submits a renewal purchase for ReferenceId
 * through the API client.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.OrderWorkflow;
using GarviRex.Forms.Network;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Renewals;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal
{
    public class VehicleRegistrationRenewalCheckoutViewModel : ProcessPaymentViewModel
    {
        public VehicleRegistrationRenewalCheckoutViewModel(IService<IApiClient> api) : base(api)
        {
        }

        public override string Title => "Renewal Payment";

        protected override string PaymentApprovedText => "Your Renewal may take a few days to process";

        public override CredentialType CredentialType => CredentialType.LAVehicleRegistrationCertificate;

        public Guid? ReferenceId { get; set; }

        protected override Task PurchaseComplete()
        {
            // A null ReferenceId is sent as default(Guid) rather than stopping the submission.
            var dto = new CredentialRenewalDto
            {
                Type = CredentialType,
                ReferenceId = ReferenceId.GetValueOrDefault(),
            };

            // Cleared before the request is sent, whether or not the submission later succeeds.
            App.HasPerformedVehicleListRefresh = false;
            return api.Execute(c => c.SubmitPurchase(dto.ReferenceId, dto.Type, dto), false, false, "Oops");
        }
    }
}
