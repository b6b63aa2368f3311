/*
 * Backs the full-screen license page by building a details model from the app-wide license and
 * details state when constructed, and derives rotation angles from the credential's orientation.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.License.Pages.Details.Models;
using GarviRex.Common.Unified.Features.Rendering;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.License.Pages.Details
{
    public class LicenseFullScreenPageViewModel : BaseViewModel
    {
        private LicenseDetailsModel model;

        public LicenseFullScreenPageViewModel()
        {
            // Without both states no model is built, and Model stays null.
            if (App.LicenseState == null || App.LicenseDetailsState == null)
                return;
            Model = new LicenseDetailsModel(App.LicenseState, App.LicenseDetailsState);
        }

        public LicenseDetailsModel Model 
        { 
            get => model; 
            set 
            {
                model = value;
                OnPropertyChanged(nameof(Model));
            } 
        }

        /// <summary>
        /// Landscape credentials are drawn at 270 degrees and others at 90; the seal is turned only
        /// for landscape.
        /// </summary>
        public double LicenseRotation => Model.IsLandscape ? 270 : 90;

        public object SealRotation => Model.IsLandscape ? 270 : 0;
    }
}
