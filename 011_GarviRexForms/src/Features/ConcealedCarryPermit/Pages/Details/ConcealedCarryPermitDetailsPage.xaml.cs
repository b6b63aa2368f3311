/*
 * Shows a concealed carry permit's details, giving the view model this page's navigation and using
 * it as the binding context. While the page is visible, each state change in the view model moves
 * four elements into the visual state of the same name.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Details
{
    public partial class ConcealedCarryPermitDetailsPage : BaseContentPage
    {
        private readonly ConcealedCarryPermitDetailsPageViewModel viewModel;
        /// <summary>
        /// Filled once in the constructor and walked together on every state change.
        /// </summary>
        private readonly System.Collections.Generic.IEnumerable<VisualElement> visualStateGroupElements;
        public ConcealedCarryPermitDetailsPage(ConcealedCarryPermitDetailsPageViewModel viewModel)
        {
            InitializeComponent();

            viewModel.Navigation = Navigation;
            BindingContext = this.viewModel = viewModel;

            visualStateGroupElements = new VisualElement[] { ScrollViewContainer, ContentView, EmptyMessageLabel, ConnectionAlertView };
        }

        public override bool LicenseRequired => true;

        protected override async void OnAppearing()
        {
            // Subscribed on appear and removed on disappear, so a hidden page stops reacting to
            // state changes.
            viewModel.StateChanged += UpdateVisualStateElements;
            await viewModel.OnAppearing();
        }

        protected override async void OnDisappearing()
        {
            viewModel.StateChanged -= UpdateVisualStateElements;
            await viewModel.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            return !viewModel.IsRefreshing;
        }

        private void UpdateVisualStateElements(object sender, EventArgs e)
        {
			foreach (var visualElement in visualStateGroupElements)
			{
				// The name from State.ToString() is used as the visual state name, so each element
				// needs a state with exactly that name.
				VisualStateManager.GoToState(visualElement, viewModel.State.ToString());
			}
		}
    }
}
