/*
 * Presets the LastChecked-driven banner for the expired state, with the "Expired" title, the red X
 * image and a light red background.
 */
using Xamarin.Forms;

using GarviRex.Forms.Resource.Helpers;

namespace GarviRex.Forms.Features.VehicleRegistration.Controls.Status
{
  public class ExpiredStatusBannerView : BaseStatusBannerView
  {
    public ExpiredStatusBannerView() : base()
    {
      this.Title = "Expired";
      this.image.Source = "vrRedX.png";
      this.BackgroundColor = Colors.Redesign.RedLight;
    }
  }
}
