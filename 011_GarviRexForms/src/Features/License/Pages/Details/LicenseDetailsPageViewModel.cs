/*
 * Backs a license details page. It builds a display model from the app-wide license state and
 * exposes commands that open the share, renewal, duplicate and full-screen pages. The constructor
 * wires the commands, builds Model only when both App.LicenseState and App.LicenseDetailsState are
 * non-null, and copies the mDL flag from App.ConfigState. A refresh calls LicenseStateHelper and
 * then rebuilds Model from the App state.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Duplicate;
using GarviRex.Forms.Features.License.Pages.Details.Models;
using GarviRex.Forms.Features.License.Pages.Share;
using GarviRex.Forms.Features.Renewal;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using Xamarin.CommunityToolkit.ObjectModel;

namespace GarviRex.Forms.Features.License.Pages.Details
{
    public class LicenseDetailsPageViewModel : RefreshPageViewModel
    {
        private readonly ApiService apiService;
        private LicenseDetailsModel model;
        private bool isMdlEnabled;

        public LicenseDetailsPageViewModel(ApiService apiService)
        {
            this.apiService = apiService;
            ShareCommand = new AsyncCommand(ExecuteShareCommand);
            RenewCommand = new AsyncCommand(ExecuteRenewCommand);
            DuplicateCommand = new AsyncCommand(ExecuteDuplicateCommand);
            FullScreenCommand = new AsyncCommand(ExecuteFullScreenCommand);

            // If either state is null, Model stays null, and reading LicenseRotation would then
            // throw because it dereferences Model.
            if (App.LicenseState != null && App.LicenseDetailsState != null)
            {
                Model = new LicenseDetailsModel(App.LicenseState, App.LicenseDetailsState);
            }

            IsMdlEnabled = App.ConfigState.MdlAllowed;
        }

        public IAsyncCommand ShareCommand { get; set; }

        public IAsyncCommand RenewCommand { get; set; }

        public IAsyncCommand DuplicateCommand { get; set; }

        public IAsyncCommand FullScreenCommand { get; set; }

        public LicenseDetailsModel Model
        {
            get => model;
            set
            {
                model = value;
                // Raising the notification on every set lets bindings pick up a rebuilt model
                // after a refresh.
                OnPropertyChanged(nameof(Model));
            }
        }

        public bool IsMdlEnabled
        {
            get => isMdlEnabled;
            set
            {
                isMdlEnabled = value;
                OnPropertyChanged(nameof(IsMdlEnabled));
            }
        }

        /// <summary>
        /// Gives 0 degrees for a landscape license and 90 otherwise, so a portrait image is turned
        /// sideways.
        /// </summary>
        public double LicenseRotation
        {
            get => Model.IsLandscape ? 0 : 90;
        }

        protected override async Task ExecuteRefreshCommand()
        {
            App.Logger.Log("Refreshed License");

            var result = await LicenseStateHelper.RefreshLicenseState(apiService, false);

            // A null result shows the error without setting App.FailedRefresh, unlike the
            // HasErrors case below.
            if (result == null)
            {
                await DialogService.ShowError("There was an error refreshing your license", "Refresh Error", "Close");
                return;
            }

            if(result.HasErrors)
            {
                App.FailedRefresh = true;
                await DialogService.ShowError("There was an error refreshing your license", "Refresh Error", "Close");
                return;
            }

            // This is reached only when the refresh succeeds, so the existing Model is kept on
            // failure.
            Model = new LicenseDetailsModel(App.LicenseState, App.LicenseDetailsState);
        }

        private async Task ExecuteShareCommand()
        {
           // When mDL is not allowed, the alternate share popup opens and the method returns
           // early.
           if(!IsMdlEnabled)
            {
                await this.Navigation.PushModalAsync(App.Resolve<AltLicenseSharePopup>());

                return;
            }

            await this.Navigation.PushModalAsync(App.Resolve<LicenseSharePopup>());
        }

        private async Task ExecuteRenewCommand()
        {
            // Passing false opens the page modally without animation; DuplicatePage is opened the
            // same way.
            await this.Navigation.PushModalAsync(App.Resolve<RenewalPage>(), false);
        }

        private async Task ExecuteDuplicateCommand()
        {
            await this.Navigation.PushModalAsync(App.Resolve<DuplicatePage>(), false);
        }

        private async Task ExecuteFullScreenCommand()
        {
            await this.Navigation.PushAsync(App.Resolve<LicenseFullScreenPage>());
        }
    }
}
