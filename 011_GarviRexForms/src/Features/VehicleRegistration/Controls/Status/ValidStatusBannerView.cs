/*
 * Presets the LastChecked-driven banner for the valid state, with the "Valid" title, the green
 * check image and a light green background.
 */
using Xamarin.Forms;

using GarviRex.Forms.Resource.Helpers;

namespace GarviRex.Forms.Features.VehicleRegistration.Controls.Status
{
  public class ValidStatusBannerView : BaseStatusBannerView
  {
    public ValidStatusBannerView() : base()
    {
      this.Title = "Valid";
      this.image.Source = "vrGreenCheck.png";
      this.BackgroundColor = Colors.Redesign.GreenLight;
    }
  }
}
