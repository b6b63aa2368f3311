/*
 * Shows a full-screen page with two tabs, a code view and a remote view, in a sliding tab view,
 * and passes page and tab lifecycle calls on to them. Showing the page activates the selected tab,
 * switching tabs activates the new tab and deactivates the other, and hiding the page deactivates
 * both.
 */
using System.Collections.Generic;
using System.Linq;

using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.License.Pages.Share
{
    public partial class LicenseSharePopup : BaseContentPage
    {
        /// <summary>
        /// Keys are slider positions plus one, so key 1 is position 0 and key 2 is position 1.
        /// </summary>
        private readonly Dictionary<int, ILifecycleEvents> tabs = new Dictionary<int, ILifecycleEvents>();

        public override bool IsStatusBarHidden => true;

        public LicenseSharePopup()
        {
            InitializeComponent();
            this.tabs.Add(1, verifyYouCodeView);
            this.tabs.Add(2, verifyYouRemoteView);
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // The back button shows only when a page of this type is on the modal stack.
            this.backBtn.IsVisible =
                this.Navigation.ModalStack.Any(x => x.GetType() == typeof(LicenseSharePopup));

            // Pixel height divided by density gives device-independent units, so 2400 px at
            // density 3 gives 800.
            var totalHeight = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
            // Uses four fifths of the screen, so 800 becomes 640.
            this.slidingTabView.HeightRequest = totalHeight - (totalHeight / 5);

            // The currently selected tab is activated here; the first tab is used when none is selected yet.
            var selectedTab = this.tabs.TryGetValue(this.slidingTabView.SelectedIndex + 1, out var tab) ? tab : this.verifyYouCodeView;
            await selectedTab.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            foreach (var tabDictionary in this.tabs)
            {
                tabDictionary.Value.OnDisappearing();
            }
        }

        void HandleTabChanged(object sender, TabSelectionChangedEventArgs e)
        {
            // Adds one to the zero-based position to get the dictionary key, so position 1 selects
            // key 2.
            var index = e.NewPosition + 1;
            foreach (var tabDictionary in this.tabs)
            {
                if (tabDictionary.Key == index)
                {
                    tabDictionary.Value.OnAppearing();
                }
                else
                {
                    tabDictionary.Value.OnDisappearing();
                }
            }
        }

        void BackIconTapped(object sender, System.EventArgs e) => this.Navigation.PopModalAsync();
    }
}
