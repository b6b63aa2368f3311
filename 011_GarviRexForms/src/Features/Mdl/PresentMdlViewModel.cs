using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Iso18013.SessionManagers.Present;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Mdl.Models;
using GarviRex.Forms.Features.Mdl.Pages;
using GarviRex.Forms.Features.Mdl.Services;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.PlatformServices;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using ZXing.Common;

namespace GarviRex.Forms.Features.Mdl
{
    /// <summary>
    /// The single-view mDL screen: download, the developer settings (inherited from
    /// MdlSettingsPageViewModel) and sharing by QR code. PageState takes the MdlPageState names.
    /// </summary>
    public class PresentMdlViewModel : MdlSettingsPageViewModel
    {
        private readonly IMdlDownloadService mdlDownloadService;
        private readonly IMdlPermissionService permissionService;
        private readonly IMdlPresentSessionFactory presentSessionFactory;

        private string pageState = MdlPageState.Initializing;
        private bool showSettings;
        private bool isExpired;
        private bool isSharing;
        private string status;
        private string qrCodeValue;
        private EncodingOptions barcodeOptions = new EncodingOptions { Width = 360, Height = 360, PureBarcode = true };
        private CancellationTokenSource shareCancellationTokenSource;

        public PresentMdlViewModel(
            IMdlOptions mdlOptions,
            IMdlDownloadService mdlDownloadService,
            IMdlPermissionService permissionService,
            IMdlPresentSessionFactory presentSessionFactory) : base(mdlOptions)
        {
            this.mdlDownloadService = mdlDownloadService;
            this.permissionService = permissionService;
            this.presentSessionFactory = presentSessionFactory;

            ShowSettingsCommand = new Command(() => ShowSettings = true);
            DownloadMdlCommand = new AsyncCommand(Download);
            ShareMdlCommand = new AsyncCommand(Share);
            StopShareCommand = new Command(StopShare);
        }

        public ICommand ShowSettingsCommand { get; }
        public ICommand DownloadMdlCommand { get; }
        public ICommand ShareMdlCommand { get; }
        public ICommand StopShareCommand { get; }

        public string PageState
        {
            get => pageState;
            set { pageState = value; OnStateChanged(); }
        }

        public bool ShowSettings
        {
            get => showSettings;
            set { showSettings = value; OnStateChanged(); }
        }

        public bool IsExpired
        {
            get => isExpired;
            set { isExpired = value; OnStateChanged(); }
        }

        public bool IsSharing
        {
            get => isSharing;
            set { isSharing = value; OnStateChanged(); }
        }

        public bool ShowShare => PageState == MdlPageState.Share && !ShowSettings && !IsSharing;

        public bool ShowDownloadMdl => PageState == MdlPageState.Download && !ShowSettings && !IsExpired;

        public string Status
        {
            get => status;
            set { status = value; OnPropertyChanged(nameof(Status)); }
        }

        public string QrCodeValue
        {
            get => qrCodeValue;
            set
            {
                qrCodeValue = value;
                OnPropertyChanged(nameof(QrCodeValue));
                OnPropertyChanged(nameof(QrCodeVisible));
            }
        }

        public bool QrCodeVisible => !string.IsNullOrEmpty(QrCodeValue);

        public EncodingOptions BarcodeOptions
        {
            get => barcodeOptions;
            set { barcodeOptions = value; OnPropertyChanged(nameof(BarcodeOptions)); }
        }

        /// <summary>
        /// No stored mDL leads to the download step, one that expired and could not be renewed to
        /// the renew step, otherwise sharing is configured and offered.
        /// </summary>
        public async Task OnAppearing()
        {
            // Applying settings sends this message: the new key settings need a new download.
            MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(this, MessageCenterKeys.NavigateToMdlDownload, _ =>
            {
                ShowSettings = false;
                PageState = MdlPageState.Download;
            });

            if (IsSharing)
                return;

            IsLoading = true;
            PageState = MdlPageState.Initializing;

            var result = await mdlDownloadService.RefreshExpired();
            if (result == null)
            {
                PageState = MdlPageState.Download;
            }
            else if (result.HasErrors)
            {
                IsExpired = true;
                PageState = MdlPageState.Download;
            }
            else
            {
                await mdlDownloadService.ConfigureShare();
                PageState = MdlPageState.Share;
            }

            IsLoading = false;
        }

        public override Task OnDisappearing()
        {
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(this, MessageCenterKeys.NavigateToMdlDownload);
            StopShare();
            return base.OnDisappearing();
        }

        private async Task Download()
        {
            if (IsLoading)
                return;

            IsLoading = true;
            var result = await mdlDownloadService.Download(IsExpired);
            var downloaded = result?.Result == true;
            if (downloaded)
            {
                await mdlDownloadService.ConfigureShare();
                IsExpired = false;
                PageState = MdlPageState.Share;
            }

            IsLoading = false;

            if (!downloaded)
                await DialogService.ShowError("There was an error downloading your mDL. Please contact support if this issue persists", "Oops", "Close");
        }

        private async Task Share()
        {
            if (IsSharing || !await permissionService.RequestAsync())
                return;

            IsSharing = true;
            shareCancellationTokenSource = new CancellationTokenSource();
            try
            {
                await using var session = await presentSessionFactory.StartSession(HandleStart, HandleRequest, shareCancellationTokenSource.Token);
                QrCodeValue = session.MdlPresentInitialization?.QrCode;
                Status = "Share for scan...";
                await session.ResultTask;
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                App.Logger.LogException(e);
                await DialogService.ShowError("There was an error sharing your license. If this issue persists, please contact support", "Oops", "Close");
            }
            finally
            {
                QrCodeValue = null;
                IsSharing = false;
            }
        }

        private void StopShare()
        {
            shareCancellationTokenSource?.Cancel();
            QrCodeValue = null;
            IsSharing = false;
        }

        private Task HandleStart(CancellationToken cancellationToken)
        {
            Status = "Waiting For Request...";
            QrCodeValue = null;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The holder decides on the approval page; closing it without a choice sends nothing.
        /// </summary>
        private async Task HandleRequest(IMdlDocumentRequest documentRequest, CancellationToken cancellationToken)
        {
            Status = "Connected";

            var vm = new MdlApprovalPageViewModel { Request = documentRequest };
            var page = new MdlApprovalPage(vm);
            var decision = new TaskCompletionSource<bool?>();
            page.Disappearing += (sender, args) => decision.TrySetResult(vm.IsApproved);

            await Device.InvokeOnMainThreadAsync(() => Navigation.PushModalAsync(page, false));

            var approved = await decision.Task;
            if (approved == true)
            {
                Status = "Sending...";
                await documentRequest.SendResponse(cancellationToken, vm.ApprovedItems.Select(x => x.Key).ToList());
                Status = "Sent";
            }
            else if (approved == false)
            {
                await documentRequest.RejectAndClose();
            }
        }

        private void OnStateChanged()
        {
            OnPropertyChanged(nameof(PageState));
            OnPropertyChanged(nameof(ShowSettings));
            OnPropertyChanged(nameof(IsExpired));
            OnPropertyChanged(nameof(IsSharing));
            OnPropertyChanged(nameof(ShowShare));
            OnPropertyChanged(nameof(ShowDownloadMdl));
        }
    }
}
