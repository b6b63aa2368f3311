/*
 * Builds a large popup that asks the user to move their COVID-19 immunization record to a SMART
 * Health Card. Below the text it places a blue, centred label that opens the configured health
 * card address when tapped. The constructor adds no actions of its own, only the text and the
 * tappable label.
 */
using System;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Popups.HealthCards
{
    public class UpdateToSmartHealthCardPopup : Popup
    {

        public UpdateToSmartHealthCardPopup(string automationId, string headerText) : base(automationId, headerText)
        {
            IsLargePopup = true;
            AddText("GarviRex now supports your COVID-19 Immunization SMART Health Card. If you would like to " +
              "continue displaying your COVID-19 Immunization records in GarviRex, please select the Update button " +
              "below. If not you will need to remove your current COVID-19 status information.", false);

            var moreInfoLabel = new Label
            {
                FontSize = 18,
                TextColor = Color.Blue,
                Padding = new Thickness(0, 10, 0, 10),
                HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                Text = "Tap this link to learn more about SMART Health Cards.",
            };

            // Labels raise no tap events, so a TapGestureRecognizer binds the tap to a Command
            // that starts OpenAsync without awaiting it.
            moreInfoLabel.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => Launcher.OpenAsync(new Uri(ConfigDefaultValues.HealthCardUrl)))
            });

            AddView(moreInfoLabel);
        }
    }
}
