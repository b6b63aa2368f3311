/*
 * Adapts the shared eligibility-check and payment flow to ordering a duplicate license or ID.
 * DuplicatePageViewModel supplies texts, the next order page and a stricter eligibility rule.
 * DuplicatePaymentPage and DuplicatePaymentViewModel only pass through to their base types, with
 * duplicate-specific title and approval text. A license that the base check accepts is still
 * refused when it expires within 90 days.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.OrderWorkflow;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using Xamarin.Forms;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Renewals;

namespace GarviRex.Forms.Features.Duplicate
{
    public class DuplicatePageViewModel : CheckEligibilityViewModel
    {
        public DuplicatePageViewModel(IService<IApiClient> api) : base(api)
        {
            
        }

        public override string Title => "Order Duplicate License/ID";
        /// <summary>
        /// Falls back to the built-in default when no configuration is loaded or the configuration
        /// lacks this value.
        /// </summary>
        public override string EligibilityRequirements => App.ConfigState?.DuplicateEligibilityRequirements ?? ConfigDefaultValues.DuplicateEligibilityRequirements;
        public override string CheckButtonText => "Check Eligibility";

        protected override string LicenseRequiredText => "You must add your license before attempting to purchase a duplicate.";

        protected override ProcessOrderPage NextPage => App.Resolve<DuplicateOrderPage>();

        protected override bool IsDuplicate => true;

        protected override Task OnEligibilitySuccess(RenewalEligibilityContract eligibilityResult)
        {
            // After a successful check, an alert is shown only when the result says the license
            // also qualifies for renewal. Otherwise nothing is shown.
            if (!eligibilityResult.IsDuplicateEligibleForRenewal)
            {   
                return Task.CompletedTask;
            }

            return DialogService.ShowAlert("Your license is eligible for renewal!",
                "You may cancel your request for duplication and check to see if your license is eligible for online renewal. If you are not eligible for online renewal, you will need to visit an OMV location.",
                "Close");
        }

        protected override bool IsEligible(ValidatedQueryResult<RenewalEligibilityContract> eligibility)
        {
            var eligible = base.IsEligible(eligibility);

            // Without a result or an expiration date, the base verdict stands unchanged.
            if (eligibility != null && eligibility.Result?.ExpirationDate != null)
            {
                // Example: a license expiring in 120 days gives 120 > 90, which is true; one
                // expiring in 60 days gives false, so eligibility is refused.
                var moreThan90DaysToExpiry = (eligibility.Result.ExpirationDate.Value - DateTime.Today).TotalDays > 90;

                // An error message already set on the result is kept. The 90-day message only
                // fills an empty one.
                if (!moreThan90DaysToExpiry && string.IsNullOrEmpty(eligibility.Result.ErrorMessage))
                    eligibility.Result.ErrorMessage = "Your license is within 90 days of expiring, you must renew your license. You may be able to use GarviRex for online renewal. Check your eligibility in the settings menu.";

                // &= can only turn an eligible result into an ineligible one, never the reverse.
                eligible &= moreThan90DaysToExpiry;
            }

            return eligible;
        }
    }

    public class DuplicatePaymentPage : ProcessPaymentPage
    {
        public DuplicatePaymentPage(DuplicatePaymentViewModel viewModel) : base(viewModel)
        {
        }
    }

    public class DuplicatePaymentViewModel : ProcessPaymentViewModel
    {
        public DuplicatePaymentViewModel(IService<IApiClient> api) : base(api)
        {
        }

        public override string Title => "Order Duplicate License/ID";

        protected override string PaymentApprovedText =>
            "Thank you for ordering a duplicate license or ID with GarviRex! \r\n\nWe will notify you via email and push notification when your digital credential is available in the GarviRex app. Your physical license will arrive by mail directly from the Dorneto OMV. Please contact GarviRex support if you have any issues or questions about retrieving your physical or digital license or ID.";
    }
}
