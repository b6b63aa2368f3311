/*
 * A modal page that paints its backdrop black and stretches the backdrop and modal panel to the
 * main page's height each time it appears, returns the backdrop to transparent when it leaves, and
 * closes itself by popping the modal stack.
 */
using GarviRex.Forms.Resource;
using GarviRex.Forms.Resource.Helpers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VerifyYou
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WhatIsVerifyYouPage : ContentPage
    {
        public WhatIsVerifyYouPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            backgroundLayout.BackgroundColor = Color.Black;
            // The height is read from the main page at each appearance, so it matches that page's
            // current size.
            backgroundLayout.HeightRequest = Application.Current.MainPage.Height;

            renewalModal.Margin = GarviRex.Forms.Resource.Helpers.Margins.RenewalModal;
            renewalModal.HeightRequest = Application.Current.MainPage.Height;
        }

        protected override void OnDisappearing()
        {
            // This undoes the black set in OnAppearing, so every later appearance sets the colour
            // again.
            this.backgroundLayout.BackgroundColor = Color.Transparent;

            base.OnDisappearing();
        }

        private void CloseEvent(object sender, EventArgs e)
        {
            // This pops whatever page is on top of the modal stack, and the returned task is not
            // awaited.
            this.Navigation.PopModalAsync();
        }
    }
}
