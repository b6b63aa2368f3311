/*
 * Displays the about page; its learn-more handler logs the tap, then opens the configured about
 * address through the device.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.Features.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
        }

        async void HandleLearnMoreTapped(object sender, EventArgs e)
        {
            App.Logger.Log("Torvevik Link Tapped");            

            // Throws if AboutUrl is null or not an absolute URI, and by then the tap is already
            // logged.
            var uri = new Uri(App.ConfigState.AboutUrl);
            Device.OpenUri(uri);
        }
    }
}
