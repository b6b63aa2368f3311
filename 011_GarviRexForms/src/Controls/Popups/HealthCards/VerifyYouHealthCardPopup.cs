/*
 * Popup that builds its body from a scanned health card each time it appears, before the base
 * appearing logic runs. If the patient has neither test results nor vaccines, it shows only a
 * warning image and an error message. Otherwise it shows a SmartHealthCardView bound to a
 * popup-mode view model. Below that, an offline scan whose signature was not verified gets a
 * caution row and an invalid sound. Every other card gets a signature row marked Verified or
 * Invalid.
 */
using System.Linq;
using GarviRex.Forms.Controls.Labels;
using GarviRex.Forms.Controls.Views;
using GarviRex.Forms.Features.HealthCard;
using GarviRex.Forms.Features.HealthCard.Domain;
using GarviRex.Forms.Resource.Helpers;
using GarviRex.Common.Unified.Features.HealthCards;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Popups.HealthCards
{
    public class VerifyYouHealthCardPopup : Popup
    {
        /// <summary>
        /// Set only by the constructor and read when the popup appears. It, its VaccinePatientDto
        /// and both lists must be non-null, because Any() throws on a null list.
        /// </summary>
        private readonly ScannedHealthCardDto scannedHealthCardDto;

        public VerifyYouHealthCardPopup(string automationId, string headerText, ScannedHealthCardDto scannedHealthCardDto) : base(automationId, headerText)
	    {
            this.scannedHealthCardDto = scannedHealthCardDto;
        }

        protected override void OnAppearing()
        {
            AddVerificationResult();

            base.OnAppearing();
        }

        private void AddVerificationResult()
        {
            // The error path needs both lists to be empty, so a card with only tests or only
            // vaccines still shows the card view.
            if (!scannedHealthCardDto.VaccinePatientDto.TestResults.Any() && !scannedHealthCardDto.VaccinePatientDto.Vaccines.Any())
            {

                AddView(new Xamarin.Forms.Image
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Source = "warning",
                    Margin = new Thickness(20, 20, 20, 5)
                });

                AddView(new RegularLabel
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(20, 0, 20,20),
                    Text = "Error Validating Health Card"
                });

                return;
            }

            var shcViewModel = new SmartHealthCardViewModel
            {
                HasHealthCardBound = true,
                IsPopup = true
            };
            shcViewModel.Initialize(new HealthCardModel { Patient = scannedHealthCardDto.VaccinePatientDto }, true);

            AddView(new SmartHealthCardView { BindingContext = shcViewModel });

            // An offline scan that did verify falls through to the signature row. An online scan
            // that failed verification shows the Invalid row, not this caution.
            if (scannedHealthCardDto.IsOfflineScan && !scannedHealthCardDto.JwsSignatureVerified)
            {
                var offlineScanResultView = new VerifyYouOptionResultView
                {
                    Icon = "verifyYouCaution",
                    RowColor = Colors.VerifyYouCaution,
                    TextColor = Colors.VerifyYouCautionText,
                    Text = "We are not able to verify this SMART Health Card because your device is not connected to the internet.",
                };

                SoundEffects.Invalid(1, 1000);
                AddView(offlineScanResultView);

                return;
            }

            // Reached only when the scan was online or its signature verified offline.
            AddView(new HealthCardDetailRow
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Icon = scannedHealthCardDto.JwsSignatureVerified ? "greenCheck" : "warning",
                Title = "Signature",
                Text = scannedHealthCardDto.JwsSignatureVerified ? "Verified" : "Invalid"
            });
        }

    }
}
