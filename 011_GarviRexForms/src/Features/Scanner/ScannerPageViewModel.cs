/*
 * Abstract base view model for scanner screens. OnAppearing first checks camera permission, which
 * can mean an Android disclosure dialog, the system prompt or a settings popup. It then starts
 * barcode scanning, plus NFC tag reading when the subclass opts in, and creates an mDL read
 * session if none exists. OnDisappearing stops scanning and disposes that session. Both skip their
 * work while IsConnectingToMdl is set. Subclasses supply the symbologies, bar texts and the
 * barcode, NFC and mDL engagement handlers, while the selected company is resolved lazily from the
 * current user's stored company id.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Common.Unified.Features.VerifyYou;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.PlatformServices;
using GarviRex.Forms.Resource.Helpers;
using Plugin.FirebasePushNotification;
using Xamarin.Essentials;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;
using Device = Xamarin.Forms.Device;
using Common.Iso18013.NfcTransport;
using Common.Iso18013.SessionManagers.Reader;
using Common.Iso18013;
using Colors = GarviRex.Forms.Resource.Helpers.Colors;

namespace GarviRex.Forms.Features.Scanner
{
    public abstract class ScannerPageViewModel : BaseViewModel
    {
        #region Properties
        /// <summary>
        /// Configured in OnAppearing only while MdlSessionHandle is null; its WaitForRead result
        /// becomes the handle that OnDisappearing disposes.
        /// </summary>
        private readonly IMdlReadSessionFactory mdlReadSessionFactory;

        public ObservableCollection<VerifyYouProCompanyContract> Companies { get; set; } = new ObservableCollection<VerifyYouProCompanyContract>();

		/// <summary>
		/// Cache for the SelectedCompany getter; once set it is not looked up again unless the
		/// setter replaces it.
		/// </summary>
		protected VerifyYouProCompanyContract selectedCompany;
        protected readonly IBarcodeScanningService BarcodeScanningService;
        protected readonly IBarcodeParser ParseBarcodeService;
        protected readonly INfcTransportProvider NfcTransportProvider;
        /// <summary>
        /// Set when the permission-denied popup is shown, which blocks a second popup and the
        /// permission check in OnAppearing; cleared at the end of OnAppearing.
        /// </summary>
        private bool showingPopup;


        /// <summary>
        /// All four services come from the App container at construction, so they must be
        /// registered before any scanner view model is created.
        /// </summary>
        public ScannerPageViewModel()
        {
            BarcodeScanningService = App.Resolve<IBarcodeScanningService>();
            ParseBarcodeService = App.Resolve<IBarcodeParser>();
            NfcTransportProvider = App.Resolve<INfcTransportProvider>();
            mdlReadSessionFactory = App.Resolve<IMdlReadSessionFactory>();
        }

        /// <summary>
        /// Assigned by the page; StartScanner invokes it with Symbologies and
        /// NativeScanningComplete as the result callback, and does nothing if it is unset.
        /// </summary>
        public Action<ScannerSymbology[], Func<BarcodeScanResult, Task>> InitializeScanner { get; set; }
        public Func<string, string, string, Task> DisplayAlert { get; set; }

        public string PersonalUseString => "Personal Use";

        public abstract bool CanShowVerifyYouProCompany { get; }
        public bool HasCompanySelected => App.CurrentUserState?.VerifyYouProCompanyId != null;

        public abstract string TopBarText { get; }
        public abstract string BottomBarText { get; }
        public abstract ScannerSymbology[] Symbologies { get; }

        protected virtual Task<bool> CanActivateCamera() => Task.FromResult(true);
        /// <summary>
        /// One eighth of the screen height, capped at 90: a height of 640 gives 80, while 800 gives
        /// 100 and is clamped to 90.
        /// </summary>
        public double BarHeights => Math.Min(App.ScreenHeight / 8, 90);

        public Color BackgroundColor
        {
            get
            {
                var currentScanner = ScannerName;
                // Green only when a real company name is shown; "Personal Use" or a null name
                // (company display disabled) gives GhostWhite.
                return !string.IsNullOrEmpty(currentScanner) && currentScanner != PersonalUseString ? Colors.HighlightGreen : Color.GhostWhite;
            }
        }

        public string ScannerName
        {
            get
            {
                // Null means the company is not shown at all; otherwise "Personal Use" is used
                // when the user has no company id or it matches no loaded company.
                if (!CanShowVerifyYouProCompany)
                    return null;

                var companyName = SelectedCompany?.Name;
                return companyName == null || !HasCompanySelected ? PersonalUseString : companyName;
            }
        }

        public VerifyYouProCompanyContract SelectedCompany
        {
            get
            {
                // Lookup runs only while the cache is empty, so if Companies is not yet populated
                // the getter returns null and retries on the next read; SingleOrDefault throws if
                // two companies share the id.
                if (selectedCompany == null && HasCompanySelected)
                {
                    selectedCompany = Companies?.SingleOrDefault(x => x.Id == App.CurrentUserState?.VerifyYouProCompanyId);
                }

                
				return selectedCompany;
            }
            set => selectedCompany = value;
        }
        #endregion

        #region Command
        private async Task CheckCameraPermissions()
        {
            var permission = await CheckPermissions(new Permissions.Camera());

            // Any non-granted state starts the flow. Unknown means the permission has not been
            // asked yet, so the system prompt is shown.
            if (permission != PermissionStatus.Granted)
            {
                // On Android, users who have not accepted the in-app disclosure must confirm it
                // before the system prompt; declining falls through to the settings popup below.
                if (Device.RuntimePlatform == Device.Android && !App.CurrentUserState.HasAcceptedCameraProminentDisclosure)
                {
                    var allowCamera = await DialogService.ShowConfirm("Camera Access",
                        "GarviRex requires permission to access your mobile device's camera to use this feature. Your camera is used in GarviRex for the purposes of scanning a credential to add to your account or for verification. The camera may also be used when submitting a request for user support. Your camera is not used without your express permission and approval.", "Accept", "Deny");

                    if (allowCamera)
                    {
                        var user = App.CurrentUserState;
                        user.HasAcceptedCameraProminentDisclosure = true;
                        // The modified user is assigned back through the App.CurrentUserState
                        // setter rather than only being changed in place.
                        App.CurrentUserState = user;

                        var permissionResponse = await Permissions.RequestAsync<Permissions.Camera>(); // Prompt user to accept acesss to camera

                        if (permissionResponse == PermissionStatus.Granted)
                        {
                            // Returning here skips the settings popup at the end of the method.
                            await StartScanner();
                            return;
                        }
                    }
                }
                else if (permission == PermissionStatus.Unknown)
                {
                    permission = await Permissions.RequestAsync<Permissions.Camera>(); // Prompt user to accept acesss to camera

                    if (permission == PermissionStatus.Granted)
                    {
                        await StartScanner();
                        return;
                    }
                }
            }

            // Reached when access is denied or restricted, the disclosure is declined, or the
            // system request is refused.
            if(permission != PermissionStatus.Granted) // Launch settings and prompt user to allow camera access
                await ShowPermissionDeniedPrompt("To use this feature, you must enable camera permissions in your device settings.");
        }

        /// <summary>
        /// With the default forcePromptWhenUnknown of false, this only reports the status;
        /// CheckCameraPermissions handles Unknown itself.
        /// </summary>
        protected async Task<PermissionStatus> CheckPermissions<T>(T permission, bool forcePromptWhenUnknown = false) where T : Permissions.BasePermission, new()
        {
            var status = await Permissions.CheckStatusAsync<T>();
            if (status == PermissionStatus.Unknown && forcePromptWhenUnknown)
                return await Permissions.RequestAsync<T>();

            return status;
        }

        protected async Task ShowPermissionDeniedPrompt(string permissionDeniedText)
        {
            // Prevents stacking another popup while one from an earlier call is still flagged as
            // showing.
            if (showingPopup)
                return;

            var popup = new Popup("scanVerifyYouPopup", "Alert" ) 
            { 
                SubHeaderText = permissionDeniedText 
            };

            popup.AddPositiveAction("Settings", () =>
            {
                App.Resolve<ISettingsService>().OpenSettings();
            });

            popup.AddDismiss();

            showingPopup = true;
            await popup.Show();
        }

        /// <summary>
        /// Each read creates a new Command that runs the virtual CompanyChanged hook.
        /// </summary>
        public ICommand CompanyChangedCommand => new Command(async () => await CompanyChanged());

        protected virtual Task CompanyChanged()
        {
            return Task.CompletedTask;
        }

        public virtual Task OnTabAppearing() => Task.CompletedTask;
        protected bool IsConnectingToMdl { get; set; }

        protected IMdlReadSessionHandle MdlSessionHandle { get; private set; }

        /// <summary>
        /// Order matters: permissions are settled before the scanner and the mDL session start.
        /// </summary>
        public async Task OnAppearing()
        {
            if (IsConnectingToMdl)
                return;

            //Ensure that we do not try to connect to available services before we've checked permissions
            if(!showingPopup)
                await CheckCameraPermissions();

            // Subclasses can override CanActivateCamera to hold the scanner back; the base always
            // allows it.
            if (await CanActivateCamera())
                await StartScanner();

            // A false result from Configure leaves the handle null, so setup is tried again on the
            // next appearance; exceptions are logged rather than thrown.
            if (MdlSessionHandle == null)
            {
                try
                {
                    IMdlReadConfigurationOptions mdlSessionOptions = new MdlReadConfigurationOptions(new MdlReadDebugOptions());
                    if (await mdlReadSessionFactory.Configure(mdlSessionOptions))
                    {
                        MdlSessionHandle = mdlReadSessionFactory.WaitForRead(MdlHandleEngage);
                    }
                }
                catch (Exception mdlConfigureError)
                {
                    App.Logger.LogException(mdlConfigureError);
                }
            }

            showingPopup = false;
        }

        public async Task OnDisappearing()
        {
            // Leaving the scanner and session running during an mDL connection keeps the
            // connection from being torn down by navigation.
            if (IsConnectingToMdl)
                return;

            await StopScanner();

            if (MdlSessionHandle != null)
            {
                try
                {
                    // The handle is cleared even if disposal throws, so the next OnAppearing
                    // builds a fresh session.
                    await MdlSessionHandle.DisposeAsync();
                }
                catch (Exception ex)
                {
                    App.Logger.LogException(ex);
                }
                MdlSessionHandle = null;
            }
        }

        protected async Task StartScanner()
        {
            InitializeScanner?.Invoke(Symbologies, NativeScanningComplete);
            BarcodeScanningService.StartScanning();

            // NFC reading is optional per subclass; failures are logged so barcode scanning keeps
            // running.
            if (ShouldScanForMdl)
            {
                try
                {
                    await NfcTransportProvider.StartReadingTags(new ReadConfiguration { OnTagFound = ReadNfcTag });
                }
                catch (Exception ex)
                {
                    App.Logger.LogException(ex);
                }
            }
        }

        public abstract Task NativeScanningComplete(BarcodeScanResult result); // Called when native layer has scanned a qr code

        protected async Task StopScanner()
        {
            BarcodeScanningService.StopScanning();
            // Mirrors StartScanner, so NFC is only stopped for subclasses that started it.
            if (ShouldScanForMdl)
            {
                try
                {
                    await NfcTransportProvider.StopReadingTags();
                }
                catch (Exception ex)
                {
                    App.Logger.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Receives the raw tag bytes passed to ReadConfiguration.OnTagFound in StartScanner.
        /// </summary>
        protected abstract void ReadNfcTag(byte[] nfcTag);

        protected abstract bool ShouldScanForMdl { get; }
        /// <summary>
        /// Passed to WaitForRead as the callback for an incoming mDL engagement, with a
        /// cancellation token.
        /// </summary>
        protected abstract Task MdlHandleEngage(IMdlReadEngageRequest arg, CancellationToken cancellationToken);

        #endregion
    }
}
