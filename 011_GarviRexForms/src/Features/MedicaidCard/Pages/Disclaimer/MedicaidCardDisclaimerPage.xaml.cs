using System;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.MedicaidCard.Pages.Link;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Disclaimer
{
    /// <summary>
    /// Explains the Medicaid card before the user links one; the link page returns to the card
    /// details when it finds this page on the stack.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicaidCardDisclaimerPage : BaseContentPage
    {
        public MedicaidCardDisclaimerPage()
        {
            InitializeComponent();
        }

        private async void LinkClicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(App.Resolve<MedicaidCardLinkPage>());
        }
    }
}
