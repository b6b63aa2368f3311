/*
 * Gives the shared eligibility-check flow its renewal wording, requirements text and follow-up
 * page. After a check, the success and failure hooks read App.LicenseState, set the renewal flag
 * to true or false, stamp the check time in UTC and write the state back, so later screens see the
 * latest result.
 */
namespace GarviRex.Forms.Features.Renewal
{
	using System;
	using System.Threading.Tasks;
	using GarviRex.Common.Unified.Features.Renewals;
	using GarviRex.Forms.Configuration;
	using GarviRex.Forms.Features.OrderWorkflow;
	using GarviRex.Forms.Helpers;
	using GarviRex.Forms.Network;


	public class RenewalPageViewModel : CheckEligibilityViewModel
	{
		public RenewalPageViewModel(IService<IApiClient> api) : base(api)
		{
		}

		public override string Title
		{
			get
			{
				return "Physical License/ID Renewal";
			}
		}

		public override string EligibilityRequirements
		{
			get
			{
				// Uses the configured requirements when config state exists and holds a value;
				// otherwise it uses the built-in default.
				return App.ConfigState?.RenewalEligibilityRequirements
					?? ConfigDefaultValues.RenewalEligibilityRequirements;
			}
		}

		public override string CheckButtonText
		{
			get
			{
				return "Check Renewal Eligibility";
			}
		}

		protected override string LicenseRequiredText
		{
			get
			{
				return "You must add your license before attempting to renew.";
			}
		}

		protected override ProcessOrderPage NextPage
		{
			get
			{
				return App.Resolve<AddRenewalPage>();
			}
		}

		protected override Task OnEligibilitySuccess(RenewalEligibilityContract eligibilityResult)
		{
			// Cache eligibility to license state:
			var licenseState = App.LicenseState;
			licenseState.IsEligibleForRenewal = true;
			// Recorded in UTC so the stored check time does not depend on the device's time zone.
			licenseState.LastRenewalCheckUtc = DateTime.UtcNow;
			App.LicenseState = licenseState;

			return Task.CompletedTask;
		}

		protected override async void OnEligibilityFailure()
		{
			// Cache eligibility to license state
			var licenseState = App.LicenseState;
			licenseState.IsEligibleForRenewal = false;
			licenseState.LastRenewalCheckUtc = DateTime.UtcNow;
			App.LicenseState = licenseState;
		}
	}
}
