/*
 * Supplies the renewal text and the next page to the shared eligibility-check flow, and records
 * each check result in the app's license state. Success and failure both stamp the current UTC
 * time, so the last check time always reflects the latest attempt, whatever its outcome.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Renewals;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.OrderWorkflow;
using GarviRex.Forms.Network;

namespace GarviRex.Forms.Features.Renewal
{
    public class RenewalEligibilityViewModel : CheckEligibilityViewModel
    {
        public RenewalEligibilityViewModel(IService<IApiClient> api) : base(api)
        {
        }

        public override string Title => "Physical License/ID Renewal";

        /// <summary>
        /// Uses the configured text when config state exists and holds a value, and otherwise falls
        /// back to the built-in default.
        /// </summary>
        public override string EligibilityRequirements => App.ConfigState?.RenewalEligibilityRequirements ?? Helpers.ConfigDefaultValues.RenewalEligibilityRequirements;

        public override string CheckButtonText => "Check Renewal Eligibility";

        protected override string LicenseRequiredText => "You must add your license before attempting to renew.";

        protected override ProcessOrderPage NextPage => App.Resolve<AddRenewalPage>();

        protected override Task OnEligibilitySuccess(RenewalEligibilityContract eligibilityResult)
        {
            // The state is read, changed and then assigned back to App.LicenseState rather than
            // left as a modified local, so that property's setter runs with the updated values.
            var eligibilityState = App.LicenseState;
            eligibilityState.IsEligibleForRenewal = true;
            eligibilityState.LastRenewalCheckUtc = DateTime.UtcNow;
            App.LicenseState = eligibilityState;

            return Task.CompletedTask;
        }

        protected override void OnEligibilityFailure()
        {
            var eligibilityState = App.LicenseState;
            eligibilityState.IsEligibleForRenewal = false;
            eligibilityState.LastRenewalCheckUtc = DateTime.UtcNow;
            App.LicenseState = eligibilityState;
        }
    }
}
