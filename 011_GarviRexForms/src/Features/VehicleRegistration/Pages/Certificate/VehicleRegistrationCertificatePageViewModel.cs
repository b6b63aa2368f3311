/*
 * Backs a modal page that shows a registration's certificate image. OnAppearing copies the
 * registration's image into CertificateSource or clears HasCertificateImage when there is none.
 * Each settable property raises a change notification on every assignment, even with an unchanged
 * value.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Certificate;

public class VehicleRegistrationCertificatePageViewModel : BaseViewModel
{
    private VehicleRegistrationViewModel vehicleRegistration;
    private ImageSource certificateSource;
    private bool hasCertificateImage;

    public VehicleRegistrationCertificatePageViewModel(VehicleRegistrationViewModel vehicleRegistration)
    {
        this.VehicleRegistration = vehicleRegistration;
        // Starts true, so the image area stays visible until OnAppearing finds no image.
        this.HasCertificateImage = true;
        this.CloseActionCommand = new AsyncCommand(this.ExecuteCloseActionCommand);
        this.Icon = "\uf057";
    }

    /// <summary>
    /// Contains no await, so it completes synchronously.
    /// </summary>
    public async Task OnAppearing()
    {
        var image = this.VehicleRegistration.CertificateImageSource;
        if (image == null)
        {
            // CertificateSource is left unset in this case.
            this.HasCertificateImage = false;
            return;
        }

        this.CertificateSource = image;
    }

    public async Task ExecuteCloseActionCommand()
    {
        // Closes the modal without animation.
        await Navigation.PopModalSafely(false);
    }

    public IAsyncCommand CloseActionCommand { get; set; }

    public string Icon { get; set; }

    public ImageSource CertificateSource
    {
        get => this.certificateSource;
        set
        {
            this.certificateSource = value;
            this.OnPropertyChanged();
        }
    }

    public bool HasCertificateImage
    {
        get => this.hasCertificateImage;
        set
        {
            this.hasCertificateImage = value;
            this.OnPropertyChanged();
        }
    }


    public VehicleRegistrationViewModel VehicleRegistration
    {
        get => this.vehicleRegistration;
        set
        {
            this.vehicleRegistration = value;
            this.OnPropertyChanged();
        }
    }
}
