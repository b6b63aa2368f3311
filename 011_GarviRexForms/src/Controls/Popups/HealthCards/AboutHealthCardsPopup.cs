/*
 * Builds a large popup describing SMART Health Cards with a fixed paragraph, a "Learn More" action
 * and a dismiss option. The action opens the address from ConfigDefaultValues.HealthCardUrl
 * through the Xamarin.Essentials launcher and then writes a log entry.
 */
using System;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Popups.HealthCards
{
    public class AboutHealthCardsPopup : Popup
    {

        public AboutHealthCardsPopup(string automationId, string headerText) : base(automationId, headerText)
        {
            IsLargePopup = true;
            AddText("A SMART Health Card is a type of verifiable credential that contains healthcare information such " +
              "as vaccination or lab report data. SMART health cards contain this information in a format that is " +
              "secure, portable, and easy for entities like airlines governments, and venues to verify. When scanned, " +
              "a verifier can easily see that the information on the card has not been tampered with, making SMART " +
              "health cards a safe and reliable way to demonstrate health status.", false);

            AddPositiveAction("Learn More", async () =>
            {
                await Launcher.OpenAsync(new Uri(ConfigDefaultValues.HealthCardUrl));

                // Reached only after OpenAsync completes, so if the Uri constructor or the launch
                // throws, no log entry is written.
                App.Logger.Log("SMART Health Card Read More");
            }, true);


            AddDismiss();
        }
    }
}
