/*
 * Adapts the shared order workflow to a duplicate license or ID by overriding the title,
 * certification text and eligibility text, setting IsDuplicate, and sending the user to
 * DuplicatePaymentPage next.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.OrderWorkflow;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;

namespace GarviRex.Forms.Features.Duplicate
{

    public class DuplicateOrderViewModel : ProcessOrderViewModel
    {
        public DuplicateOrderViewModel(IService<IApiClient> api)
            : base(api)
        {
        }

        public override string Title => "Order Duplicate License/ID";

        /// <summary>
        /// Uses the loaded configuration's text when it is present, and the built-in default
        /// otherwise.
        /// </summary>
        public override string CertifyConditions =>
             App.ConfigState?.DuplicateCertifyConditions ?? ConfigDefaultValues.DuplicateCertifyConditions;

        public override string YouAreEligibleText => "Your license is eligible for duplication!";
        protected override bool IsDuplicate => true;

        protected override ProcessPaymentPage NextPage => App.Resolve<DuplicatePaymentPage>();
    }
}
