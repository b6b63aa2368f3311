/*
 * Shows two tab views in a sliding tab control and passes page and tab lifecycle events on to
 * them. Tabs are keyed by 1-based tab number. On appearing, the page sizes the tab control and
 * activates the selected tab. A tab change activates the new tab and deactivates the other.
 * Leaving the page deactivates both tabs.
 */
using GarviRex.Forms.Features.Mdl;
using GarviRex.Forms.Features.VerifyYou;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.License.Pages.Share
{
    public partial class AltLicenseSharePopup : BaseContentPage
    {
        /// <summary>
        /// Keys are 1-based tab numbers, matching the zero-based SelectedIndex or NewPosition plus
        /// one.
        /// </summary>
        private readonly Dictionary<int, ILifecycleEvents> tabs = new Dictionary<int, ILifecycleEvents>();

        public AltLicenseSharePopup()
        {
            InitializeComponent();

            // Create a collection of lifecyle subscribers

            tabs.Add(1, verifyYouCodeView);
            tabs.Add(2, verifyYouRemoteView);
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // The back button shows only when an AltLicenseSharePopup sits on the modal stack.
            backBtn.IsVisible = Navigation.ModalStack.Any(x => x.GetType() == typeof(AltLicenseSharePopup));
            var height = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            // Height is in device-independent units; for example, 800 px at density 2 gives 400,
            // so the request is 400 - 80 = 320.
            slidingTabView.HeightRequest = height - (height / 5);
            // Only the selected tab is told it appears here; the view opens on the first tab.
            var selectedTab = slidingTabView.SelectedIndex + 1;
            // Tab 1 and any number without an entry fall back to the code view.
            if (selectedTab != 1 && tabs.TryGetValue(selectedTab, out var selectedView))
                selectedView.OnAppearing();
            else
                await verifyYouCodeView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            foreach (var subscriber in tabs)
            {
                // Every tab is told to disappear, whichever one was selected.
                subscriber.Value.OnDisappearing();
            }
        }

        private void HandleTabChanged(object sender, TabSelectionChangedEventArgs e)
        {
            var tabNumber = e.NewPosition + 1;

            // Fire the appearing/disappearing events accordingly to the chnaging position

            foreach (var subscriber in tabs)
            {
                if (subscriber.Key == tabNumber)
                {
                    subscriber.Value.OnAppearing();
                }
                else
                {
                    subscriber.Value.OnDisappearing();
                }
            }
        }

        private void BackIconTapped(object sender, System.EventArgs e)
        {
            Navigation.PopModalAsync();
        }
    }
}
