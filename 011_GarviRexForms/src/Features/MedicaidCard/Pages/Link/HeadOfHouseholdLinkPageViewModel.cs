/*
 * View model for a link page that fills name and birth date from the app's license state and, on
 * Next, opens the household member link page.
 */
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.MedicaidCard.Services;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Link
{
    public class HeadOfHouseholdLinkPageViewModel: BaseLinkPageViewModel
    {
        public HeadOfHouseholdLinkPageViewModel(IMedicaidCardService medicaidCardService, ICredentialCacheService cacheService)
            : base(medicaidCardService, cacheService)
        {
            // The lambda calls CanExecuteNext each time the command is queried, not once.
            NextCommand = new AsyncCommand(ExecuteNextCommand, () => CanExecuteNext());
            FirstName = App.LicenseState.FirstName;
            LastName = App.LicenseState.LastName;
            // Two-digit month and day with four-digit year, such as 03/07/1985.
            DateOfBirth = App.LicenseDetailsState.DateOfBirth.ToString("MM/dd/yyyy");
        }


        private async Task ExecuteNextCommand()
        {
            await Navigation.PushAsync(App.Resolve<HouseholdMemberLinkPage>());
        }
    }
}
