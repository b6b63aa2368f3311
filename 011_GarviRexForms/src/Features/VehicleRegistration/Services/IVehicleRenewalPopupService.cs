/*
 * Shows a renewal popup for one vehicle registration view model, using the navigation it is given.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VehicleRegistration.Services
{
    public interface IVehicleRenewalPopupService
    {
        Task Show(VehicleRegistrationViewModel vm, INavigation navigation);
    }
}
