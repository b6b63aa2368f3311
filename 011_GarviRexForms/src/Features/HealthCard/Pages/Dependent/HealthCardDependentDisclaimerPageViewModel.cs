/*
 * Backs the dependent disclaimer page with two commands. Accept gets an AddHealthCardDependentPage
 * from App.Resolve and shows it through PushAndRemoveCurrentPageAsync. More information opens
 * ConfigDefaultValues.HealthCardUrl with the Xamarin.Essentials launcher.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.HealthCard.Services;
using GarviRex.Forms.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.HealthCard.Pages.Dependent
{
  public class HealthCardDependentDisclaimerPageViewModel : HealthCardBaseViewModel
  {
    public HealthCardDependentDisclaimerPageViewModel(IHealthCardService healthCardService) :
      base(healthCardService)
    {
      // The async lambdas become async void delegates, so Command starts each task without
      // awaiting it.
      AcceptCommand = new Command(async () =>
      {
        await ExecuteAcceptCommand();
      });
      MoreInformationCommand = new Command(async () =>
      {
        await ExecuteMoreInformation();
      });
    }

    private async Task ExecuteAcceptCommand()
    {
      var homePage = App.Resolve<AddHealthCardDependentPage>();
      await Navigation.PushAndRemoveCurrentPageAsync(homePage, true);
    }

    private Task ExecuteMoreInformation()
    {
      // The URL must be absolute, since with UriKind.Absolute the Uri constructor throws on a
      // relative string.
      return Launcher.OpenAsync(new Uri(ConfigDefaultValues.HealthCardUrl, UriKind.Absolute));
    }

    public Command AcceptCommand { get; set; }

    public Command MoreInformationCommand { get; set; }
  }
}
