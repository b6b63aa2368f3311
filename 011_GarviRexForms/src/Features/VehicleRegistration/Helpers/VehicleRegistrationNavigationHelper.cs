/*
 * Extension methods on INavigation that open the vehicle-registration pages. The list route reuses
 * a list page already in the stack rather than stacking a second one. The link and scan routes
 * push their page and then start its scanner.
 */
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VehicleRegistration.Helpers;
using GarviRex.Forms.Features.VehicleRegistration.Pages.List;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Link;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Scan;

public static class VehicleRegistrationNavigationHelper
{
    public static async Task NavigateToListVehicleRegistrationPage(this INavigation navigation)
    {
        // Matches the exact type only, so a subclass of the list page is not found.
        var existingPage = navigation.NavigationStack.FirstOrDefault(x => x.GetType() == typeof(VehicleRegistrationListPage));
        if (existingPage == null)
        {
            var vm = App.Resolve<VehicleRegistrationListPageViewModel>();
            // The resolved view model is flagged as onboarding before the page is built around it.
            vm.IsOnboarding = true;
            var newPage = new VehicleRegistrationListPage(vm);
            // The push is not animated, here and in the other routes.
            await navigation.PushAsync(newPage, false);
        }
        else
        {
            var vm = existingPage.BindingContext as VehicleRegistrationListPageViewModel;
            vm.IsOnboarding = true;
            // Both flags are set on the existing page's view model before the current page is
            // popped, so the page that reappears carries the new state.
            vm.IsInitialized = false;
            await navigation.PopPageSafely();
        }
    }

    public static async Task NavigateToLinkVehicleRegistrationPage(this INavigation navigation)
    {
        var linkPage = App.Resolve<VehicleRegistrationLinkPage>();
        await navigation.PushAsync(linkPage, false);

        // Yields once so the scanner opens in a later continuation, after the push has returned.
        await Task.Yield();

        await linkPage.OpenScanner();
    }

    public static async Task NavigateToScanVehicleRegistrationPage(this INavigation navigation)
    {
        var linkPage = App.Resolve<VehicleRegistrationScanResultPage>();
        await navigation.PushAsync(linkPage, false);

        await Task.Yield();

        // The direct cast throws if the page's binding context is a different type.
        var vm = (VehicleRegistrationScanResultPageViewModel)linkPage.BindingContext;
        await vm.OpenScanner();
    }
}
