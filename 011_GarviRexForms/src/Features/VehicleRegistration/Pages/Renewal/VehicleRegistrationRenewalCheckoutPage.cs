/*
 * A payment page that reuses ProcessPaymentPage unchanged, bound to the renewal checkout view
 * model.
 */
using GarviRex.Forms.Features.OrderWorkflow;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal
{
    public class VehicleRegistrationRenewalCheckoutPage : ProcessPaymentPage
    {
        public VehicleRegistrationRenewalCheckoutPage(VehicleRegistrationRenewalCheckoutViewModel viewModel) : base(viewModel)
        {
        }
    }
}
