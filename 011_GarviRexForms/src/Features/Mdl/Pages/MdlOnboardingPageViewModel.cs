/*
 * Builds the ordered list of onboarding steps for this flow, each pairing a data template with a
 * view model resolved from the app container. On initialization it drops completed steps from the
 * front of that list, stopping at the first incomplete one, then runs the base initialization. The
 * constructor subscribes to the "OnboardingNext", "OnboardingCancel" and "OnboardingPrevious"
 * messages, and the finalizer unsubscribes from them. When onboarding completes, the share page
 * replaces the current page.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.Mdl.ViewModels;
using GarviRex.Forms.Features.Onboarding.Models;
using GarviRex.Forms.Features.Onboarding.Templates;
using GarviRex.Forms.Features.Onboarding.ViewModels;
using GarviRex.Forms.Features.Onboarding.Views;
using GarviRex.Forms.Helpers;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Mdl.Pages
{
    public class MdlOnboardingPageViewModel : OnboardingPageViewModel
    {
        /// <summary>
        /// Step order matters here: the initializer runs per instance, resolving every step's view
        /// model when this view model is constructed.
        /// </summary>
        public override List<OnboardingCollectionItem> RequiredSteps { get; set; } = new List<OnboardingCollectionItem>()
        {
            new OnboardingCollectionItem() {DataTemplate = OnboardingTemplates.ComingSoon, ViewModel = App.Resolve<MdlComingSoonViewModel>()},

            new OnboardingCollectionItem() { DataTemplate = OnboardingTemplates.Welcome, ViewModel = App.Resolve<MdlWelcomeViewModel>()},

            new OnboardingCollectionItem() { DataTemplate = OnboardingTemplates.RealId, ViewModel = App.Resolve<RealIdViewModel>()},

            new OnboardingCollectionItem() { DataTemplate = OnboardingTemplates.Camera, ViewModel = App.Resolve<CameraPermissionViewModel>()},

            new OnboardingCollectionItem() { DataTemplate = OnboardingTemplates.Location, ViewModel = App.Resolve<LegacyBluetoothPermissionViewModel>()},

            new OnboardingCollectionItem() { DataTemplate = OnboardingTemplates.Bluetooth, ViewModel = App.Resolve<BluetoothPermissionViewModel>()},

            new OnboardingCollectionItem() { DataTemplate = OnboardingTemplates.FacialMatch, ViewModel = App.Resolve<FacialMatchViewModel>()},

            new OnboardingCollectionItem() { DataTemplate = OnboardingTemplates.Download, ViewModel = App.Resolve<MdlDownloadViewModel>()},
        };

        public MdlOnboardingPageViewModel()
        {
            MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(this, "OnboardingNext", OnNext);
            MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(this, "OnboardingCancel", OnCancel);
            MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(this, "OnboardingPrevious", OnPrevious);

        }

        ~MdlOnboardingPageViewModel()
        {
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(this, "OnboardingNext");
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(this, "OnboardingCancel");
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(this, "OnboardingPrevious");
        }

        public override async Task OnInitialize()
        {
            // Iterates over a copy because removing items from RequiredSteps while enumerating it
            // directly would throw InvalidOperationException.
            var tempCollection = RequiredSteps.ToList();

            foreach (var step in tempCollection)
            {

                // Completion checks are awaited one at a time, in list order.
                var stepState = await step.ViewModel.IsCompleted(); 

                // Only a leading run of completed steps is removed. For example, if steps one and
                // two are complete, step three is not, and step four is, then steps one and two go
                // and step four stays.
                if (!stepState)
                    break;

                RequiredSteps.Remove(step);
            }

            // Runs after trimming, so the base initialization sees only the remaining steps.
            await base.OnInitialize();
        }

        public override async Task OnOnboardingCompleted()
        {
            // The page transition is animated only on Android.
            var animate = Device.RuntimePlatform == Device.Android;

            await Navigation.PushAndRemoveCurrentPageAsync(App.Resolve<MdlSharePage>(), animate);
        }
    }
}
