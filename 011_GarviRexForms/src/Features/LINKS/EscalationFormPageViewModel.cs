/*
 * Runs a branching yes/no question wizard that helps a user escalate a missing or wrong health
 * card, either for themselves or for a child or dependent, and then shows the matching form and
 * submits it. ExecutePositive and ExecuteNegative both read QuestionNumber together with the
 * IsDependent, AddedToRecord and IsVeteran flags to choose the next question, then increment
 * QuestionNumber. The wizard ends by showing the self form, the dependent form, both forms, or a
 * closing message. ExecuteUpload fills the photo fields, ExecuteSubmit checks the visible forms in
 * a fixed order before calling the API, and Cancel puts every field back to its starting value.
 */
using Torvevik.Core.Common;
using GarviRex.Common.Unified.Features.Support;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Features.Users;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Forms.PlatformServices;
using Plugin.Media;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Xamarin.Essentials.Permissions;

namespace GarviRex.Forms.Features.LINKS
{   
    /// <summary>
    /// View model for the escalation page. Every bindable property raises a change notification
    /// from its setter, and some setters also update or notify properties derived from them.
    /// </summary>
    public class EscalationFormPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The API client is used only by ExecuteSubmit. The resizer is used only by ExecuteUpload.
        /// The version checker decides whether the photo feature is offered and whether the storage
        /// permission is requested.
        /// </summary>
        private readonly ApiService apiService;
        private readonly IImageResizer imageResizer;
        private readonly ISystemVersionChecker systemVersionChecker;
        /// <summary>
        /// Preview of the photo at full size, built in ExecuteUpload. Cancel sets it to null.
        /// </summary>
        private ImageSource image;
        private string questionText;
        private string selectedReason;
        private string userEmail;
        private string uploadText;
        /// <summary>
        /// Base64 text of the resized photo, which is what gets submitted. An empty or null value
        /// means no photo has been taken, and ExecuteSubmit checks for that.
        /// </summary>
        private string imageSource;
        private string otherReason;
        private string positiveText;
        private string negativeText;
        private string uploadLabel;
        private string permissionLabel;
        private string dependentOtherRelationship;
        private string dependentSelectedRelationship;
        private string dependentFirstName;
        private string dependentLastName;
        private string dependentZipCode;
        private string dependentSuffix;
        private string dependentDateOfBirth;
        /// <summary>
        /// Step counter for the wizard. It starts at 1, and each answer branch tests its value
        /// before it is incremented. Cancel sets it back to 1.
        /// </summary>
        private int questionNumber = 1;
        /// <summary>
        /// True while the question and its two answer buttons are shown. A branch clears it when it
        /// reaches a form or a closing message.
        /// </summary>
        private bool answeringQuestions;
        private bool outOfState;
        private bool isVeteran;
        private bool wentToProvider;
        private bool wentToVA;
        private bool linksFormVisible;
        private bool uploadPhotoAvailable;
        private bool otherSelected;
        /// <summary>
        /// Set when the first answer is the negative one, "My Child/Dependent's Health Card". From
        /// then on the dependent branches of both answer handlers are chosen.
        /// </summary>
        private bool isDependent;
        /// <summary>
        /// Marks the dependent path where the card was not found (the positive answer at question
        /// 2). At questions 3 and 4 it separates that path from the guardian path.
        /// </summary>
        private bool addedToRecord;
        private bool dependentFormVisible;
        private bool dependentOtherSelected;
        /// <summary>
        /// This field is written by the EitherFormVisible setter, but the getter never reads it.
        /// </summary>
        private bool eitherFormVisible;
        private bool hasZipCodeWarning;
        private bool hasDateOfBirthWarning;
        private bool hasPhoneWarning;
        private bool showDependentDisclaimer;
        /// <summary>
        /// 66 is the normal height of the answer buttons. ExecuteNegative raises it to 106 while
        /// the two long dependent answer texts are shown, and later branches set it back to 66.
        /// </summary>
        private int buttonHeight = 66;
        /// <summary>
        /// Starts empty rather than null. An empty callback number counts as valid and is sent as
        /// is.
        /// </summary>
        private string callbackNumber = string.Empty;

        /// <summary>
        /// Sets the same starting texts that Cancel restores later, so both places must be changed
        /// together.
        /// </summary>
        public EscalationFormPageViewModel(ApiService apiService, IImageResizer imageResizer, ISystemVersionChecker systemVersionChecker)
        {
            this.apiService = apiService;
            this.imageResizer = imageResizer;
            this.systemVersionChecker = systemVersionChecker;
            questionText = "What do you need assistance with?";
            positiveText = "My Health Card";
            negativeText = "My Child/Dependent's Health Card";
            answeringQuestions = true;
            userEmail = App.CurrentUserState.EmailAddress;
            uploadText = "Take Photo";

            // The three unfocused commands each check one field when its entry loses focus and set
            // the matching warning flag. ExecuteSubmit runs the same checks again on its own and
            // does not read the warning flags.
            SubmitCommand = new Command(ExecuteSubmit);
            UploadCommand = new Command(ExecuteUpload);
            PositiveCommand = new Command(ExecutePositive);
            NegativeCommand = new Command(ExecuteNegative);
            CancelCommand = new Command(ExecuteCancel);
            DateOfBirthUnfocusedCommand = new Command(HandleDateOfBirthUnfocused);
            ZipCodeUnfocusedCommand = new Command(HandleZipCodeUnfocused);
            PhoneUnfocusedCommand = new Command(HandlePhoneUnfocused);
            // The photo feature is offered on iOS, and on Android only when the version checker
            // reports at least 30. The UploadPhotoAvailable getter also requires LinksFormVisible
            // to be true.
            UploadPhotoAvailable = (Device.RuntimePlatform == Device.iOS) || (Device.RuntimePlatform == Device.Android && systemVersionChecker.IsGreaterThanOrEqualTo(30));
        }

        public Command UploadCommand { get; set; }

        public Command SubmitCommand { get; set; }

        public Command PositiveCommand { get; set; }

        public Command NegativeCommand { get; set; }

        public Command CancelCommand { get; set; }

        public Command DateOfBirthUnfocusedCommand { get; set; }

        public Command ZipCodeUnfocusedCommand { get; set; }

        public Command PhoneUnfocusedCommand { get; set; }

        public ImageSource Image 
        { 
            get => image; 
            set 
            { 
                image = value; 
                OnPropertyChanged(nameof(Image)); 
            } 
        }

        public string QuestionText 
        { 
            get => questionText; 
            set 
            { 
                questionText = value; 
                OnPropertyChanged(nameof(QuestionText)); 
            } 
        }

        public string SelectedReason 
        { 
            get => selectedReason; 
            set 
            { 
                selectedReason = value; 
                OnPropertyChanged(nameof(SelectedReason)); 
                // OtherSelected is derived here, so it shows the free-text reason box only when
                // "Other" is picked. Clearing SelectedReason to empty, as Cancel does, also clears
                // OtherSelected.
                OtherSelected = selectedReason == "Other"; 
            } 
        }

        public string OtherReason 
        { 
            get => otherReason; 
            set 
            { 
                otherReason = value; 
                OnPropertyChanged(nameof(OtherReason)); 
            } 
        }

        public string DependentSelectedRelationship 
        { 
            get => dependentSelectedRelationship; 
            set 
            { 
                dependentSelectedRelationship = value; 
                OnPropertyChanged(nameof(DependentSelectedRelationship)); 
                // Same pattern as SelectedReason: choosing "Other" shows the free-text
                // relationship box.
                DependentOtherSelected = dependentSelectedRelationship == "Other"; 
            } 
        }

        public string DependentOtherRelationship 
        { 
            get => dependentOtherRelationship; 
            set 
            { 
                dependentOtherRelationship = value; 
                OnPropertyChanged(nameof(DependentOtherRelationship)); 
            } 
        }

        public string UserEmail 
        { 
            get => userEmail; 
            set 
            { 
                userEmail = value; 
                OnPropertyChanged(nameof(UserEmail)); 
            } 
        }

        public string UploadText 
        { 
            get => uploadText; 
            set 
            { 
                uploadText = value; 
                OnPropertyChanged(nameof(UploadText)); 
            } 
        }

        public string ImageSource 
        { 
            get => imageSource; 
            set 
            { 
                imageSource = value; 
                OnPropertyChanged(nameof(ImageSource)); 
            } 
        }

        public string PositiveText 
        { 
            get => positiveText; 
            set 
            { 
                positiveText = value; 
                OnPropertyChanged(nameof(PositiveText)); 
            } 
        }

        public string NegativeText 
        { 
            get => negativeText; 
            set 
            { 
                negativeText = value; 
                OnPropertyChanged(nameof(NegativeText)); 
            } 
        }

        public string UploadLabel 
        { 
            get => uploadLabel; 
            set 
            { 
                uploadLabel = value; 
                OnPropertyChanged(nameof(UploadLabel)); 
            } 
        }

        public string PermissionLabel 
        { 
            get => permissionLabel; 
            set 
            { 
                permissionLabel = value; 
                OnPropertyChanged(nameof(PermissionLabel)); 
            } 
        }

        public string DependentFirstName 
        { 
            get => dependentFirstName; 
            set 
            { 
                dependentFirstName = value; 
                OnPropertyChanged(nameof(DependentFirstName)); 
            } 
        }

        public string DependentLastName 
        { 
            get => dependentLastName; 
            set 
            { 
                dependentLastName = value; 
                OnPropertyChanged(nameof(DependentLastName)); 
            } 
        }

        public string DependentSuffix 
        { 
            get => dependentSuffix; 
            set 
            { 
                dependentSuffix = value; 
                OnPropertyChanged(nameof(DependentSuffix)); 
            } 
        }

        public string DependentZipCode 
        { 
            get => dependentZipCode; 
            set 
            { 
                dependentZipCode = value; 
                OnPropertyChanged(nameof(DependentZipCode)); 
            } 
        }

        public string DependentDateOfBirth 
        { 
            get => dependentDateOfBirth; 
            set 
            { 
                dependentDateOfBirth = value; 
                OnPropertyChanged(nameof(DependentDateOfBirth)); 
            } 
        }

        public string CallbackNumber 
        { 
            get => callbackNumber; 
            set 
            { 
                callbackNumber = value; 
                OnPropertyChanged(nameof(CallbackNumber)); 
            } 
        }

        public int QuestionNumber 
        { 
            get => questionNumber; 
            set 
            { 
                questionNumber = value; 
                OnPropertyChanged(nameof(QuestionNumber)); 
            } 
        }

        public bool AnsweringQuestions 
        { 
            get => answeringQuestions; 
            set 
            { 
                answeringQuestions = value; 
                OnPropertyChanged(nameof(AnsweringQuestions)); 
            } 
        }

        public bool OutOfState 
        { 
            get => outOfState; 
            set 
            { 
                outOfState = value; 
                OnPropertyChanged(nameof(OutOfState)); 
            } 
        }

        public bool IsVeteran 
        { 
            get => isVeteran; 
            set 
            { 
                isVeteran = value; 
                OnPropertyChanged(nameof(IsVeteran)); 
            } 
        }

        public bool WentToProvider 
        { 
            get => wentToProvider; 
            set 
            { 
                wentToProvider = value; 
                OnPropertyChanged(nameof(WentToProvider)); 
            } 
        }

        public bool WentToVA 
        { 
            get => wentToVA; 
            set 
            { 
                wentToVA = value; 
                OnPropertyChanged(nameof(WentToVA)); 
            } 
        }

        public bool LinksFormVisible 
        { 
            get => linksFormVisible; 
            set 
            { 
                linksFormVisible = value; 
                // EitherFormVisible is refreshed whenever either form flag changes.
                // UploadPhotoAvailable is notified as well, because its getter depends on
                // linksFormVisible.
                EitherFormVisible = dependentFormVisible || linksFormVisible; 
                OnPropertyChanged(nameof(LinksFormVisible)); 
                OnPropertyChanged(nameof(UploadPhotoAvailable)); 
            } 
        }

        public bool UploadPhotoAvailable 
        { 
            // Combines platform support with the self form being shown. For example, on iOS with
            // only the dependent form visible this returns false, so ExecuteSubmit does not
            // require a photo.
            get => uploadPhotoAvailable && linksFormVisible; 
            set 
            { 
                uploadPhotoAvailable = value; 
                OnPropertyChanged(nameof(UploadPhotoAvailable)); 
            } 
        }

        public bool OtherSelected 
        { 
            get => otherSelected; 
            set 
            { 
                otherSelected = value; 
                OnPropertyChanged(nameof(OtherSelected)); 
            } 
        }

        public bool DependentOtherSelected 
        { 
            get => dependentOtherSelected; 
            set 
            { 
                dependentOtherSelected = value; 
                OnPropertyChanged(nameof(DependentOtherSelected)); 
            } 
        }

        public bool IsDependent 
        { 
            get => isDependent; 
            set 
            { 
                isDependent = value; 
                OnPropertyChanged(nameof(IsDependent)); 
            } 
        }

        public bool AddedToRecord 
        { 
            get => addedToRecord; 
            set 
            { 
                addedToRecord = value; 
                OnPropertyChanged(nameof(AddedToRecord)); 
            } 
        }

        public bool DependentFormVisible 
        { 
            get => dependentFormVisible; 
            set 
            { 
                dependentFormVisible = value; 
                EitherFormVisible = dependentFormVisible || linksFormVisible; 
                OnPropertyChanged(nameof(DependentFormVisible)); 
            } 
        }

        public bool EitherFormVisible 
        { 
            // Computed from the two form flags, so calling the setter with any value only raises
            // the notification.
            get => dependentFormVisible || linksFormVisible; 
            set 
            { 
                eitherFormVisible = value; 
                OnPropertyChanged(nameof(EitherFormVisible)); 
            } 
        }

        public bool HasZipCodeWarning 
        { 
            get => hasZipCodeWarning;
            set 
            {
                hasZipCodeWarning = value;
                OnPropertyChanged(nameof(HasZipCodeWarning));
            } 
        }

        public bool HasDateOfBirthWarning 
        { 
            get => hasDateOfBirthWarning;
            set 
            {
                hasDateOfBirthWarning = value;
                OnPropertyChanged(nameof(HasDateOfBirthWarning));
            } 
        }

        public bool HasPhoneWarning 
        { 
            get => hasPhoneWarning;
            set 
            {
                hasPhoneWarning = value;
                OnPropertyChanged(nameof(HasPhoneWarning));
            } 
        }

        public bool ShowDependentDisclaimer 
        { 
            get => showDependentDisclaimer;
            set 
            {
                showDependentDisclaimer = value;
                OnPropertyChanged(nameof(ShowDependentDisclaimer));
            } 
        }

        public int ButtonHeight 
        { 
            get => buttonHeight;
            set 
            {
                buttonHeight = value;
                OnPropertyChanged(nameof(ButtonHeight));
            } 
        }

        /// <summary>
        /// Takes a camera photo. Each failed step shows an error and stops: capture support first,
        /// then camera permission, then storage permission. A null result from the camera returns
        /// quietly and keeps any earlier photo.
        /// </summary>
        private async void ExecuteUpload(object obj)
        {
            if (!MediaPicker.IsCaptureSupported)
            {
                await DialogService.ShowError("Unable to open camera, please check your permissions in your device settings and try again.", "Oops", "Close", null, false);
                return;
            }

            if (!await CheckCameraPermissions())
            {
                await DialogService.ShowError("Unable to open camera, please check your permissions in your device settings and try again.", "Oops", "Close", null, false);
                return;
            }

            if (!await CheckStoragePermissions())
            {
                await DialogService.ShowError("Unable to access storage, please check your permissions in your device settings and try again.", "Oops", "Close", null, false);
                return;
            }

            var mediaFile = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions());

            if (mediaFile is null)
            {
                return;
            }

            // The rotated photo stream is read fully into memory once. The same bytes then feed
            // both the preview and the resized upload copy.
            var photoBytes = Read(mediaFile.GetStreamWithImageRotatedForExternalStorage());
            var ms = new MemoryStream(photoBytes);
            // The preview stream factory returns the single MemoryStream created above.
            Image = Xamarin.Forms.ImageSource.FromStream(() =>
            {
                return ms;
            });
            // Only the upload copy is resized, to the 800 by 600 bounds passed here, and then
            // base64-encoded into ImageSource. The preview keeps the full-size bytes.
            var resizedPhotoBytes = imageResizer.ResizeImage(photoBytes, 800, 600);
            ImageSource = Convert.ToBase64String(resizedPhotoBytes);
            // Changing the button text tells the user that tapping again replaces the current
            // photo.
            UploadText = "Retake Photo";
        }

        /// <summary>
        /// Returns whether the camera may be used. On Android, a disclosure dialog comes first
        /// until the user has accepted it once. If the user denies it, the method returns false
        /// without ever asking the system for permission. Other platforms check the status and
        /// request permission if it is not granted.
        /// </summary>
        private async Task<bool> CheckCameraPermissions()
        {
            var cameraPermission = await Permissions.CheckStatusAsync<Camera>();
            if (Device.RuntimePlatform == Device.Android)
            {
                if (!App.CurrentUserState.HasAcceptedCameraProminentDisclosure)
                {
                    var confirm = await DialogService.ShowConfirm(
                        "Camera Access",
                        "GarviRex requires permission to access your mobile device's camera to use this feature. Your camera is used in GarviRex for the purposes of " +
                        "scanning a credential to add to your account or for verification. The camera may also be used when submitting a request for user support. " +
                        "Your camera is not used without your express permission and approval.",
                        "Accept", "Deny");
                    if (confirm)
                    {
                        // The current state is read, changed and assigned back, so the accepted
                        // flag is stored through the App.CurrentUserState setter. The disclosure
                        // is then skipped on later calls.
                        var state = App.CurrentUserState;
                        state.HasAcceptedCameraProminentDisclosure = true;
                        App.CurrentUserState = state;
                    }
                    else
                    {
                        return false;
                    }
                    return cameraPermission == PermissionStatus.Granted || await Permissions.RequestAsync<Camera>() == PermissionStatus.Granted;
                }
                // On Android, once the disclosure was accepted on an earlier call, the status is
                // only checked and no request is made. A status that is not Granted therefore
                // returns false right away.
                return cameraPermission == PermissionStatus.Granted;
            }
            return cameraPermission == PermissionStatus.Granted || await Permissions.RequestAsync<Camera>() == PermissionStatus.Granted;
        }

        private async Task<bool> CheckStoragePermissions()
        {
            // Under the same platform and version condition that enables the photo feature in the
            // constructor, no storage permission is checked or requested.
            if (Device.RuntimePlatform == Device.Android && systemVersionChecker.IsGreaterThanOrEqualTo(30))
            {
                return true;
            }
            var storagePermission = await Permissions.CheckStatusAsync<StorageWrite>();
            return storagePermission == PermissionStatus.Granted || await Permissions.RequestAsync<StorageWrite>() == PermissionStatus.Granted;
        }

        private void HandleZipCodeUnfocused(object obj)
        {
            HasZipCodeWarning = !ValidateZipCode();
        }

        private void HandleDateOfBirthUnfocused(object obj)
        {
            HasDateOfBirthWarning = !ValidateDateOfBirth();
        }

        private void HandlePhoneUnfocused(object obj)
        {
            HasPhoneWarning = !ValidatePhoneNumber();
        }

        private bool ValidateZipCode()
        {
            // Only the length is checked, and it must be exactly 5 characters. A null value gives
            // false, because null compared with 5 is false. Digits are not enforced, so "1234a"
            // passes, while "12345-6789" fails.
            return DependentZipCode?.Length == 5;
        }

        private bool ValidateDateOfBirth()
        {
            // If parsing fails, date stays at DateTime.MinValue, and the first comparison below
            // rejects it. The parse uses the current culture's date formats.
            DateTime.TryParse(DependentDateOfBirth, out var date);

            // Dates before 1 January 1800 are rejected. There is no upper bound other than
            // DateTime.MaxValue, so future dates pass.
            return date != DateTime.MinValue && date != DateTime.MaxValue && date >= new DateTime(1800, 1, 1);
        }

        private bool ValidatePhoneNumber()
        {
            // The callback number is optional, so an empty or null value counts as valid.
            if (string.IsNullOrEmpty(CallbackNumber))
            {
                return true;
            }
            // Expects a dashed pattern with a first digit from 1 to 9, such as "312-555-0142".
            // "012-555-0142" fails because of its leading zero.
            return Regex.IsMatch(CallbackNumber, "^[1-9]\\d{2}-\\d{3}-\\d{4}");
        }

        /// <summary>
        /// Checks run in a fixed order and only the first failure is shown, each as an alert
        /// followed by a return. Checks that carry a form flag apply only while that form is
        /// visible, so a dependent-only submission skips the reason and photo checks.
        /// </summary>
        private async void ExecuteSubmit(object obj)
        {
            if (LinksFormVisible && string.IsNullOrEmpty(SelectedReason)) 
            {
                await DialogService.ShowAlert("Oops", "You need to select a reason for escalation from the dropdown field.");
                return;
            }
            if (DependentFormVisible && string.IsNullOrEmpty(DependentSelectedRelationship)) 
            {
                await DialogService.ShowAlert("Oops", "You need to select a relationship to the dependent from the dropdown field.");
                return;
            }
            if (LinksFormVisible && SelectedReason == "Other" && string.IsNullOrEmpty(OtherReason))
            {
                await DialogService.ShowAlert("Oops", "You need to input a reason in the textbox or select another option in the dropdown field above.");
                return;
            }
            if (DependentFormVisible && DependentSelectedRelationship == "Other" && string.IsNullOrEmpty(DependentOtherRelationship))
            {
                await DialogService.ShowAlert("Oops", "You need to input a reason in the textbox or select another option in the dropdown field above.");
                return;
            }
            // UploadPhotoAvailable already includes LinksFormVisible, so the photo is required
            // only when the self form is shown on a platform that offers the camera.
            if (LinksFormVisible && UploadPhotoAvailable && string.IsNullOrEmpty(ImageSource))
            {
                await DialogService.ShowAlert("Oops", "You must upload a vaccination record image.");
                return;
            }
            // The suffix and the callback number are not in this required list. The date of birth
            // is checked separately below through its parse.
            if (DependentFormVisible && (string.IsNullOrEmpty(DependentFirstName) || string.IsNullOrEmpty(DependentLastName) || string.IsNullOrEmpty(DependentZipCode)))
            {
                await DialogService.ShowAlert("Oops", "You must provide all requested dependent information to continue.");
                return;
            }
            if (DependentFormVisible && !ValidateDateOfBirth())
            {
                await DialogService.ShowAlert("Oops", "Invalid date of birth.");
                return;
            }
            if (DependentFormVisible && !ValidateZipCode())
            {
                await DialogService.ShowAlert("Oops", "Invalid zip code, please enter only the first 5 digits.");
                return;
            }
            if (!string.IsNullOrEmpty(CallbackNumber) && !ValidatePhoneNumber())
            {
                await DialogService.ShowAlert("Oops", "Invalid callback number.");
                return;
            }

            // A null response is treated the same as one with errors.
            var response = await apiService
                .Execute(c => c.SubmitEscalationForm(new SubmitHealthCardEscalationFormContract
                {
                    Reason = SelectedReason == "Other" ? OtherReason.Substring(0, Math.Min(OtherReason.Length, 100)) : SelectedReason,
                    Image = ImageSource,
                    IsOutOfState = OutOfState,
                    IsVeteran = IsVeteran,
                    DependentFirstName = DependentFirstName,
                    DependentLastName = DependentLastName,
                    DependentZipCode = DependentZipCode,
                    DependentSuffix = DependentSuffix,
                    DependentRelationship = DependentSelectedRelationship == "Other" ? DependentOtherRelationship.Substring(0, Math.Min(DependentOtherRelationship.Length, 100)) : DependentSelectedRelationship,
                    DependentDateOfBirth = DependentDateOfBirth,
                    GuardianDLNumber = App.LicenseState.DriverLicenseNumber,
                    GuardianName = $"{App.LicenseState.FirstName} {App.LicenseState.LastName}",
                    CallbackNumber = CallbackNumber,
                    AppVersion = GarviRex.Forms.Helpers.DeviceInfo.Current.AppVersion,
                }), true, true, "Oops");

            // The null-coalescing step turns a null response into HasErrors = true, so the success
            // path runs only for a non-null response without errors. On failure the page stays
            // open with everything the user entered.
            if (!(response?.HasErrors ?? true))
            {
                App.Logger.Log("Submitted LINKS escalation form.");
                await DialogService.ShowAlert("Success", "Your information has been submitted, you will receive updates at the email address: " + UserEmail, "Close");
                // The page is popped only after the user closes the success alert.
                await Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Handles the positive answer for the current step. Tests run in order, so the
        /// !IsDependent branches come before the dependent ones for the same QuestionNumber. For
        /// example, a dependent path at question 2 with AddedToRecord false lands in the second
        /// question-2 branch.
        /// </summary>
        private void ExecutePositive(object obj)
        {
            // First answer "My Health Card": the self path asks about vaccination outside the
            // state and switches the buttons to Yes and No.
            if (QuestionNumber == 1)
            {
                // Asking about vaccination card
                QuestionText = "Did you get your vaccination outside of the state of Dorneto?";
                UploadLabel = "Please tap below and take a picture of your physical proof of vaccination card. Make sure that all information on the card can be seen clearly and is legible.*";
                PermissionLabel = "*By submitting your vaccination record, you give GarviRex permission access the Dorneto Department of Health " +
                    "Immunization Database (LINKS) to resolve any issues with your vaccination record. Additionally, you certify that the information submitted " +
                    "is true, accurate, and complete, and the documents you have attached are not fraudulent.";
                PositiveText = "Yes";
                NegativeText = "No";
            }
            else if (QuestionNumber == 2 && !IsDependent)
            {
                // Ask about state vaccination
                OutOfState = true;
                AnsweringQuestions = false;
                WentToProvider = true;
                LinksFormVisible = true;
                QuestionText = "Please complete the form below for additional assistance.";
            }
            else if (QuestionNumber == 2)
            {
                // Ask about state vaccination (like above except this is for the dependent)
                ButtonHeight = 66;
                AddedToRecord = true;
                QuestionText = "Did your child/dependent get vaccinated outside of the state of Dorneto?";
                PositiveText = "Yes";
                NegativeText = "No";
            }
            else if (QuestionNumber == 3 && !IsDependent)
            {
                // Self path, vaccinated at the VA: IsVeteran makes question 4 take the veteran
                // branches in both handlers.
                IsVeteran = true;
                QuestionText = "You will need to contact the VA for an 'Authorization to Release Protected Health Information' form for release to " +
                    "the Dorneto Department of Health before it will be available in GarviRex. Have you done this?";
            }
            else if (QuestionNumber == 3 && AddedToRecord)
            {
                // Dependent vaccinated out of state: both forms are shown, so the dependent
                // details and a photo are both required on submit.
                OutOfState = true;
                AnsweringQuestions = false;
                WentToProvider = true;
                DependentFormVisible = true;
                LinksFormVisible = true;
                QuestionText = "Please complete the form below for additional assistance.";
            }
            else if (QuestionNumber == 3)
            {
                // Ask dependent card
                ShowDependentDisclaimer = false;
                AnsweringQuestions = false;
                DependentFormVisible = true;
                QuestionText = "Enter your child/dependent's information:";
            }
            else if (QuestionNumber == 4 && IsVeteran && !IsDependent)
            {
                // Self veteran who has already filed the release form: shows the self form.
                AnsweringQuestions = false;
                WentToVA = true;
                LinksFormVisible = true;
                QuestionText = "Please complete the form below for additional assistance.";
            }
            else if (QuestionNumber == 4 && AddedToRecord)
            {
                // Reuses IsVeteran to switch the next question to the VA release wording for the
                // dependent path, which then reaches the final branch at question 5.
                IsVeteran = true;  // switch for different message
                QuestionText = "Your child/dependent will need to contact the VA for an 'Authorization to Release Protected Health Information' form " +
                    "for release to the Dorneto Department of Health before it will be available in GarviRex. Have they done this?";
            }
            else
            {
                // Dependent VA path, where the release form has been filed: both forms are shown.
                AnsweringQuestions = false;
                WentToVA = true;
                LinksFormVisible = true;
                DependentFormVisible = true;
                QuestionText = "Please complete the form below for additional assistance.";
            }
            // Every branch increments the counter after its work, so each branch tests the value
            // from before this answer.
            QuestionNumber++;
        }

        /// <summary>
        /// Handles the negative answer. It branches on the same state as ExecutePositive and
        /// increments QuestionNumber at the end, except on the path that cancels.
        /// </summary>
        private void ExecuteNegative(object obj)
        {
            if (QuestionNumber == 1)
            {
                // Asking about dependent
                IsDependent = true;
                ButtonHeight = 106;
                UploadLabel = "Please tap below and take a picture of your child/dependent's proof of vaccination card. Make sure that all information on the card can be seen clearly and is legible.*";
                PermissionLabel = "*By submitting your child/dependent's vaccination record, you give GarviRex permission access the Dorneto Department of Health " +
                    "Immunization Database (LINKS) to resolve any issues with their vaccination record. Additionally, you certify that the information submitted " +
                    "is true, accurate, and complete, and the documents you have attached are not fraudulent.";
                QuestionText = "What issue are you having?";
                PositiveText = "My child/dependent's health card was not found or is incorrect.";
                NegativeText = "My child/dependent's LINKS record doesn't list me as a guardian.";
            }
            else if (QuestionNumber == 2 && !IsDependent)
            {
                // Ask about vaccination at the VA
                QuestionText = "Did you get your vaccine at the Veteran's Administration (VA)?";
            }
            else if (QuestionNumber == 2)
            {
                // Ask about dependent guardian status
                ButtonHeight = 66;
                ShowDependentDisclaimer = true;
                QuestionText = "Please reach out to your child/dependent's healthcare provider and ask them to add you as a guardian on their LINKS immunization record. LINKS allows for two listed parents/guardians. Ensure that the listed guardian's first and last name matches what is on your driver's license or state ID used for GarviRex.";
                PositiveText = "I have already done this.";
                NegativeText = "Cancel";
            }
            else if (QuestionNumber == 3 && !IsDependent)
            {
                // Self path, not vaccinated at the VA: shows the self form.
                AnsweringQuestions = false;
                WentToProvider = true;
                LinksFormVisible = true;
                QuestionText = "Please complete the form below for additional assistance.";
            }
            else if (QuestionNumber == 3 && AddedToRecord)
            {
                // Ask about dependent vaccination at the VA
                QuestionText = "Did your child/dependent get vaccinated at the Veteran's Administration (VA)?";
            }
            else if (QuestionNumber == 3)
            {
                // Cancel
                Cancel();
                return;
            }
            else if (QuestionNumber == 4 && IsVeteran && !IsDependent)
            {
                // Show contact VA info
                QuestionText = @"If you contact the VA, they can assist you with filing an 'Authorization to Release Protected Health Information' form " +
                    "for release to the Dorneto Department of Health. After this, please wait a day or two and check your SMART Health card with GarviRex again.";
                AnsweringQuestions = false;
            }
            else if (QuestionNumber == 4 && AddedToRecord)
            {
                // Dependent not vaccinated at the VA: both forms are shown.
                AnsweringQuestions = false;
                WentToProvider = true;
                LinksFormVisible = true;
                DependentFormVisible = true;
                QuestionText = "Please complete the form below for additional assistance.";
            }
            else
            {
                // Show contact VA
                QuestionText = @"If your child/dependent contacts the VA, they can assist your child/dependent with filing an 'Authorization to Release Protected Health Information' " +
                        "form for release to the Dorneto Department of Health. After this, please wait a day or two and check for your child/dependent's SMART Health card with GarviRex again.";
                AnsweringQuestions = false;
            }
            QuestionNumber++;
        }

        private void ExecuteCancel(object obj)
        {
            Cancel();
        }

        /// <summary>
        /// Puts every wizard flag, form field, label and photo back to the constructor's starting
        /// values, so a new pass starts at question 1. Setting the form flags to false also
        /// refreshes EitherFormVisible and UploadPhotoAvailable.
        /// </summary>
        private void Cancel()
        {
            AddedToRecord = false;
            AnsweringQuestions = true;
            DependentOtherSelected = false;
            DependentFormVisible = false;
            IsDependent = false;
            IsVeteran = false;
            LinksFormVisible = false;
            OtherSelected = false;
            OutOfState = false;
            ShowDependentDisclaimer = false;
            WentToProvider = false;
            WentToVA = false;
            DependentFirstName = string.Empty;
            DependentLastName = string.Empty;
            DependentDateOfBirth = string.Empty;
            DependentSuffix = string.Empty;
            DependentSelectedRelationship = string.Empty;
            DependentOtherRelationship= string.Empty;
            DependentZipCode = string.Empty;
            CallbackNumber = string.Empty;
            ImageSource = string.Empty;
            OtherReason = string.Empty;
            NegativeText = "My Child/Dependent's Health Card";
            PermissionLabel = string.Empty;
            PositiveText = "My Health Card";
            QuestionText = "What do you need assistance with?";
            SelectedReason = string.Empty;
            UploadLabel = string.Empty;
            UploadText = "Take Photo";
            // The email is read again from the current user state instead of keeping the earlier
            // value.
            UserEmail = App.CurrentUserState.EmailAddress;
            QuestionNumber = 1;
            ButtonHeight = 66;
            Image = null;
        }

        /// <summary>
        /// Copies all remaining bytes of the stream into a new array. Only the temporary
        /// MemoryStream is disposed here; the input stream is left open.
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
