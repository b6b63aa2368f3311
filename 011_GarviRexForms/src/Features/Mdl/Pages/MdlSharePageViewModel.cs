/*
 * Runs the screen that presents a stored mDL to a reader. It covers permission, a timed session,
 * the QR code, reader trust checks, user approval, sending the response and logging it. Share
 * requests Bluetooth permission and opens a presentation log, then races StartSession against a
 * 180-second delay. StartSession gets a session from the factory, with HandleStart and
 * HandleRequest as callbacks, and shows its QR code. HandleRequest either sends claims straight
 * away to a reader the user trusts, or pushes an approval page whose Disappearing handler sends or
 * rejects. Shared state ties these together: shareCancellationTokenSource, IsSharing,
 * IsApprovalInProgress and CurrentShareState, whose setters raise change notifications for the
 * flags derived from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex;
using GarviRex.Common.Unified.Features.DigitalCertificates;
using GarviRex.Common.Unified.Features.Mdl;
using Common.Iso18013.Bluetooth;
using Common.Iso18013.Certificates;
using Common.Iso18013.SessionManagers.Present;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.FeatureManagement;
using GarviRex.Forms.Features.Mdl.Domain;
using GarviRex.Forms.Features.Mdl.Models;
using GarviRex.Forms.Features.Mdl.Services;
using GarviRex.Forms.Features.Mdl.Views;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Infrastructure.MessageBus;
using GarviRex.Forms.CredentialLogs.Services;
using GarviRex.Forms.PlatformServices;
using GarviRex.Forms.Services;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing.Common;

namespace GarviRex.Forms.Features.Mdl.Pages
{
    public class MdlSharePageViewModel : BasePageViewModel
    {
        /// <summary>
        /// 180000 ms is three minutes. It bounds the Task.Delay raced in Share and sets the
        /// countdown length in StartShareTimer, so the session and the displayed timer share one
        /// duration.
        /// </summary>
        private const int sessionLengthMs = 180000;
        
        private readonly IBleStatus bleStatus;
        private readonly IOpenUrlService openUrlService;
        private readonly IMdlUsageService mdlUsageService;
        private readonly IPresentLogService presentLogService;
        private readonly IMdlDownloadService mdlDownloadService;
        private readonly IMdlPermissionService permissionService;
        private readonly IMdlShareLogRepository mdlShareLogRepository;
        private readonly IMdlPresentSessionFactory presentSessionFactory;

        private bool isSharing;
        private string status;
        private string successText;
        private string failureText;

        private string barcodeValue = string.Empty;
        private string transferMessage;
        /// <summary>
        /// The colon is escaped because TimeSpan custom formats need it. 180000 ms formats as
        /// "03:00", which is what shows before the first timer tick.
        /// </summary>
        private string shareTimeRemainingText = TimeSpan.FromMilliseconds(sessionLengthMs).ToString("mm\\:ss");
        private double shareTimeRemainingProgress;
        /// <summary>
        /// Created by StartShareTimer and disposed by StopShareTimer. Its callback receives
        /// shareTimerState as the state object.
        /// </summary>
        private Timer shareTimer;
        private TimerState shareTimerState;
        private ShareState currentShareState;
        private EncodingOptions barcodeOptions;

        /// <summary>
        /// A new source is created on each Share call. CancelShare cancels it, and so does Share
        /// when the delay wins. Its token flows through the session factory into HandleStart and
        /// HandleRequest.
        /// </summary>
        private CancellationTokenSource shareCancellationTokenSource;
        private bool isRefreshing;
        private bool isApprovalInProgress;

        private Thickness titleViewMargin;

        public MdlSharePageViewModel(
            IBleStatus bleStatus,
            IOpenUrlService openUrlService,
            IMdlUsageService mdlUsageService,
            IFeatureProvider featureProvider,
            IPresentLogService presentLogService,
            IMdlDownloadService mdlDownloadService,
            IMdlPermissionService permissionService,
            IMdlShareLogRepository mdlShareLogRepository,
            IMdlPresentSessionFactory presentSessionFactory)
        {
            this.bleStatus = bleStatus;
            this.openUrlService = openUrlService;
            this.mdlUsageService = mdlUsageService;
            this.presentLogService = presentLogService;
            this.permissionService = permissionService;
            this.mdlDownloadService = mdlDownloadService;
            this.mdlShareLogRepository = mdlShareLogRepository;
            this.presentSessionFactory = presentSessionFactory;

            // Android uses App.TitleViewMargin unchanged. Other platforms keep its top, right and
            // bottom but use -16 on the left.
            TitleViewMargin = Device.RuntimePlatform == Device.Android
               ? App.TitleViewMargin
                : new Thickness(-16, App.TitleViewMargin.Top, App.TitleViewMargin.Right, App.TitleViewMargin.Bottom);

            // 360x360 ZXing encoding. PureBarcode renders the code alone, without its content text
            // under the image.
            BarcodeOptions = new EncodingOptions()
            {
                Width = 360,
                Height = 360,
                PureBarcode = true,
            };
            
            // Starting at Ready makes IsReady true as soon as loading is off, and makes IsNotReady
            // false.
            CurrentShareState = ShareState.Ready;
            
            // Read once at construction. It gates IsSettingsEnabled and is not re-evaluated for
            // the life of this view model.
            IsMdlDeveloper = featureProvider.IsEnabledIgnoreRefresh(GarviRex.Common.Unified.Features.FeatureManagement.FeatureFlagType.MdlDeveloper);

            // This is a plain Command over an async lambda, unlike the other AsyncCommands. Share
            // catches its own exceptions in its catch blocks.
            ShareCommand = new Command(async () => await Share());
            CloseCommand = new AsyncCommand(Close);
            DeleteCommand = new AsyncCommand(Delete);
            HistoryCommand = new AsyncCommand(History);
            RefreshCommand = new AsyncCommand(Refresh);
            SettingsCommand = new AsyncCommand(OpenSettings);
            HyperlinkCommand = new AsyncCommand(OpenHyperlink);

            // Applied developer settings take effect once the mDL is downloaded again with them:
            // the share page the settings were opened from closes them, downloads and configures.
            MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(this, "NavigateToMdlDownload", async subscriber =>
            {
                // When Navigation is null or the top page isn't MdlSettingsPage, the message is
                // ignored. This prevents popping some unrelated page.
                if (Navigation?.NavigationStack.LastOrDefault() is not MdlSettingsPage)
                    return;
                await Navigation.PopAsync(false);
                // Refresh re-checks IsRefreshEnabled, so this does nothing while loading, sharing
                // or approving.
                await Refresh();
            });
        }

        /// <summary>
        /// Raised by CancelShare after the token is cancelled and before the state returns to
        /// Ready.
        /// </summary>
        public event EventHandler SharingEngagementEnded;

        public event EventHandler SharingEngagementStarted;

        public ICommand ShareCommand { get; set; }

        public IAsyncCommand CloseCommand { get; set; }

        public IAsyncCommand DeleteCommand { get; set; }

        public IAsyncCommand HistoryCommand { get; set; }

        public IAsyncCommand RefreshCommand { get; set; }

        public IAsyncCommand SettingsCommand { get; set; }

        public IAsyncCommand HyperlinkCommand { get; set; }

        public bool IsMdlDeveloper { get; set; }

        public bool IsDeleteEnabled => !IsSharing;

        public bool IsSettingsEnabled => IsMdlDeveloper && !IsSharing;

        public bool IsShareConfigured { get; set; }

        /// <summary>
        /// Besides storing the flag, the setter notifies every property derived from sharing. These
        /// include CloseText, IsCloseEnabled and the refresh, delete and settings flags.
        /// </summary>
        public bool IsSharing
        {
            get => isSharing;

            set
            {
                // The countdown starts only on a false-to-true change. Setting true while already
                // true does not restart it, and setting false does not stop it.
                if (value is true && value != isSharing)
                    StartShareTimer();

                isSharing = value;

                OnPropertyChanged(nameof(IsSharing));
                OnPropertyChanged(nameof(CloseText));
                OnPropertyChanged(nameof(IsCloseEnabled));
                OnPropertyChanged(nameof(IsDeleteEnabled));
                OnPropertyChanged(nameof(IsRefreshEnabled));
                OnPropertyChanged(nameof(IsSettingsEnabled));
                OnPropertyChanged(nameof(ShareTimeRemainingText));
            }
        }

        /// <summary>
        /// The equality guard skips redundant notifications. The flag also blocks refresh, and
        /// makes OnAppearing and OnDisappearing do nothing while the approval page is being pushed.
        /// </summary>
        public bool IsApprovalInProgress
        {
            get => isApprovalInProgress;
            set
            {
                if (value == isApprovalInProgress) return;

                isApprovalInProgress = value;
                OnPropertyChanged(nameof(IsApprovalInProgress));
                OnPropertyChanged(nameof(IsRefreshEnabled));
            }
        }

        public bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                if (value == isRefreshing) return;

                isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }
        
        public string BarcodeValue
        {
            get => barcodeValue;

            set
            {
                // Null is stored as empty, so IsBarcodeVisible is false after a clear or when the
                // session supplied no QR code.
                barcodeValue = value ?? string.Empty;

                OnPropertyChanged(nameof(BarcodeValue));
                OnPropertyChanged(nameof(IsBarcodeVisible));
            }
        }

        public string TransferMessage
        {
            get => transferMessage;
            set
            {
                transferMessage = value;

                OnPropertyChanged(nameof(TransferMessage));
            }
        }

        public bool IsBarcodeVisible => !string.IsNullOrEmpty(barcodeValue);

        public string Status
        {
            get => status;

            set
            {
                status = value;

                OnPropertyChanged(nameof(Status));
            }
        }

        public Thickness TitleViewMargin
        {
            get => titleViewMargin;
            set
            {
                titleViewMargin = value;
                OnPropertyChanged(nameof(TitleViewMargin));
            }
        }

        /// <summary>
        /// There is no equality check, so every assignment re-raises all the state-derived flags,
        /// even when the state is unchanged.
        /// </summary>
        public ShareState CurrentShareState
        {
            get => currentShareState;
            set
            {
                currentShareState = value;

                OnPropertyChanged(nameof(CurrentShareState));
                OnPropertyChanged(nameof(IsReady));
                OnPropertyChanged(nameof(IsClosed));
                OnPropertyChanged(nameof(IsExpired));
                OnPropertyChanged(nameof(IsFailure));
                OnPropertyChanged(nameof(CloseText));
                OnPropertyChanged(nameof(IsNotReady));
                OnPropertyChanged(nameof(IsListening));
                OnPropertyChanged(nameof(IsCompleted));
                OnPropertyChanged(nameof(IsTransferring));
                OnPropertyChanged(nameof(IsCloseEnabled));
            }
        }

        /// <summary>
        /// Combines the base loading flag with the state. Ready while still loading reports false.
        /// </summary>
        public bool IsReady => IsNotLoading && CurrentShareState == ShareState.Ready;

        public bool IsExpired => CurrentShareState == ShareState.Expired;

        public bool IsListening => CurrentShareState == ShareState.Listening;

        public bool IsTransferring => CurrentShareState == ShareState.Transferring;

        public bool IsCompleted => CurrentShareState == ShareState.Completed;

        public bool IsClosed => CurrentShareState == ShareState.Closed;

        public bool IsFailure => CurrentShareState == ShareState.Failed;

        /// <summary>
        /// Compares only the state and ignores loading, so it is not the negation of IsReady.
        /// </summary>
        public bool IsNotReady => CurrentShareState != ShareState.Ready;

        /// <summary>
        /// Refresh sets IsLoading first, so a second Refresh during a download sees this as false
        /// and returns.
        /// </summary>
        public bool IsRefreshEnabled => !IsLoading && !IsSharing && !IsApprovalInProgress;

        public string SuccessText
        {
            get => successText;
            set
            {
                successText = value;
                OnPropertyChanged(nameof(SuccessText));
            }
        }

        public string FailureText
        {
            get => failureText;
            set
            {
                failureText = value;
                OnPropertyChanged(nameof(FailureText));
            }
        }

        public EncodingOptions BarcodeOptions
        {
            get => barcodeOptions;
            set
            {
                barcodeOptions = value;
                OnPropertyChanged(nameof(BarcodeOptions));
            }
        }

        /// <summary>
        /// Enabled while sharing, where the button cancels, or after Closed or Completed, where it
        /// reads "Done". It stays disabled in Ready, Listening without sharing, Expired and Failed.
        /// </summary>
        public bool IsCloseEnabled => IsSharing || CurrentShareState == ShareState.Closed || CurrentShareState == ShareState.Completed;

        /// <summary>
        /// The state is checked before IsSharing. For example, Completed while IsSharing is still
        /// true yields "Done", not "Cancel". Failed with sharing off yields an empty string.
        /// </summary>
        public string CloseText 
        {
            get
            {
                if (CurrentShareState == ShareState.Closed)
                    return "Done";
                if (CurrentShareState == ShareState.Completed)
                    return "Done";
                if (IsSharing) 
                    return "Cancel";
                
                return string.Empty;
            }
        }

        public bool ShowContactless
        {
            get
            {
                // True only on Android when the version string is exactly "4.4" or the major
                // version is 5 or above.
                return Device.RuntimePlatform == Device.Android && (Xamarin.Essentials.DeviceInfo.VersionString == "4.4" || !(Xamarin.Essentials.DeviceInfo.Version.Major < 5));
            }
        }

        public string ShareTimeRemainingText
        {
            get => shareTimeRemainingText;
            set
            {
                shareTimeRemainingText = value;
                OnPropertyChanged(nameof(ShareTimeRemainingText));
            }
        }

        /// <summary>
        /// Set from TimerState.GetRemainingTimeStringAndProgress on each timer tick. A value of
        /// zero or below stops the timer.
        /// </summary>
        public double ShareTimeRemainingProgress
        {
            get => shareTimeRemainingProgress;
            set
            {
                shareTimeRemainingProgress = value;
                OnPropertyChanged(nameof(ShareTimeRemainingProgress));
            }
        }

        /// <summary>
        /// Skipped while a session or approval is active. This keeps re-appearance during a share
        /// from starting downloads or configuration.
        /// </summary>
        public async Task OnAppearing()
        {
            if (IsSharing || IsApprovalInProgress)
                return;

            // A null result runs a full forced Refresh. A result with errors marks the share
            // Expired and shows the error. Any other result leaves the state alone.
            var result = await mdlDownloadService.RefreshExpired();
            if (result == null)
                await Refresh();
            else if (result.HasErrors)
            {
                CurrentShareState = ShareState.Expired;
                await DialogService.ShowError(result.GetErrorMessage(), "Oops", "Close");
            }

            // Runs on each appearance where IsShareConfigured is false, after the expiry check and
            // any refresh.
            if (!IsShareConfigured)
                await mdlDownloadService.ConfigureShare();
        }

        /// <summary>
        /// The cancel is skipped while IsApprovalInProgress is set, so pushing the approval page
        /// does not tear down the running session.
        /// </summary>
        public override Task OnDisappearing()
        {
            if (!IsApprovalInProgress)
                CancelShare();

            return Task.CompletedTask;
        }

        public async Task Delete()
        {
            // Deleting is refused while loading or sharing. This matches IsDeleteEnabled, plus the
            // loading check.
            if (IsLoading || IsSharing)
                return;

            var answer = await DialogService.ShowConfirm("Delete mDL", "Are you sure you want to delete your mDL?", "Delete",
                "Cancel");

            if (!answer)
                return;

            // State is cleared only after the user confirms. The navigation stack then returns to
            // its root.
            App.ClearMdlState();

            await Navigation.PopToRootAsync();
        }

        private Task History()
        {
            return Navigation.PushAsync(App.Resolve<MdlShareHistoryPage>());
        }

        private async Task Refresh()
        {
            // This guard is needed because the messaging subscription and OnAppearing also call
            // Refresh, not only the command.
            if (!IsRefreshEnabled)
                return;

            IsLoading = true;
            IsRefreshing = true;
            // The loading dialog is shown before the download is awaited. IsRefreshing is set and
            // cleared around it, so the pull-to-refresh indicator does not stay on.
            DialogService.ShowLoading();
            IsRefreshing = false;
            try
            {
                // forceDownload true downloads even when a current mDL exists.
                var downloadResult = await mdlDownloadService.Download(forceDownload: true);

                // In both the success path and the catch path, loading is cleared and the dialog
                // hidden before any result dialog is shown.
                IsLoading = false;
                DialogService.HideLoading();

                // Success needs a non-null result whose Result is true. A null result falls to the
                // error branch.
                if (downloadResult is {Result: true})
                {
                    CurrentShareState = ShareState.Ready;
                    await DialogService.ShowSuccess("Your mDL has been updated", "Success");
                    // Share configuration runs only after a successful download and after the
                    // success dialog has been dismissed.
                    await mdlDownloadService.ConfigureShare();
                }
                else
                {
                    await DialogService.ShowError(
                        "There was an error updating your mDL. If this issue persists please contact support",
                        "Error", "Close");
                }
            }
            catch (Exception e)
            {
                IsLoading = false;
                DialogService.HideLoading();
                await DialogService.ShowError(
                    "There was an error updating your mDL. If this issue persists please contact support", "Error",
                    "Close");
            }
        }

        /// <summary>
        /// This method does three things: it cancels a live share, resets after an outcome, or
        /// leaves the screen.
        /// </summary>
        private async Task Close()
        {
            if (IsSharing)
            {
                CancelShare();
                return;
            }

            // After a failure or completion, the page resets to Ready and clears HasErrors instead
            // of navigating away. The user can then share again.
            if (CurrentShareState == ShareState.Failed || CurrentShareState == ShareState.Completed)
            {
                HasErrors = false;
                CurrentShareState = ShareState.Ready;
                return;
            }

            // Reached in Ready, Listening without sharing, Expired or Closed. Pops to the root
            // without animation.
            await Navigation.PopToRootAsync(false);
        }

        private Task OpenSettings()
        {
            if (!IsSettingsEnabled)
                return Task.CompletedTask;

            return Navigation.PushAsync(App.Resolve<MdlSettingsPage>(), false);
        }

        /// <summary>
        /// Flags and the barcode are cleared first. Cancelling the token then ends the session
        /// through StartSession's finally. The null-conditional covers the case where Share has
        /// never run.
        /// </summary>
        private void CancelShare()
        {
            IsLoading = false;
            IsSharing = false;
            BarcodeValue = string.Empty;
            shareCancellationTokenSource?.Cancel();
            SharingEngagementEnded?.Invoke(this, EventArgs.Empty);
            CurrentShareState = ShareState.Ready;
        }

        /// <summary>
        /// IsSharing is set only after permission succeeds, so a denied permission never starts the
        /// countdown.
        /// </summary>
        private async Task Share()
        {
            try
            {
                #region permission check/request

                // A denial is thrown as PermissionException and handled by the first catch, not
                // the generic failure path.
                if (!await permissionService.RequestAsync())
                    throw new PermissionException("Bluetooth permission was not granted");

                #endregion

                // With full diagnostics on, what is logged during the share is kept as a log entry.
                await using var presentationLog = presentLogService.BeginLoggingPresentationFor(GarviRex.Common.Unified.Features.Credentials.CredentialType.LAmDL);
                // The IsSharing setter starts the countdown timer here.
                IsSharing = true;
                IsLoading = true;
                // The delay is created before the session starts, so the 180 seconds include
                // session setup.
                var timer = Task.Delay(sessionLengthMs);

                shareCancellationTokenSource = new CancellationTokenSource();
                var sessionTask = StartSession();
                
                // Resumes when either the delay or the session finishes. Neither task is observed
                // for exceptions here.
                await Task.WhenAny(timer, sessionTask);

                // For example, if the reader never connects, the delay completes at 180 s while
                // the session is still running. The token is cancelled and the session unwinds. If
                // the session finished first, nothing is cancelled.
                if (timer.IsCompleted && !sessionTask.IsCompleted && !sessionTask.IsCanceled) //timer expired, cancel the session
                    shareCancellationTokenSource.Cancel();
                
                // Sharing and loading are cleared whichever task won. CurrentShareState is left as
                // the session set it.
                IsSharing = false;
                IsLoading = false;
            }
            catch (PermissionException e)
            {
                // The barcode is cleared, and the code awaits the permission-result message on the
                // bus. It returns without touching share state or showing an error.
                BarcodeValue = string.Empty;

                var _ = await MessageBus.Subscribe<PermissionRequestCompleted>.For(this).Topic(Topic.ReceivedPermissionResult).ToProcess();

                return;
            }
            catch (Exception e)
            {
                // Any other failure marks the share Failed and shows FailureText. On dismissal,
                // DismissShareException calls Close, which resets Failed to Ready.
                IsSharing = false;
                IsLoading = false;
                CurrentShareState = ShareState.Failed;
                FailureText = "There was an error sharing your license. If this issue persists, please contact support";
                await DialogService.ShowError(FailureText, "Oops", "Close", DismissShareException, true);

                return;
            }
        }
        
        /// <summary>
        /// Any previous timer is stopped first, so only one countdown runs at a time.
        /// </summary>
        private void StartShareTimer()
        {
            StopShareTimer();

            shareTimerState = new TimerState()
            {
                StartDateTimeUtc = DateTime.UtcNow,
                LengthInMilliseconds = sessionLengthMs,
            };

            // Due time and period are both 1 ms. Callbacks run on thread-pool threads and set the
            // bound properties from there.
            shareTimer = new Timer(x => UpdateShareTimerState((TimerState)x), shareTimerState, 1, 1);
        }

        private void StopShareTimer()
        {
            // The state is nulled and the timer disposed. Dispose on a null timer is skipped by
            // the null-conditional.
            shareTimerState = null;
            shareTimer?.Dispose();
        }

        private void UpdateShareTimerState(TimerState state)
        {
            (ShareTimeRemainingText, ShareTimeRemainingProgress) = state.GetRemainingTimeStringAndProgress();

            // The timer stops once progress reaches zero or below. The label then keeps the last
            // text it got.
            if (ShareTimeRemainingProgress <= 0)
                StopShareTimer();
        }

        private Task HandleStart(CancellationToken cancellationToken)
        {
            // Called when the session starts. It shows the waiting status and clears any barcode.
            Status = "Waiting For Request...";
            BarcodeValue = string.Empty;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Completes when a reader request has been handled up to the approval page being shown, or
        /// after trusted claims are sent. It does not wait for the user's decision. automaticTrust
        /// holds the trust outcome. Popups and lookups complete it, and cancelling the session
        /// token cancels it.
        /// </summary>
        private async Task HandleRequest(IMdlDocumentRequest documentRequest, CancellationToken cancellationToken)
        {
            Status = "Connected";

            var automaticTrust = new TaskCompletionSource<bool>();
            // Cancellation completes automaticTrust as cancelled. Awaiting it then throws
            // TaskCanceledException, which is caught below to abandon the request. The
            // registration is disposed in the outer finally.
            var registration = cancellationToken.Register(() => automaticTrust.TrySetCanceled());

            try
            {
                try
                {
                    // Failed reader authentication shows a warning and waits for dismissal. It
                    // then falls through to the approval page, so the user can still share
                    // manually.
                    if (documentRequest.ReaderAuthVerified is false)
                    {
                        var popup = await SingletonPopup.GetPopup(string.Empty, "Warning");
                        popup.AddText("The reader sent invalid authentication data. Be cautious, make sure you trust the person reading your ID.");
                        popup.IsLargePopup = true;
                        // The claimed subject and issuer are added only when the trust info
                        // carries name details.
                        var certificateAnalysis = documentRequest.ReaderAuthTrust?.AuthorityInfo?.NameInfo;
                        if (certificateAnalysis != null)
                        {
                            popup.AddText("The reader attempted to claim:");
                            popup.AddText(certificateAnalysis.SubjectDetails.ToString());
                            popup.AddText("Supposedly issued by:");
                            popup.AddText(certificateAnalysis.IssuerDetails.ToString());
                        }
                        popup.AddDismiss(() => automaticTrust.TrySetResult(false));
                        await popup.Show();
                        await automaticTrust.Task;
                    }
                    else if (documentRequest.ReaderAuthVerified is true)
                    {
                        // The reader's authority is matched by subject key identifier against the
                        // trust contracts in App.ConfigState. A null identifier or missing config
                        // leaves trusted null.
                        var subjectKeyIdentifier = documentRequest.ReaderAuthTrust?.AuthorityInfo?.SubjectKeyIdentifier;
                        var trusted = App.ConfigState?.DigitalCertificateTrustContracts?.FirstOrDefault(x => x.SubjectKeyIdentifier == subjectKeyIdentifier);
                        // On this branch, trust is set to false without a popup and the flow goes
                        // on to the approval page.
                        if (trusted == null || documentRequest.ReaderAuthTrust == null || documentRequest.ReaderAuthTrust.TrustError == TrustError.None)
                            automaticTrust.TrySetResult(false);
                        else if (documentRequest.ReaderAuthTrust.AuthorityInfo?.IsTestOnly is true)
                        {
                            // A null TrustError is shown as "PASS". Otherwise the error value's
                            // text is shown, for example a test reader with no error displays
                            // "PASS".
                            string testOnlyTrustResult = documentRequest.ReaderAuthTrust.TrustError?.ToString() ?? "PASS";
                            var popup = await SingletonPopup.GetPopup(string.Empty, "Test Reader Auth");
                            popup.AddText($"Test only cert result:{Environment.NewLine}{testOnlyTrustResult}");
                            popup.IsLargePopup = true;
                            var certificateAnalysis = documentRequest.ReaderAuthTrust?.AuthorityInfo?.NameInfo;
                            if (certificateAnalysis != null)
                            {
                                popup.AddText("The reader attempted to claim:");
                                popup.AddText(certificateAnalysis.SubjectDetails.ToString());
                                popup.AddText("Supposedly issued by:");
                                popup.AddText(certificateAnalysis.IssuerDetails.ToString());
                            }
                            popup.AddDismiss(() => automaticTrust.TrySetResult(false));
                            await popup.Show();
                            await automaticTrust.Task;
                        }
                        else if (documentRequest.ReaderAuthTrust.TrustError != null)
                        {
                            System.Diagnostics.Trace.WriteLine(documentRequest.ReaderAuthTrust?.AuthorityInfo?.FriendlyName + " " + documentRequest.ReaderAuthTrust.TrustError);
                            var popup = await SingletonPopup.GetPopup(string.Empty, "Warning");
                            popup.AddText("We couldn't verify the reader's information. Be cautious, make sure you trust the person reading your mDL.");
                            popup.IsLargePopup = true;
                            var certificateAnalysis = documentRequest.ReaderAuthTrust?.AuthorityInfo?.NameInfo;
                            if (certificateAnalysis != null)
                            {
                                popup.AddText("The reader attempted to claim:");
                                popup.AddText(certificateAnalysis.SubjectDetails.ToString());
                                popup.AddText("Supposedly issued by:");
                                popup.AddText(certificateAnalysis.IssuerDetails.ToString());
                            }
                            popup.AddDismiss(() => automaticTrust.TrySetResult(false));
                            await popup.Show();
                            await automaticTrust.Task;
                        }
                        else
                        {
                            System.Diagnostics.Trace.WriteLine(documentRequest.ReaderAuthTrust?.AuthorityInfo?.FriendlyName + " is a trusted with the subject key identifier: " + subjectKeyIdentifier);

                            // LocallyTrustedReader has three states. False goes to manual
                            // approval, null asks the user, and true trusts automatically without
                            // a popup.
                            if (trusted == null || trusted.LocallyTrustedReader is false)
                                automaticTrust.TrySetResult(false);
                            else if (trusted.LocallyTrustedReader is null)
                            {
                                var popup = await SingletonPopup.GetPopup(string.Empty, "Trust Reader?");
                                popup.IsLargePopup = true;
                                popup.AddText("This reader is associated with:");
                                popup.AddText(documentRequest.ReaderAuthTrust?.AuthorityInfo?.FriendlyName);
                                popup.AddText("Do you want to trust this organization and any readers they issue?");
                                popup.AddText($"Trusting allows any readers from {documentRequest.ReaderAuthTrust?.AuthorityInfo?.FriendlyName} to receive data when they scan your mDL automatically.");
                                popup.AddText("You can remove your trust from the settings menu.");
                                popup.AddText($"If you do not trust you will need to approve each reading from {documentRequest.ReaderAuthTrust?.AuthorityInfo?.FriendlyName}");
                                popup.AddPositiveAction("Trust Reader", () => automaticTrust.TrySetResult(true));
                                popup.AddNegativeAction("Do Not Trust", () => automaticTrust.TrySetResult(false));
                                await popup.Show();
                            }
                            else if (trusted.LocallyTrustedReader is true)
                                automaticTrust.TrySetResult(true);

                            // The wait here applies to all three cases. For the null case it
                            // blocks until one of the two buttons is pressed.
                            var trust = await automaticTrust.Task;
                            if (trusted != null)
                            {
                                // The user's choice is stored only when it differs.
                                // App.ConfigState is reassigned to itself so its setter runs after
                                // the in-place edit.
                                if (trusted.LocallyTrustedReader != trust) 
                                {
                                    trusted.LocallyTrustedReader = trust;
                                    App.ConfigState = App.ConfigState;
                                }
                            }

                            // A trusted reader gets the response without the approval page.
                            // approvedItems is null here, so no key list is passed and the log
                            // records null shared properties.
                            if (trust is true)
                            {
                                await SendClaims(documentRequest.ReaderAuthTrust?.AuthorityInfo?.FriendlyName, null, null);

                                return;
                            }
                        }
                    }
                }
                catch (TaskCanceledException)
                {
                    // Cancelled while waiting on a popup or trust decision, so the request is
                    // abandoned and no approval page is shown.
                    return;
                }

                // Texts for the outcome views. When the reader's friendly name is unknown, they
                // fall back to "the reader".
                SuccessText = $"Your information has successfully been sent to {documentRequest.ReaderAuthTrust?.AuthorityInfo?.FriendlyName ?? "the reader."}";
                FailureText = $"Your information has not been been sent to {documentRequest.ReaderAuthTrust?.AuthorityInfo?.FriendlyName ?? "the reader"}";

                var vm = new MdlApprovalPageViewModel{Request = documentRequest};
                var page = new MdlApprovalPage(vm);

                // Acts when the approval page goes away. A Closed state means the remote side
                // ended the session and StartSession popped the page, so nothing is sent.
                // IsApproved null means no decision and also does nothing.
                async void HandleDisappearing(object sender, EventArgs args)
                {
                    if (CurrentShareState is ShareState.Closed)
                        return;
                    if (vm.IsApproved is { } isApproved)
                    {
                        if (isApproved)
                        {
                            CurrentShareState = ShareState.Transferring;
                            // Only the items the user approved are sent. The state passes through
                            // Transferring before SendClaims sets Completed or Failed.
                            await SendClaims(null, null, vm.ApprovedItems);
                        }
                        else
                        {
                            CurrentShareState = ShareState.Failed;
                            await documentRequest.RejectAndClose();
                        }
                    }
                }

                page.Disappearing += HandleDisappearing;
                
                try
                {
                    // Set before the push so OnDisappearing does not cancel the session and
                    // OnAppearing does not refresh while the modal appears.
                    IsApprovalInProgress = true;
                    var completion = new TaskCompletionSource<bool>();
                    // The push is marshalled to the main thread. completion relays success or the
                    // exception back, so awaiting it rethrows push failures here.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            await Navigation.PushModalAsync(page, false);
                            completion.SetResult(true);
                        }
                        catch (Exception e)
                        {
                            completion.SetException(e);
                        }
                    });

                    await completion.Task;
                }
                finally
                {
                    // Cleared as soon as the push finishes. The user's decision is handled later
                    // by HandleDisappearing.
                    IsApprovalInProgress = false;
                }
            }
            finally
            {
                // Always disposed, including the early returns for trusted sends and cancellation,
                // so the callback can't fire after this request.
                registration.Dispose();
            }

            async Task SendClaims(string authorityFriendlyName, IMdlDocumentRequest request, List<MdlApprovedItemModel> approvedItems)
            {
                // Linked to the session token, so cancelling the session also cancels the send.
                var linked = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

                if (authorityFriendlyName == null)
                    TransferMessage = "Securely transferring license data to the trusted reader";
                else
                    TransferMessage = $"Securely transferring license data to {authorityFriendlyName}";

                try
                {
                    // Sends the keys of the approved items, or no list when approvedItems is null,
                    // as on the automatic-trust path.
                    await documentRequest.SendResponse(linked.Token, approvedItems?.Select(x => x.Key).ToList());

                    // If the session was cancelled during the send, no log entry, state change or
                    // usage record is made.
                    if (linked.IsCancellationRequested)
                        return;

                    // The log stores the approved items as JSON, which is the text "null" for the
                    // automatic path. Verifier and transaction type come from the reader's
                    // authority info, with empty strings as fallback.
                    await mdlShareLogRepository.Create(new MdlShareLog
                    {
                        Occured = DateTimeOffset.Now,
                        SharedPropertiesJson = JsonConvert.SerializeObject(approvedItems),
                        Verifier = documentRequest?.ReaderAuthTrust?.AuthorityInfo?.FriendlyName ?? string.Empty,
                        TransactionType = documentRequest?.ReaderAuthTrust?.AuthorityInfo?.NameInfo?.SubjectDetails?.CommonName ?? string.Empty
                    });

                    // Completed is set before usage is recorded. A failure in recording still
                    // flips the state to Failed in the catch below.
                    CurrentShareState = ShareState.Completed;

                    await mdlUsageService.Record(MdlUsageType.Transfer);
                }
                catch (Exception e)
                {
                    // Any exception from the send, the log write or usage recording ends as
                    // Failed.
                    CurrentShareState = ShareState.Failed;
                }
            }
        }

        private Task OpenHyperlink()
        {
            return openUrlService.Open("https://www.tsa.gov/digital-id");
        }

        /// <summary>
        /// Used as the error dialog's dismiss callback. Close sees Failed with sharing off and
        /// resets the page to Ready.
        /// </summary>
        private async void DismissShareException()
        {
            await Close();
        }

        /// <summary>
        /// Runs one presentation session. It publishes the QR code, then waits for the session
        /// result until the remote side closes or the token is cancelled, and disposes the session
        /// on every exit.
        /// </summary>
        private async Task StartSession()
        {
            // The factory receives both handlers and the current share token. Cancelling the token
            // in CancelShare or on expiry reaches HandleStart and HandleRequest.
            var session = await presentSessionFactory.StartSession(
                HandleStart, HandleRequest, shareCancellationTokenSource.Token);

            try
            {
                // A missing initialization or QR code becomes an empty barcode through the setter,
                // which hides the barcode view.
                BarcodeValue = session.MdlPresentInitialization?.QrCode;
                CurrentShareState = ShareState.Listening;
                Status = "Share for scan...";
                // Loading ends once the session is listening, not when Share's race finishes.
                IsLoading = false;

                var result = await session.ResultTask;
                // Closed is set before popping the approval page. HandleDisappearing then sees
                // Closed and neither sends nor rejects.
                if (result.RemoteClosed)
                {
                    CurrentShareState = ShareState.Closed;
                    // Only an approval page on top of the modal stack is popped. Other modals are
                    // left in place.
                    var navPage = Navigation.ModalStack.LastOrDefault();
                    if (navPage?.GetType() == typeof(MdlApprovalPage))
                        await Navigation.PopModalSafely(false);
                    await session.DisposeAsync();
                }
            }
            finally
            {
                if(session is not null)
                    await session.DisposeAsync();
            }
        }
    }
}
