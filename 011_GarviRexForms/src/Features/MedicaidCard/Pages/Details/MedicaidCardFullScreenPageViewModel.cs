/*
 * Holds the front and back card images for a full-screen view, together with a flag that selects
 * the side shown. Each setter raises a property-change notification so bound views refresh.
 */
using System;
using System.IO;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Details
{
    public class MedicaidCardFullScreenPageViewModel : BaseViewModel
    {
        private MedicaidCard.Models.MedicaidCardModel model;

        private bool showCardFront;
        private ImageSource cardFront;
        private ImageSource cardBack;

        public MedicaidCardFullScreenPageViewModel(string imageFront, string imageBack)
            : base()
        {
            // The view starts on the front side.
            ShowCardFront = true;
            // FromStream takes a factory, so the base64 text is decoded into a fresh MemoryStream
            // only when the image loads. A malformed string therefore throws at load time rather
            // than here.
            CardFront = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(imageFront)));
            CardBack = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(imageBack)));
        }

        public bool ShowCardFront
        {
            get => showCardFront;
            set
            {
                this.showCardFront = value;
                // The notification fires on every assignment, even when the value is unchanged.
                OnPropertyChanged(nameof(ShowCardFront));
            }
        }

        public ImageSource CardFront
        {
            get => cardFront;
            set
            {
                this.cardFront = value;
                OnPropertyChanged(nameof(CardFront));
            }
        }

        public ImageSource CardBack
        {
            get => cardBack;
            set
            {
                this.cardBack = value;
                OnPropertyChanged(nameof(CardBack));
            }
        }
    }
}
