/*
 * Backs a disclaimer page with two async commands: one opens the registration vehicle list, but
 * only when the app reports being online, and the other opens an external web page through the
 * system launcher.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.VehicleRegistration.Helpers;
using GarviRex.Forms.Helpers;
using static GarviRex.Forms.Helpers.Constants;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Disclaimer
{
    public class VehicleRegistrationDisclaimerPageViewModel : BaseViewModel
    {
        public VehicleRegistrationDisclaimerPageViewModel()
        {
            LinkCommand = new AsyncCommand(ExecuteLinkCommand);
            DisclaimerCommand = new AsyncCommand(ExecuteDisclaimerCommand);
        }

        public IAsyncCommand LinkCommand { get; set; }
        public IAsyncCommand DisclaimerCommand { get; set; }

        /// <summary>
        /// Offline, it shows the no-internet error dialog and returns before navigating.
        /// </summary>
        public async Task ExecuteLinkCommand() 
        {
            if (!App.IsOnline)
            {
                await DialogService.ShowError(Error.NoInternet, "Oops", "Close");
                return;
            }
            await VehicleRegistrationNavigationHelper.NavigateToListVehicleRegistrationPage(Navigation);
        }
        /// <summary>
        /// Being virtual, a subclass can override how the page is opened. Launcher hands the
        /// address to the platform's default handler.
        /// </summary>
        protected virtual Task ExecuteDisclaimerCommand() => Launcher.OpenAsync(new Uri("https://www.expresslane.org"));
    }
}
