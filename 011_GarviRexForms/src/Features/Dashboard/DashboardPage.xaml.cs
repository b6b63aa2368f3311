/*
 * Turns app-wide messages into tab switches, stack pops and page pushes across the dashboard's
 * Home, Share, Scan and Settings tabs, each of which is a navigation page. The constructor
 * subscribes to logout and authentication-complete messages, which OnDisappearing never removes.
 * OnAppearing registers the navigation and renewal subscriptions and hooks tab changes, and
 * OnDisappearing removes most of them. On each tab change, RefreshCurrentTabContent uses
 * previousPage to tell the page being left that it disappeared and the newly shown page that it
 * appeared. After authentication completes, the reminder offer, any pending deep link and the
 * update alert are handled one after another.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.AppLinks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Dashboard.Pages.Home;
using GarviRex.Forms.Features.Dashboard.Settings;
using GarviRex.Forms.Features.Duplicate;
using GarviRex.Forms.Features.HealthCard.Pages.HealthCards;
using GarviRex.Forms.Features.License;
using GarviRex.Forms.Features.License.Pages;
using GarviRex.Forms.Features.License.Pages.Share;
using GarviRex.Forms.Features.LINKS;
using GarviRex.Forms.Features.Navigation;
using GarviRex.Forms.Features.OrderWorkflow;
using GarviRex.Forms.Features.Renewal;
using GarviRex.Forms.Features.Scanner;
using GarviRex.Forms.Features.VerifyYou;
using GarviRex.Forms.Features.WildLife;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Forms.Notifications;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Dashboard
{
    public partial class DashboardPage : TabbedPage
    {
        private readonly INotificationService notificationService;
        private readonly ApiService apiService;
        /// <summary>
        /// The visible page of the tab that last received OnTabAppearing. It is null until the
        /// first refresh, and it is also null whenever the selected tab's top page was not a
        /// BaseContentPage.
        /// </summary>
        private BaseContentPage previousPage;
        private readonly IAppLinkProcessor appLinkProcessor;
        private bool hasSubscribed = false;
        /// <summary>
        /// Set only by the Yes action of the reminder popup, so the offer does not repeat while
        /// this page instance lives.
        /// </summary>
        private bool pushNotificationOfferedForSession = false;

        public DashboardPage()
        {
            InitializeComponent();
            // The dashboard shows no back button or bar of its own. The header comes from each
            // tab's navigation page.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);

            notificationService = App.Resolve<INotificationService>();
            apiService = App.Resolve<ApiService>();
            appLinkProcessor = App.Resolve<AppLinkProcessor>();
            
            // These two subscriptions are made once per instance and are not removed in
            // OnDisappearing, so they still fire while a modal or pushed page covers the
            // dashboard.
            MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, "LoggedOut", async obj =>
            {
                await HandleLogout();
            });

            MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, "AuthComplete", async obj =>
            {
                await HandleAuthComplete();
            });

            // A null ConfigState leaves the XAML tab as it is. The tab is removed and reinserted
            // at the same index so the tab order does not change.
            if (App.ConfigState != null && !App.ConfigState.MdlAllowed)
            {
                // share tab has a different behavior when MDL is disabled
                Children.RemoveAt(1);
                Children.Insert(1, new GradientHeaderNavigationPage(App.Resolve<AltLicenseSharePopup>()){Title = "Share", IconImageSource = ImageSource.FromFile("share.png")});
            }
        }

        ~DashboardPage()
        {
            // Removes the constructor's two subscriptions only when the instance is finalized.
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, "LoggedOut");
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, "AuthComplete");
        }

        /// <summary>
        /// Logout is queued on the main thread and not awaited, so the returned task completes at
        /// once and the message handler does not wait for logout to finish.
        /// </summary>
        private Task HandleLogout()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await App.Logout();
            });
            return Task.CompletedTask;
        }

        protected override async void OnAppearing()
        {
            Title = "";

            // Registered on every appearance, outside the hasSubscribed guard.
            MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, MessageCenterKeys.LicenseUnlinked, async obj =>
            {
                await LicenseUnlinked(obj);
            });

            if (!hasSubscribed)
            {
                MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(
                    App.MessageCenterSubscriber,
                    MessageCenterKeys.NavigateToHomeTab,
                    obj =>
                    {
                        CurrentPage = HomeTab;
                    });
                MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, MessageCenterKeys.RefreshLicense, async (obj) =>
                {
                    var homePage = (HomeTab.RootPage as Pages.Home.HomePage);
                    await homePage?.ForceLicenseRefresh();
                });
                
                MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, MessageCenterKeys.RefreshLicenseImage, (obj) =>
                {
                    var homePage = (HomeTab.RootPage as Pages.Home.HomePage);
                    RefreshLicenseImage(homePage);
                });
                
                MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(
                    App.MessageCenterSubscriber,
                    MessageCenterKeys.NavigateToAddLicensePage,
                    obj =>
                    {
                        CurrentPage = HomeTab;
                        // AddLicensePage is pushed only if no page of that type is anywhere on the
                        // Home stack, so repeated messages do not stack copies. The push is not
                        // awaited.
                        if (!HomeTab.Navigation.NavigationStack.Any(x => x.GetType() == typeof(AddLicensePage)))
                        {
                            HomeTab.PushAsync(App.Resolve<AddLicensePage>());
                        }
                    });

                MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(
                    App.MessageCenterSubscriber,
                    MessageCenterKeys.NavigateToSettingsRenewTab,
                    obj =>
                    {
                        CurrentPage = SettingsTab;
                        // The Settings pop is not awaited, so the RenewalPage modal, which covers
                        // the whole dashboard, is requested while the pop may still be running.
                        SettingsTab.PopToRootAsync(false);
                        Navigation.PushModalAsync(App.Resolve<RenewalPage>(), false);
                    });

                MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(
                    App.MessageCenterSubscriber,
                    MessageCenterKeys.NavigateToSettingsHealthTab,
                    obj =>
                    {
                        CurrentPage = SettingsTab;
                        SettingsTab.PopToRootAsync(false);
                        // Pushed inside the Settings tab rather than shown modally, so going back
                        // returns to the Settings root.
                        SettingsTab.PushAsync(App.Resolve<EscalationFormPage>(), false);
                    });

                // When AddLicensePage is on top of the current tab, it is closed first. Then the
                // Home license is reloaded and the tab-appearance callbacks run again for whatever
                // page is now visible.
                MessagingCenter.Subscribe<AddLicensePageViewModel>(this, "RefreshLicense", async (obj) =>
                {
                    // The null-conditional chain makes the test false when any link is null.
                    if (CurrentPage?.Navigation?.NavigationStack?.LastOrDefault() is AddLicensePage)
                    {
                        await CurrentPage.Navigation.PopAsync();
                    }

                    LogCurrentPagePossibleException();
                    var homePage = (HomeTab.RootPage as Pages.Home.HomePage);
                    await homePage?.ForceLicenseRefresh();
                    await RefreshCurrentTabContent();
                });
                
                MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, MessageCenterKeys.OrderCompleteGoToMyWallet, async (obj) =>
                {
                    // All four tabs return to their root pages without animation, one after
                    // another.
                    await this.HomeTab.Navigation.PopToRootAsync(false);
                    await this.Share.Navigation.PopToRootAsync(false);
                    await this.Scan.Navigation.PopToRootAsync(false);
                    await this.SettingsTab.Navigation.PopToRootAsync(false);
                });
            }

            // These stay subscribed while a modal covers the page (the renewal pages send them), so
            // each appearance first drops the last one's, else a payment page is pushed twice.
            MessagingCenter.Unsubscribe<BaseViewModel>(this, MessageCenterKeys.NavigateToRenewPage);
            MessagingCenter.Unsubscribe<BaseViewModel>(this, MessageCenterKeys.CloseRenewalModals);
            MessagingCenter.Unsubscribe<ConfirmAddressPageViewModel, string>(this, MessageCenterKeys.NavigateToOrderSuccessAndRenewPage);
            MessagingCenter.Unsubscribe<ConfirmAddressPageViewModel, string>(this, MessageCenterKeys.NavigateToOrderSuccessAndDuplicatePage);
            MessagingCenter.Subscribe<BaseViewModel>(
                    this,
                    MessageCenterKeys.NavigateToRenewPage,
                    async (obj) =>
                    {
                        // Every modal, such as the renewal pages, is closed before the Settings
                        // tab is selected. The payment page gets the sender's DisplayStyle, or
                        // null when the sender is null.
                        await this.Navigation.PopAllModals();
                        this.CurrentPage = SettingsTab;
                        await this.SettingsTab.PushAsync(App.Resolve<RenewalPaymentPage>().Initialize(obj?.DisplayStyle));
                    });
            
            // Cancel on the renewal and duplicate pages closes them.
            MessagingCenter.Subscribe<BaseViewModel>(this, MessageCenterKeys.CloseRenewalModals, async obj => await this.Navigation.PopAllModals());

            MessagingCenter.Subscribe<ConfirmAddressPageViewModel, string>(
                this,
                MessageCenterKeys.NavigateToOrderSuccessAndRenewPage,
                async (vm, url) =>
                {
                    // The loading indicator goes up before the modals close. The payment page is
                    // pushed onto Settings when that tab is selected, otherwise onto Home. For
                    // example, with Scan selected the page lands on the Home stack.
                    DialogService.ShowLoading();
                    await this.Navigation.PopAllModals();
                    if (this.CurrentPage == SettingsTab)
                    {
                        await SettingsTab.PushAsync(App.Resolve<RenewalPaymentPage>().Initialize(url));
                        return;
                    }
                    await HomeTab.PushAsync(App.Resolve<RenewalPaymentPage>().Initialize(url));
                });

            MessagingCenter.Subscribe<ConfirmAddressPageViewModel, string>(
                this,
                MessageCenterKeys.NavigateToOrderSuccessAndDuplicatePage,
                async (vm, url) =>
                {
                    // Follows the same order as the renewal handler above, but pushes the
                    // duplicate payment page instead.
                    DialogService.ShowLoading();
                    await this.Navigation.PopAllModals();
                    if (this.CurrentPage == SettingsTab)
                    {
                        await SettingsTab.PushAsync(App.Resolve<DuplicatePaymentPage>().Initialize(url));
                        return;
                    }
                    await HomeTab.PushAsync(App.Resolve<DuplicatePaymentPage>().Initialize(url));
                });
            
            // OnDisappearing detaches this handler, so it is attached once for each time the page
            // is visible. The refresh that follows runs the appearance callbacks for the tab shown
            // now.
            CurrentPageChanged += PageChanged;
            await RefreshCurrentTabContent();
        }

        private async Task LicenseUnlinked(GenericMessageCenterSubscriber obj)
        {
            // With no license state there is nothing to clear, so a repeated unlink message does
            // nothing.
            if (App.LicenseState == null)
            {
                return;
            }
            
            await App.ClearLicenseState();

            // The Home tab is selected before the popup so that the refreshed sample license is
            // what remains visible.
            this.CurrentPage = HomeTab;

            // The popup is shown only when the Home tab's root page is bound to a
            // HomePageViewModel.
            if (!(this.HomeTab.RootPage.BindingContext is Pages.Home.HomePageViewModel vm))
            {
                return;
            }
            
            var popup = new Popup("licenseUnlinkedPopup", "License Unlinked");
            popup.ShouldRemainOpenWhenBackgrounded = true;
            popup.AddText("Your license has been unlinked on another device.", false);
            popup.AddDismiss();
            
            await popup.Show();
            
            // Runs only after Show completes, then swaps the Home license image for the sample
            // one.
            await vm.Refresh();
            vm.SetSampleLicenseImageSource();
        }

        protected override void OnDisappearing()
        {
            // The renewal and payment subscriptions from OnAppearing are kept here on purpose.
            // Detaching the tab handler stops tab events from calling the appear and disappear
            // hooks while the page is hidden.
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, "LicenseUnlinked");
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber,
                "NavigateToHomeTab");
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, "RefreshLicense");
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, "RefreshLicenseImage");
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber,
                "NavigateToAddLicensePage");
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber,
                "NavigateToSettingsRenewTab");
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber,
                "NavigateToSettingsHealthTab");
            MessagingCenter.Unsubscribe<AddLicensePageViewModel>(this, "RefreshLicense");

            CurrentPageChanged -= PageChanged;
        }

        /// <summary>
        /// Connects the synchronous tab-change event to the asynchronous refresh.
        /// </summary>
        private async void PageChanged(object sender, EventArgs e)
        {
            await RefreshCurrentTabContent();
        }

        /// <summary>
        /// Before any tab appears, the previous tab is told it disappeared. On Android with pages
        /// pushed above the root, the top page gets the call if it is a BaseContentPage. For
        /// example, if HomePage was recorded and AddLicensePage was pushed afterwards, Android
        /// notifies AddLicensePage while other platforms notify HomePage.
        /// </summary>
        private async Task RefreshCurrentTabContent()
        {
            if (previousPage != null)
            {
                if (Device.RuntimePlatform == "Android" && previousPage.Navigation.NavigationStack.Count > 1 && previousPage.Navigation.NavigationStack.LastOrDefault() is BaseContentPage page)
                {
                    page.OnTabDisappearing();
                }
                else
                {
                    previousPage.OnTabDisappearing();
                }
            }

            var currentTabbedPage = GetCurrentTabbedPage();
            // Stored even when null, so the next call skips the disappearing step.
            previousPage = currentTabbedPage;
            if (currentTabbedPage != null)
            {
                currentTabbedPage.OnTabAppearing();
            }
            else
            {
                // A null result means the selected tab is not a GradientHeaderNavigationPage, or
                // its top page is not a BaseContentPage, so a diagnostic is logged.
                LogCurrentPagePossibleException();
            }
        }

        private BaseContentPage GetCurrentTabbedPage()
        {
            // Returns the top page of the selected tab's navigation stack, or null if either cast
            // fails.
            return (CurrentPage as GradientHeaderNavigationPage)?.CurrentPage as BaseContentPage;
        }

        private async Task HandleAuthComplete()
        {
            // The order matters. The reminder step awaits the user's answer, so the deep-link
            // dialogs and the update alert appear only after the popup is dealt with.
            GetCurrentTabbedPage()?.OnResumedAfterAuth();
            await OfferLicenseExpirationReminderNotifications();
            await HandleDeepLink();
            await HandleUpdateAvailable();
        }

        private async Task HandleUpdateAvailable()
        {
            if (!App.IsAppUpdateAvailable)
            {
                return;
            }

            // Shows at most once every 24 hours, and DateTime.MinValue means it was never shown.
            // If it was last shown at 09:00, it is skipped until after 09:00 the next day. The
            // time is stored before the alert, so a second auth-complete during the alert does not
            // show it again.
            if (App.LastUpdateCheckDate == DateTime.MinValue || App.LastUpdateCheckDate.AddHours(24) < DateTime.Now)
            {
                App.LastUpdateCheckDate = DateTime.Now;
                await DialogService.ShowAlert("Update Available", "A new version of the GarviRex app is available. Please go to the app store to download.");
            }
        }

        private async Task OfferLicenseExpirationReminderNotifications()
        {
            var userState = App.CurrentUserState;
            if (userState == null)
            {
                return;
            }

            // Offered when never offered before, and once a session at most.
            if (!userState.PushNotificationsOffered && !pushNotificationOfferedForSession)
            {
                var tcs = new TaskCompletionSource<object>();
                var popup = new Popup("licenseExpirationReminderPopup", "Enable License Expiration Reminders and Official Messages");
                popup.ShouldRemainOpenWhenBackgrounded = true;
                popup.AddText("GarviRex will only send you push notifications relating to the status of your physical license and official announcements from state officials. You will receive reminders when your license is about to expire and important official updates.", false);
                popup.AddPositiveAction("Yes", async () =>
                {
                    pushNotificationOfferedForSession = true;
                    userState.PushNotificationsOffered = true;
                    userState.SendLicenseReminderEmails = true;
                    App.CurrentUserState = userState;
                    await this.notificationService.RequestPermission();
                    // The source completes before the configuration sync, so the authentication
                    // flow goes on without waiting for the network call.
                    tcs.SetResult(null);
                    var contract = new GarviRex.Common.Unified.Features.Config.ConfigurationSyncContract()
                    {
                        DeviceContract = DeviceInfo.Current,
                        SendLicenseReminderEmail = App.CurrentUserState.SendLicenseReminderEmails
                    };
                    await this.apiService.Execute(c => c.SyncConfiguration(contract));
                }, true);
                popup.AddNegativeAction("No", () =>
                {
                    tcs.SetResult(null);
                    // Declining also marks the offer as made and turns reminder emails off, so the
                    // popup does not return on later launches.
                    userState.PushNotificationsOffered = true;
                    userState.SendLicenseReminderEmails = false;
                    App.CurrentUserState = userState;
                }, true);
                
                await popup.Show();
                
                await tcs.Task;
            }
            else
            {
                // If the offer was already made, only the first launch of a build asks for
                // permission again, refreshes the push token and sends device info.
                if (App.IsFirstLaunchForBuild)
                {
                    await this.notificationService.RequestPermission();
                    await DeviceInfo.ManuallyRefreshFirebaseToken();
                    var contract = new GarviRex.Common.Unified.Features.Config.ConfigurationSyncContract()
                    {
                        DeviceContract = DeviceInfo.Current,
                        // don't set other values here, just send device info
                    };
                    await this.apiService.Execute(c => c.SyncConfiguration(contract));
                }
            }
        }

        private void RefreshLicenseImage(Pages.Home.HomePage homePage)
        {
            // A null home page is ignored.
            homePage?.ForceLicenseImageRefresh();
        }

        private void LogCurrentPagePossibleException()
        {
            // Records the most specific broken link: a null CurrentPage, a null Navigation, a null
            // stack, or otherwise the type of the top page on the stack.
            if (!(CurrentPage is GradientHeaderNavigationPage))
            {
                var data = new System.Collections.Generic.Dictionary<string, string>();
                if (CurrentPage == null)
                {
                    data.Add("CurrentPage", "CurrentPage is null");
                }
                else
                {
                    data.Add("CurrentPage Type", CurrentPage.GetType().FullName);
                    if (CurrentPage.Navigation == null)
                    {
                        data.Add("CurrentPage.Navigation", "CurrentPage.Navigation is null");
                    }
                    else if (CurrentPage.Navigation.NavigationStack == null)
                    {
                        data.Add("CurrentPage.Navigation.NavigationStack", "CurrentPage.Navigation.NavigationStack is null");
                    }
                    else
                    {
                        var lastPageInStack = CurrentPage.Navigation.NavigationStack.LastOrDefault()?.GetType().FullName;
                        data.Add("Last page on stack", lastPageInStack);
                    }
                }

                App.Logger.LogError("CurrentPage as GradientHeaderNavigationPage is null and would cause an exception.", data);
            }
        }

        private async Task HandleDeepLink()
        {
            // The pending link is cleared only inside the callbacks below, so a link for which
            // ProcessLink calls neither callback stays pending.
            if (string.IsNullOrEmpty(App.PendingDeepLink))
            {
                return;
            }

            // The first callback handles company scanner links and the second handles page links.
            await appLinkProcessor.ProcessLink(
                App.PendingDeepLink,
                async result =>
                {
                    App.PendingDeepLink = null;

                    // Checks run in this order: no configuration, not a Pro customer, company not
                    // in the user's list. The last two show an error and stop.
                    if (App.ConfigState == null)
                    {
                        return;
                    }

                    if (!App.ConfigState.IsVerifyYouProCustomer)
                    {
                        await DialogService.ShowError("You are not a VerifyYou Pro user. Please contact your company administrator to add you as a scanner.", "Error", "Close");
                        return;
                    }

                    if (!App.ConfigState.VerifyYouProCompanies.Any(x => x.Id == result.CompanydId))
                    {
                        await DialogService.ShowError("You are not a VerifyYou Pro user for this company. Please contact your company administrator to add you as a scanner.", "Error", "Close");
                        return;
                    }
                    
                    var userState = App.CurrentUserState;

                    // Ids of zero or below are stored as null. For example, an Id of 0 that passed
                    // the list check clears the company selection.
                    userState.VerifyYouProCompanyId = result.CompanydId <= 0 ? (int?)null : result.CompanydId;

                    App.CurrentUserState = userState;
                    
                    var scannerPage =  Scan.RootPage as ScannerPage;
                    if (scannerPage != null)
                    {
                        var vm = scannerPage.ViewModel as ScanVerifyYouViewModel;
                        if (vm != null)
                        {
                            // The link's reference number is given to the Scan tab's view model
                            // before that tab is shown.
                            vm.ReferenceNumber = result.ReferenceNumber;
                        }
                    }
                    
                    MessagingCenter.Send(App.MessageCenterSubscriber, "RefreshCompany");

                    await Task.Yield();

                    // The Scan tab is selected last, after the company change has been broadcast.
                    CurrentPage = this.Scan;
                },
                async result =>
                {
                    await HandleDynamicLink(result);
                });
        }

        private async Task HandleDynamicLink(DynamicLink result)
        {
            // Cleared at once, so the link is not processed again even if the page key turns out
            // to be unsupported.
            App.PendingDeepLink = null;
            var hasLicense = App.LicenseState != null;

            // Item1 is the page type, and Item2 marks a page that works without a license. Only
            // verify-you-pro does, and three keys open the same code page.
            var supportedPages = new System.Collections.Generic.Dictionary<string, (Type, bool)>()
            {
                { "renew", ( typeof(RenewalPage), false)},
                { "health-card", ( typeof(HealthCardListPage), false)},
                { "verify-you-pro", ( typeof(ScanVerifyYouPage), true)},
                { "display-remote-verify-you", ( typeof(DisplayVerifyYouCodePage), false)},
                { "remote-verify-you-link", ( typeof(DisplayVerifyYouCodePage), false)},
                { "verifyyouremotelink", ( typeof(DisplayVerifyYouCodePage), false)},
                { "wildlife", ( typeof(WildLifePage), false)}
            };

            // Unknown or empty keys are ignored silently. For example, "wildlife" without a
            // license shows the alert, while "verify-you-pro" without a license goes ahead.
            if (string.IsNullOrEmpty(result.PageKey) || !supportedPages.ContainsKey(result.PageKey))
            {
                return;
            }

            var pageToHandle = supportedPages[result.PageKey];

            if (!pageToHandle.Item2 && !hasLicense)
            {
                await DialogService.ShowAlert("Oops", "You must first add your license to be able to use this feature.");
                return;
            }
            
            var pageType = pageToHandle.Item1;
            // The resolved page must implement IUriNavigatablePage, or nothing happens. It
            // receives the link parameters before any navigation.
            if (App.Resolve(pageType) is IUriNavigatablePage page)
            {
                await page.Initialize(result.Parameters);
                // Cast requires every tab to be a NavigationPage and throws InvalidCastException
                // otherwise. A tab whose root is of the page type is selected instead of pushing.
                var existingTab = this.Children.Cast<NavigationPage>().FirstOrDefault(x => x.RootPage.GetType() == pageType);
                if (existingTab != null)
                {
                    this.CurrentPage = existingTab;
                }
                else
                {
                    this.CurrentPage = this.HomeTab;
                    // When no tab matches, Home is selected and the page is pushed only if no page
                    // of the same type is already on the Home stack. The push waits 250 ms first.
                    if (this.HomeTab.Navigation.NavigationStack
                        .LastOrDefault(x => x.GetType() == page.Page.GetType()) == null)
                    {
                        await Task.Delay(250);
                        await this.HomeTab.PushAsync(page.Page);
                    }
                }
            }
        }
    }
}
