using GarviRex.Forms.Controls.Redesign.Views;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Add;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal.ListItem;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal.Return;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Pages.VehicleInspection.Renewal.Authorize;
using GarviRex.Forms.ViewModels.App.VehicleRegistration;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.List
{
    [XamlFilePath("Features/VehicleRegistration/Pages/List/VehicleRegistrationListPage.xaml")]
    public partial class VehicleRegistrationListPage : BasePage
    {
    }
}
