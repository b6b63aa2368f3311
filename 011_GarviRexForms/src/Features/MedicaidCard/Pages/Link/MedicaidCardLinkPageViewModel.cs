/*
 * Collects a card holder's identity, prefilled from the app's license state, and turns it into a
 * provision request when the next command runs. The request goes through the base class's
 * Provision; a null result shows an error, and a Found result moves the user on to another page.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.TelvaNex.Helpers;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.MedicaidCard.Pages.Details;
using GarviRex.Forms.Helpers;
using Xamarin.CommunityToolkit.ObjectModel;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Link;

public class MedicaidCardLinkPageViewModel : BaseLinkPageViewModel
{
    public MedicaidCardLinkPageViewModel(
        Services.IMedicaidCardService medicaidCardService,
        ICredentialCacheService cacheService
    ) : base(medicaidCardService, cacheService)
    {
        // The command runs the link flow only while CanExecuteNext allows it.
        this.NextCommand = new AsyncCommand(ExecuteLinkCommand, CanExecuteNext);
        this.FirstName = App.LicenseState.FirstName;
        this.LastName = App.LicenseState.LastName;
        // The date is kept as an MM/dd/yyyy string so it can be edited as text, and is parsed back
        // with the invariant culture when the request is built.
        this.DateOfBirth = App.LicenseDetailsState.DateOfBirth.ToString("MM/dd/yyyy");
    }

    private async Task ExecuteLinkCommand()
    {
        // SSN and CCN are sent only when they pass validation; otherwise they go as null.
        var model = new Models.MedicaidCardProvisionModel
        {
            Number = App.LicenseState.DriverLicenseNumber,
            FirstName = FirstName,
            LastName = LastName,
            DateOfBirth = Convert.ToDateTime(DateOfBirth, CultureInfo.InvariantCulture),
            SSN = MedicaidCardValidation.IsValidSSN(SSN) ? SSN : null,
            MedicaidCCN = MedicaidCardValidation.IsValidCCN(CCN) ? CCN : null,
        };

        var medicaidCard = await Provision(model);

        if (medicaidCard == null)
        {
            await DialogService.ShowError("There was an error. Please try again.", "Oops", "Close");
            return;
        }

        // Any result other than Found leaves the user on this page with no message.
        if (medicaidCard.SearchResponseType == CredentialSearchResultType.Found)
        {
            // When the flow came through the disclaimer page, the stack is reset to the details
            // page above home, so going back skips the linking screens.
            if (this.Navigation.StackContains("medicaidCardDisclaimerPage"))
            {
                MedicaidCardDetailsPageViewModel detailsViewModel = App.Resolve<MedicaidCardDetailsPageViewModel>();
                detailsViewModel.CardJustLinked = true;
                await this.Navigation.PushOnRootAndClear(new MedicaidCardDetailsPage(detailsViewModel), "homePage");
            }
            else
            {
                await this.Navigation.PopPageSafely();
            }
        }
    }

}
