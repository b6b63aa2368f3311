/*
 * Backs a page where the user asks for support with a vehicle registration. Bound properties raise
 * change notifications for the form fields. The constructor prefills the user's name and licence
 * number from App.LicenseState. The upload command checks camera support and permissions, takes a
 * photo, and keeps it both as a preview and as a base64 string. The submit command requires that
 * string, builds an escalation contract from every field, sends it through ApiService, and on
 * success shows a confirmation and leaves the page.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using Newtonsoft.Json;
using GarviRex.Common.Unified.Features.Support;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Users;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using GarviRex.Forms.PlatformServices;
using GarviRex.Forms.Features.VehicleRegistration.Services;
using ZXing.Client.Result;
using System.Collections.Generic;
using System.Linq;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using DeviceInfo = GarviRex.Forms.Helpers.DeviceInfo;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.List
{
    /// <summary>
    /// Passes the registration service to the base and also keeps its own reference, which
    /// IsRegistrationAdded uses.
    /// </summary>
    public class VehicleRegistrationSupportRequestViewModel : BaseVehicleRegistrationPageViewModel
    {
        private bool scanned;
        private string name;
        private string vin;
        private string make;
        private string notes;
        private string model;
        private string uploadText;
        /// <summary>
        /// Holds the base64 text of the photo bytes, which is what gets submitted; the image field
        /// below holds the same photo as a displayable preview.
        /// </summary>
        private string imageSource;
        private string plateNumber;
        private string acquiredDate;
        private string driversLicenseNumber;
        private string driversLicenseNumberSecondary;
        private ImageSource image;
        private readonly ApiService apiService;
        private readonly ISystemVersionChecker systemVersionChecker;
        private readonly IVehicleRegistrationService registrationService;

        public VehicleRegistrationSupportRequestViewModel(ApiService apiService, IVehicleRegistrationService registrationService, ISystemVersionChecker systemVersionChecker) : base(registrationService)
        {
            this.apiService = apiService;
            this.registrationService = registrationService;
            this.systemVersionChecker = systemVersionChecker;
            this.UploadCommand = new Command(this.ExecuteUpload);
            this.CancelCommand = new Command(this.ExecuteCancel);
            this.SubmitCommand = new Command(this.ExecuteSubmit);
            // Initial button label. ExecuteUpload changes it to "Retake Photo" once a capture
            // succeeds.
            this.uploadText = "Take Photo";

            // Without license state, Name and DriversLicenseNumber stay null and the user fills
            // them in.
            var user = App.LicenseState;
            if (user != null)
            {
                // String concatenation treats a null part as empty, so a missing LastName gives
                // the first name followed by a trailing space.
                this.Name = user.FirstName + " " + user.LastName;
                this.DriversLicenseNumber = user.DriverLicenseNumber;
            }
        }

        public Command UploadCommand { get; set; }

        public Command CancelCommand { get; set; }

        public Command SubmitCommand { get; set; }

        public string Name
        {
            get => this.name;
            set
            {
                this.name = value;
                this.OnPropertyChanged("Name");
            }
        }
        
        public string DriversLicenseNumber
        {
            get => this.driversLicenseNumber;
            set
            {
                this.driversLicenseNumber = value;
                this.OnPropertyChanged("DriversLicenseNumber");
            }
        }
        
        public string DriversLicenseNumberSecondary
        {
            get => this.driversLicenseNumberSecondary;
            set
            {
                this.driversLicenseNumberSecondary = value;
                this.OnPropertyChanged("DriversLicenseNumberSecondary");
            }
        }

        public ImageSource Image
        {
            get => this.image;
            set
            {
                this.image = value;
                this.OnPropertyChanged("Image");
            }
        }


        /// <summary>
        /// This string property has the same name as the Xamarin.Forms ImageSource type, which is
        /// why ExecuteUpload must fully qualify Xamarin.Forms.ImageSource.FromStream.
        /// </summary>
        public string ImageSource
        {
            get => this.imageSource;
            set
            {
                this.imageSource = value;
                this.OnPropertyChanged("ImageSource");
            }
        }


        public string UploadText
        {
            get => this.uploadText;
            set
            {
                this.uploadText = value;
                this.OnPropertyChanged("UploadText");
            }
        }

        public string Notes
        {
            get => this.notes;
            set
            {
                this.notes = value;
                this.OnPropertyChanged("Notes");
            }
        }

        public string VIN
        {
            get => this.vin;
            set
            {
                this.vin = value;
                this.OnPropertyChanged("VIN");
            }
        }

        public string Make
        {
            get => this.make;
            set
            {
                this.make = value;
                this.OnPropertyChanged("Make");
            }
        }

        public string Model
        {
            get => this.model;
            set
            {
                this.model = value;
                this.OnPropertyChanged("Model");
            }
        }

        public string AcquiredDate
        {
            get => this.acquiredDate;
            set
            {
                this.acquiredDate = value;
                this.OnPropertyChanged("AcquiredDate");
            }
        }

        public string PlateNumber
        {
            get => this.plateNumber;
            set
            {
                this.plateNumber = value;
                this.OnPropertyChanged("PlateNumber");
            }
        }

        /// <summary>
        /// Bindable scan flag backed by the scanned field; nothing in this class sets it.
        /// </summary>
        public bool VRScanned
        {
            get => this.scanned;
            set
            {
                this.scanned = value;
                this.OnPropertyChanged("VRScanned");
            }
        }
        
        /// <summary>
        /// Reads the cached list and returns true only if an entry's VIN equals the given one
        /// exactly (case-sensitive) and that entry is neither ineligible nor removed by the user. A
        /// null list makes the comparison null, and "== true" turns that into false.
        /// </summary>
        public async Task<bool> IsRegistrationAdded(string vin)
        {
            var list = await registrationService.FetchList(RequestConfig.Cached);
            return list?.Any(x => x.VIN == vin && !x.ShowAsIneligible && !x.IsRemovedByUser) == true;
        }

        private async void ExecuteUpload()
        {
            // Capture support is checked before any permission prompt, so devices without a camera
            // never see a permission request.
            if (!MediaPicker.IsCaptureSupported)
            {
                await DialogService.ShowError("Unable to open camera, please check your permissions in your device settings and try again.", "Oops", "Close");
                return;
            }
            
            // Camera permission and then storage permission are checked in turn. Each failure
            // shows its own dialog and stops before the camera opens.
            if (!await this.CheckCameraPermissions())
            {
                await DialogService.ShowError("Unable to open camera, please check your permissions in your device settings and try again.", "Oops", "Close");
                return;
            }

            if (!await this.CheckStoragePermissions())
            {
                await DialogService.ShowError("Unable to access storage, please check your permissions in your device settings and try again.", "Oops", "Close");
                return;
            }

            // A null result means no photo was returned, for example because the user cancelled.
            // The previous image and label are then left unchanged.
            var result = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions());
            if (result == null)
            {
                return;
            }

            // The stream is read into a byte array once, so the preview and the base64 string are
            // built from the same rotated bytes.
            var imageAsByteArray = Read(result.GetStreamWithImageRotatedForExternalStorage());
            var ms = new MemoryStream(imageAsByteArray);
            // The factory lambda returns the single MemoryStream built above rather than a new
            // stream on each call.
            this.Image = Xamarin.Forms.ImageSource.FromStream(() => ms);
            // Base64 turns every 3 bytes into 4 characters, so a 300,000-byte photo becomes a
            // 400,000-character string in the request.
            this.ImageSource = Convert.ToBase64String(imageAsByteArray);
            this.UploadText = "Retake Photo";
        }

        private async void ExecuteCancel()
        {
            await Navigation.PopAsync(true);
        }

        private async void ExecuteSubmit()
        {
            // The image is the only required input. Other fields may be null or empty and are sent
            // as they are.
            if (string.IsNullOrEmpty(this.ImageSource))
            {
                await DialogService.ShowError("You must include an image of the vehicle registration you're requesting support for in order to continue.", "Oops", "Close");
                return;
            }

            var escalationForm = new VehicleRegistrationEscalationFormContract()
            {
                VIN = this.VIN,
                Name = this.Name,
                Notes = this.Notes,
                Image = this.ImageSource,
                Make = this.Make,
                Model = this.Model,
                DateAcquired = AcquiredDate,
                LicensePlateNumber = PlateNumber,
                DriversLicenseNumber = DriversLicenseNumber,
                DriversLicenseNumberSecondary = DriversLicenseNumberSecondary,
                AppVersion = DeviceInfo.Current.AppVersion
            };

            // A null response or one with errors returns without navigating, so the form and its
            // entered data stay on screen.
            var response = await this.apiService.Execute<CommandResultBase>(x => x.SubmitVehicleRegistrationSupportRequest(escalationForm));
            if(response?.HasErrors ?? true)
            {
                return;
            }

            App.Logger.Log($"Submitted Vehicle Registration Support Request.",  null);
            // The confirmation names the current user's email address. Navigation pops only after
            // the user closes the alert.
            await DialogService.ShowAlert("Success", $"Your information has been submitted, you will receive updates at your GarviRex email address {App.CurrentUserState.EmailAddress}", "Close");
            await this.Navigation.PopAsync();
        }

        /// <summary>
        /// On Android, a disclosure dialog is shown before the system prompt until the user accepts
        /// it once; the flag is kept on App.CurrentUserState. After acceptance, later calls on
        /// Android only report the current status and never request the permission again. Other
        /// platforms skip the disclosure and request permission if it is not granted.
        /// </summary>
        private async Task<bool> CheckCameraPermissions()
        {
            var cameraPermission = await Permissions.CheckStatusAsync<Permissions.Camera>();

            if (Device.RuntimePlatform == Device.Android)
            {
                if (App.CurrentUserState.HasAcceptedCameraProminentDisclosure)
                {
                    return cameraPermission == PermissionStatus.Granted;
                }

                if (await DialogService.ShowConfirm("Camera Access", "GarviRex requires permission to access your mobile device's camera to use this feature. Your camera is used in GarviRex for the purposes of scanning a credential to add to your account or for verification. The camera may also be used when submitting a request for user support. Your camera is not used without your express permission and approval.", "Accept", "Deny"))
                {
                    // The state object is read, changed and assigned back, so the
                    // App.CurrentUserState setter receives the updated flag.
                    var userState = App.CurrentUserState;
                    userState.HasAcceptedCameraProminentDisclosure = true;
                    App.CurrentUserState = userState;
                }
                else
                {
                    // Denying the disclosure returns false without ever showing the system
                    // permission prompt.
                    return false;
                }

                // The short-circuit means RequestAsync runs only when the permission is not
                // already granted.
                return cameraPermission == PermissionStatus.Granted || 
                       await Permissions.RequestAsync<Permissions.Camera>() == PermissionStatus.Granted;
            }

            return cameraPermission == PermissionStatus.Granted || 
                   await Permissions.RequestAsync<Permissions.Camera>() == PermissionStatus.Granted;
        }

        private async Task<bool> CheckStoragePermissions()
        {
            // On Android with system version 30 or above, storage write permission is treated as
            // granted without any check or prompt.
            if (Device.RuntimePlatform == Device.Android && systemVersionChecker.IsGreaterThanOrEqualTo(30))
            {
                return true;
            }
            
            var storagePermission = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
            // Same pattern as the camera check: return the granted status or request it once.
            return storagePermission == PermissionStatus.Granted || 
                   await Permissions.RequestAsync<Permissions.StorageWrite>() == PermissionStatus.Granted;
        }
        
        /// <summary>
        /// Copies the input from its current position to the end into memory and returns the bytes.
        /// An empty stream yields an empty array, which converts to an empty base64 string that
        /// ExecuteSubmit rejects.
        /// </summary>
        private static byte[] Read(Stream input)
        {
            using (var ms = new MemoryStream())
            {
                input.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
