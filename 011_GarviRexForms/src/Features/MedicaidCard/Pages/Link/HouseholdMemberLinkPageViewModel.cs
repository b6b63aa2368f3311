/*
 * Links a household member's Medicaid card to the signed-in user's card as a dependent. Submitting
 * fetches the user's card list, picks the card the user owns as the parent, builds a dependent
 * provision from the entered fields and sends it through the base class's Provision. A Found
 * result returns to the card list. A missing list, parent card or response shows the same generic
 * error dialog and stops.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.MedicaidCard.Models;
using GarviRex.Forms.Features.MedicaidCard.Pages.List;
using GarviRex.Forms.Features.MedicaidCard.Services;
using GarviRex.Forms.Helpers;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.TelvaNex.Helpers;
using Xamarin.CommunityToolkit.ObjectModel;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Link
{
    public class HouseholdMemberLinkPageViewModel : BaseLinkPageViewModel
    {
        public HouseholdMemberLinkPageViewModel(IMedicaidCardService medicaidCardService, ICredentialCacheService cacheService) : base(medicaidCardService, cacheService)
        {
            // Next stays disabled until the base class's CanExecuteNext allows it; Cancel has no
            // such check.
            NextCommand = new AsyncCommand(ExecuteSubmitCommand, CanExecuteNext);
            CancelCommand = new AsyncCommand(ExecuteCancelCommand);
        }

        private async Task ExecuteSubmitCommand()
        {
            var medicaidCards = await medicaidCardService.FetchList(RequestConfig.Default);

            if (medicaidCards == null)
            {
                await DialogService.ShowError("There was an error. Please try again.", "Oops", "Close");
                return;
            }

            // A dependent must hang off the user's own card, so a list without an Ownership.Self
            // card cannot be provisioned.
            var parentMedicaidCard = medicaidCards.FirstOrDefault(x => x.Ownership == Ownership.Self);

            if (parentMedicaidCard == null)
            {
                await DialogService.ShowError("There was an error. Please try again.", "Oops", "Close");
                return;
            }

            // An invalid CCN is sent as null rather than blocking the request, and DateOfBirth
            // text that the invariant culture cannot parse makes Convert.ToDateTime throw a
            // FormatException.
            var provision = new MedicaidCardProvisionModel
            {
                Number = App.LicenseState.DriverLicenseNumber,
                FirstName = FirstName,
                LastName = LastName,
                DateOfBirth = Convert.ToDateTime(DateOfBirth, CultureInfo.InvariantCulture),
                SSN = SSN,
                Ownership = Ownership.Dependent,
                MedicaidCCN = MedicaidCardValidation.IsValidCCN(CCN) ? CCN : null,
                ParentReferenceId = parentMedicaidCard.ReferenceId
            };

            var medicaidCardResponse = await Provision(provision);

            if (medicaidCardResponse == null)
            {
                await DialogService.ShowError("There was an error. Please try again.", "Oops", "Close");
                return;
            }

            //return to the list page after successfully adding card
            if (medicaidCardResponse.SearchResponseType == CredentialSearchResultType.Found)
            {
                // Any result other than Found leaves the user on this page with no message.
                var medicaidCardListPage = App.Resolve<MedicaidCardListPage>();
                await this.Navigation.PushOnRootAndClearDuplicates(medicaidCardListPage, "homePage");
            }
        }

        private async Task ExecuteCancelCommand()
        {
            // Cancel only pops this page and sends nothing.
            await this.Navigation.PopAsync();
        }
    }
}
