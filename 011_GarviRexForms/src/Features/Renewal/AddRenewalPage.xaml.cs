/*
 * Renewal variant of the process-order page and view model. The page hands its view model to the
 * shared base. The view model supplies the renewal title and eligibility text, and the certify
 * conditions, taking the configured value and falling back to the built-in default when it is
 * null. It also resolves the payment page shown next.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.OrderWorkflow;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;

namespace GarviRex.Forms.Features.Renewal
{
	
	public class AddRenewalPage : ProcessOrderPage 
	{
		public AddRenewalPage(AddRenewalViewModel viewModel) : base(viewModel)
		{
		}
	}
	
	public class AddRenewalViewModel : ProcessOrderViewModel
	{
		public AddRenewalViewModel(IService<IApiClient> api) : base(api)
		{
		}

		public override string Title => "Physical License/ID Renewal";

		public override string CertifyConditions => App.ConfigState?.RenewalCertifyConditions ?? ConfigDefaultValues.RenewalCertifyConditions;

		public override string YouAreEligibleText => "Your License is eligible for online renewal!";

		protected override ProcessPaymentPage NextPage => App.Resolve<RenewalPaymentPage>();
	}
}
