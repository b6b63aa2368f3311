/*
 * View model for a disclaimer page that offers two async commands: one runs the base class's
 * provisioning request and, only when a permit is found, moves on to the details page. The other
 * opens a fixed web address through the injected service. Refresh does nothing on this page.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Details;
using GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Shared;
using GarviRex.Forms.Features.ConcealedCarryPermit.Services;
using GarviRex.Forms.Services;
using Xamarin.CommunityToolkit.ObjectModel;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Domain;

namespace GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Disclaimer
{
    public class ConcealedCarryPermitDisclaimerPageViewModel : BaseConcealedCarryPermitPageViewModel
    {
        private readonly IOpenUrlService openUrlService;

        public ConcealedCarryPermitDisclaimerPageViewModel(
            IConcealedCarryPermitService concealedCarryPermitService,
            IOpenUrlService openUrlService) : base(concealedCarryPermitService)
        {
            this.openUrlService = openUrlService;

            ProvisionCommand = new AsyncCommand(ExecuteProvisionCommand);
            HyperlinkCommand = new AsyncCommand(ExecuteHyperlinkCommand);
        }

        private async Task ExecuteProvisionCommand()
        {
            // Uses the default request configuration; the base class performs the actual call.
            var response = await Provision(RequestConfig.Default);

            // Provision can yield null, or a response other than Found; either way the user
            // stays on this page and nothing further happens, so the button can simply be tapped
            // again.
            if (response is null || response.Response != ConcealedCarryPermitSearchResponseType.Found)
            {
                return;
            }

            var vm = App.Resolve<ConcealedCarryPermitDetailsPageViewModel>();
            // Cleared because provisioning has already succeeded here, before the details page is
            // shown.
            vm.RequiresProvision = false;

            // Pushes the details page and removes this one, so the disclaimer is replaced rather
            // than stacked beneath it.
            await Navigation.PushAndRemoveCurrentPageAsync(new ConcealedCarryPermitDetailsPage(vm), true);
        }

        private async Task ExecuteHyperlinkCommand()
        {
            await openUrlService.Open("https://permits.example/");
        }

        public IAsyncCommand ProvisionCommand { get; set; }

        public IAsyncCommand HyperlinkCommand { get; set; }

        /// <summary>
        /// This page has nothing to reload, so refresh completes immediately.
        /// </summary>
        protected override Task ExecuteRefreshCommand()
        {
            return Task.CompletedTask;
        }
    }
}
