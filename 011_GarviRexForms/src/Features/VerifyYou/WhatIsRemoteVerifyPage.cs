/*
 * Modal page that, while shown, blackens its backing layout and sizes it and the modal to the main
 * page's height, then pops itself on close.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VerifyYou
{
    public partial class WhatIsRemoteVerifyPage : ContentPage
    {
        public WhatIsRemoteVerifyPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            backgroundLayout.BackgroundColor = Color.Black;
            // Height is read from the main page on each appearance.
            backgroundLayout.HeightRequest = Xamarin.Forms.Application.Current.MainPage.Height;
            renewalModal.Margin = Resource.Helpers.Margins.RenewalModal; 
            renewalModal.HeightRequest = Xamarin.Forms.Application.Current.MainPage.Height;
        }

        protected override void OnDisappearing()
        {
            // Undoes the black background set in OnAppearing.
            backgroundLayout.BackgroundColor = Color.Transparent;
            base.OnDisappearing();
        }

        void CloseEvent(object sender, System.EventArgs e)
        {
            // Not awaited, so the handler returns before the pop finishes.
            Navigation.PopModalAsync();
        }
    }
}
