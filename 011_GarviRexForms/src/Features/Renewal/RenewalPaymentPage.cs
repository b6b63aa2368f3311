/*
 * Renewal payment screen that adds nothing to the base payment page except requiring a
 * RenewalPaymentViewModel.
 */
namespace GarviRex.Forms.Features.Renewal
{
	using GarviRex.Forms.Features.OrderWorkflow;
	using Xamarin.Forms.Xaml;


	public class RenewalPaymentPage : ProcessPaymentPage
	{
		public RenewalPaymentPage(RenewalPaymentViewModel viewModel) : base(viewModel)
		{
		}
	}
}
